/*
 * Routes game events to interstitial or rewarded-video placements of the ConsoliAds SDK, and each
 * public method casts one AdsPlacement value to int. The object survives scene loads and exposes
 * itself through a static reference that other scripts call.
 */
using UnityEngine;
using ConsoliDLL;

public class AdsController : MonoBehaviour {
	
	/// <summary>
	/// Assigned only in Start, so callers reach it as null until this object's Start has run.
	/// </summary>
	public static AdsController _AdsController;
	
	// Use this for initialization
	void Start () {
		_AdsController = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}
	
	
	/// <summary>
	/// Reuses the ON_SUCCESS placement.
	/// </summary>
	public void SHOW_UNITY()
	{
		ON_SUCCESS();
	}
	
	
	/// <summary>
	/// Reuses the LOADING_2 placement.
	/// </summary>
	public void SHOW_ADMOB_INTERSTITIAL()
	{
		LOADING_2();
	}
	
	public void MAIN_MENU()
	{
		ConsoliAds.Instance.ShowInterstitial((int)AdsPlacement.MAIN_MENU);
	}
	
	public void LOADING_1()
	{
		ConsoliAds.Instance.ShowInterstitial((int)AdsPlacement.LOADING_1);
	}
	
	public void LOADING_2()
	{
		ConsoliAds.Instance.ShowInterstitial((int)AdsPlacement.LOADING_2);
		
	}
	
	public void ON_PAUSE()
	{
		ConsoliAds.Instance.ShowInterstitial((int)AdsPlacement.ON_PAUSE);
		
	}
	
	public void ON_SUCCESS()
	{
		
		ConsoliAds.Instance.ShowInterstitial((int)AdsPlacement.ON_SUCCESS);
		
	}
	
	public void ON_FAIL()
	{
		ConsoliAds.Instance.ShowInterstitial((int)AdsPlacement.ON_FAIL);
		
	}
	
	public void REWARDED_VIDEO()
	{
		ConsoliAds.Instance.ShowRewardedVideo((int)AdsPlacement.REWARDED_VIDEO);
	}
	
	public void ON_EXIT()
	{
		ConsoliAds.Instance.ShowInterstitial((int)AdsPlacement.ON_EXIT);
		
	}
	
}
