using UnityEngine;

/// <summary>
/// Changes the specified game object's state based on the value of the property bool.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick ()
	{
		// A null target is ignored. state true activates the target and false deactivates it.
		if (target != null) NGUITools.SetActive(target, state);
	}
}
