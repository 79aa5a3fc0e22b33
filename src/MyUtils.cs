/*
 * Static wrappers over Unity's PlayerPrefs; booleans are stored as the ints 1 and 0.
 */
using UnityEngine;


public class MyUtils : MonoBehaviour {

	public static void SetInt(string key, int value){
		PlayerPrefs.SetInt (key, value);
	}
	public static int GetInt(string key){
		return PlayerPrefs.GetInt (key);
	}
	public static void SetString(string key, string value){
		PlayerPrefs.SetString (key, value);
	}
	public static string GetString(string key){
		return PlayerPrefs.GetString (key);
	}
	public static void SetBool(string key, bool value){
		if (value == true) {
			PlayerPrefs.SetInt (key, 1);
		} else {
			PlayerPrefs.SetInt (key, 0);
		}
	}
	public static bool GetBool(string key){
		int value = PlayerPrefs.GetInt (key);
		// Only a stored 1 reads as true; a key never set reads as PlayerPrefs' default 0, hence
		// false.
		if (value == 1) {
			return true;
		} else {
			return false;
		}
	}



}
