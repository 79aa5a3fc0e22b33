/*
 * Plays the three mini-games through stick, key, drag and timer commands and checks which
 * character flag each one sets in player prefs. After a return, the selection screen's overlay
 * images are checked as well.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGameTests
{
	/// <summary>
	/// James is locked here, so his popup's MiniGame1 button opens the first mini-game.
	/// </summary>
	const string ToMiniGame1 = Game.ToSelection + "send SelectionManager James\nsend SelectionManager MiniGame1\nwait 0.1\n";

	[Fact]
	public void JoystickSteersTheTabletThroughThePipesUpToUnlockJames()
	{
		// Holding the stick at 0,1 for 2.6 seconds turns the tablet red, and one more second turns
		// it white with the camera above y 3; the pattern repeats before 7 more seconds reach the
		// end.
		Assert.Contains("Loaded level MiniGame-1", Game.Play(ToMiniGame1 + "stick 0 1 2.6\n"));
		Assert.Equal(new Color(1, 0, 0), Game.Get<SpriteRenderer>("Tablet").color);
		Game.More("stick 0 1 1\n");
		Assert.Equal(Color.white, Game.Get<SpriteRenderer>("Tablet").color);
		Assert.True(Game.Find("MainCamera").transform.position.y > 3);
		Game.More("stick 0 1 2.4\n");
		Assert.Equal(new Color(1, 0, 0), Game.Get<SpriteRenderer>("Tablet").color);
		Game.More("stick 0 1 1\n");
		Assert.Equal(Color.white, Game.Get<SpriteRenderer>("Tablet").color);
		Assert.Equal(0, Game.Pref("James"));
		Assert.Contains("Loaded level SelectionScreen", Game.More("stick 0 1 7\n"));
		Assert.Equal(1, Game.Pref("James"));
		Assert.False(Game.Get<Image>("JamesMini").enabled);
	}

	[Fact]
	public void MiniGame1CountsDownThreeMinutesThenRestarts()
	{
		Game.Play(ToMiniGame1);
		Assert.Equal("3:00", Game.Get<Text>("TimeLeftTxt").text);
		// 180 - 55 = 125 seconds left shows as "2:05"; at 180 seconds the level reloads.
		Game.More("wait 55\n");
		Assert.Equal("2:05", Game.Get<Text>("TimeLeftTxt").text);
		Assert.Contains("Loaded level MiniGame-1", Game.More("wait 125\n"));
		Assert.Contains("Loaded level MiniGame-1", Game.More("wait 1\nsend MiniGame1Manager RestartLevel\n"));
		Assert.Equal(0, Game.Pref("James"));
	}

	[Fact]
	public void BucketMovesOneLaneAndAWrongItemEndsTheGameWhoseOkUnlocks()
	{
		// The bucket moves one lane per input: right once reaches x 2.5 and stays there, two drags
		// left reach -2.5 and a third does nothing.
		Game.Play(Game.ToSelection + "send SelectionManager Diana\nsend SelectionManager MiniGame2\nwait 0.1\nkey RightArrow\nwait 0.3\n");
		Assert.Equal(2.5f, Game.Find("Bucket").transform.position.x);
		Game.More("key RightArrow\nwait 0.3\n");
		Assert.Equal(2.5f, Game.Find("Bucket").transform.position.x);
		Game.More("drag Bucket -6,-4\nwait 0.3\ndrag Bucket -6,-4\nwait 0.3\n");
		Assert.Equal(-2.5f, Game.Find("Bucket").transform.position.x);
		Game.More("drag Bucket -6,-4\nwait 0.3\n");
		Assert.Equal(-2.5f, Game.Find("Bucket").transform.position.x);
		// Ten seconds later the game is over and the bucket destroyed; Diana is unlocked only when
		// OK is pressed.
		Game.More("wait 10\n");
		Assert.True(Game.Find("GameOverPopUp").activeSelf);
		Assert.Null(Game.Find("Bucket"));
		Assert.Equal(0, Game.Pref("Diana"));
		Assert.Contains("Loaded level SelectionScreen", Game.More("send MiniGame2Manager GameOverOk\n"));
		Assert.Equal(1, Game.Pref("Diana"));
	}

	[Fact]
	public void MiniGame2TimerUnlocksJulieAfterNinetySecondsAndDianaAfterSixty()
	{
		Game.Play(Game.ToSelection + "send SelectionManager Julie\nsend SelectionManager MiniGame3\nwait 0.1\n");
		Assert.Equal("1:30", Game.Get<Text>("TimeLeftTxt").text);
		// At 89.1 seconds Julie is still locked; by 90.3 seconds the 1:30 timer has run out,
		// unlocked her and returned to selection.
		Game.More("wait 89\n");
		Assert.Equal(0, Game.Pref("Julie"));
		Assert.Contains("Loaded level SelectionScreen", Game.More("wait 1.2\n"));
		Assert.Equal(1, Game.Pref("Julie"));
		Game.Play(Game.ToSelection + "send SelectionManager Diana\nsend SelectionManager MiniGame2\nwait 0.1\n");
		Assert.Equal("1:00", Game.Get<Text>("TimeLeftTxt").text);
		Assert.Contains("Loaded level MiniGame-2", Game.More("send MiniGame2Manager RestartLevel\n"));
		Assert.Contains("Loaded level SelectionScreen", Game.More("wait 60.2\n"));
		Assert.Equal(1, Game.Pref("Diana"));
		// The second Play starts again from the splash, and Julie reads 0 at the end, so the first
		// run's unlock does not carry over.
		Assert.Equal(0, Game.Pref("Julie"));
	}
}
