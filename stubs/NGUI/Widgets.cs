// Stand-in for NGUI's popup list, event delegates, NGUITools and Localization, written from how
// the game's scripts use them. Localization reads its languages from the first row of
// Resources/Localization.csv beside the build.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback callback) { this.callback = callback; }

	public void Execute() { callback(); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
			del.Execute();
	}
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue;

	public string value
	{
		get { return mValue; }
		set {
			if (mValue == value)
				return;
			mValue = value;
			UIPopupList previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public static class Localization
{
	static string[] languages;
	static string mLanguage;

	public static string[] knownLanguages
	{
		get {
			if (languages == null) {
				string path = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Localization.csv");
				if (File.Exists(path))
					languages = File.ReadLines(path).First().Split(',').Skip(1).Select(s => s.Trim()).ToArray();
			}
			return languages;
		}
	}

	public static string language
	{
		get { return mLanguage ?? (knownLanguages != null && knownLanguages.Length > 0 ? knownLanguages[0] : null); }
		// This setter only stores and logs the value. NGUI's setter also loads that language's
		// strings and tells localized widgets to update.
		set { mLanguage = value; Debug.Log("Localization.language = " + value); }
	}
}
