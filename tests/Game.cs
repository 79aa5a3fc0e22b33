using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example and drives it with its commands, as a player would.
static class Game
{
	public const string ToMenu = "wait 4\n";
	public const string ToSelection = "wait 4\nsend MainmenuManager PlayButtonClick\nwait 4\n";

	public static string Play(string commands)
	{
		StringWriter output = new StringWriter();
		Program.Run(new StringReader(commands), output);
		return output.ToString();
	}

	// More commands on the game as it stands.
	public static string More(string commands)
	{
		StringWriter output = new StringWriter();
		Program.Commands(new StringReader(commands), output);
		return output.ToString();
	}

	public static GameObject Find(string name) { return Engine.FindAny(name); }

	public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	// Output of the commands that starts after the marker line.
	public static string After(this string output, string marker) { return output.Substring(output.IndexOf(marker)); }
}
