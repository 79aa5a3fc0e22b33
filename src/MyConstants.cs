/*
 * Holds the string keys shared by every MyUtils call that reads or writes saved values. JAMES,
 * DIANA and JULIE are bool flags that get set as mini games finish.
 */
using UnityEngine;

public class MyConstants {
	public static readonly string KEY_SOUND = "keysound";
	public static readonly string SFX_KEY_SOUND = "SfxKeySound";
	public static readonly string KEY_IS_APP_LAUNCHED_FIRST_TIME = "isapplaunchedfirsttime";
	public static readonly string KEY_NO_ADS = "NoAds";
	public static readonly string LEVEL = "Level";
	public static readonly string SELECTED_CHARACTER = "SelectedCharacter";
	public static readonly string SMITH = "Smith";
	public static readonly string JAMES = "James";
	public static readonly string DIANA = "Diana";
	public static readonly string JULIE = "Julie";
}
