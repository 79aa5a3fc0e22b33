/*
 * Holds static hooks that scenes call when they start and end. Each one tests for iPhone or
 * Android, and no branch holds statements, so a call changes nothing.
 */
using UnityEngine;

public class FlurryAnalyticsCheck : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	public static void StartFlurry(string EventsName)
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}else if(Application.platform == RuntimePlatform.Android)
		{
		}
	}
	
	public static void EndSessionFlurry()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}else if(Application.platform == RuntimePlatform.Android)
		{
		}
	}
}
