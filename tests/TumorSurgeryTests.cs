/*
 * Walks a tumor surgery step by step and checks objectToolCount after each tool, from 3 on entry
 * to 10 before the stitches, then the done popup and the return. The second test checks that key D
 * adds an iTween to the first bar item and that after key S none appears for three seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TumorSurgeryTests
{
	static int Step { get { return Game.Get<TumorSurgeryManager>("TumorSurgeryManager").objectToolCount; } }

	/// <summary>
	/// Builds one drag that moves the swab between the clot and a point away from it 11 times, then
	/// waits 2 seconds; Swab("BloodClot1", "-400,-100") repeats " BloodClot1 -400,-100" 11 times
	/// after the tool name.
	/// </summary>
	static string Swab(string clot, string away)
	{
		return "drag BloodClotRemoverTool" + string.Concat(Enumerable.Repeat(" " + clot + " " + away, 11)) + "\nwait 2\n";
	}

	[Fact]
	public void TheWholeOperationEndsInTheDonePopupAndBackToSelection()
	{
		Game.Play(Game.ToSelection);
		PlayerPrefs.SetInt("James", 1);
		Game.More("send SelectionManager James\nwait 6\n");
		Assert.Contains("Loaded level TumorSurgeryJames", Game.More("send CheckupScreenManager SwitchToNextGamePlay\nwait 2\nkey A\nkey A\n"));
		Assert.Equal(3, Step);
		Game.More("drag TumorTweezerTool KhaalCollider\nwait 2.5\n");
		Assert.False(Game.Find("Khaal").activeSelf);
		Game.More("drag TumorTweezerTool KhaalCollectTray\nwait 4\n");
		Assert.True(Game.Find("KhaalInTray").activeSelf);
		Assert.Equal(4, Step);
		Assert.Equal(Vector3.zero, Game.Find("BugCollectTray").transform.localPosition);
		Game.More("drag TweezerToolBar2 Insect1\ndrag Bug1 BugCollectTray\nwait 2.5\ndrag TweezerToolBar2 Insect2\ndrag Bug2 BugCollectTray\nwait 3.5\n");
		Assert.Null(Game.Find("Insect2"));
		Assert.Equal(5, Step);
		Assert.True(Game.Find("CottonHint1").activeSelf);
		// One cleaned clot leaves the step at 5; the second one below finishes the step and makes
		// it 6.
		Game.More(Swab("BloodClot1", "-400,-100"));
		Assert.Equal(5, Step);
		Assert.Contains("Finished", Game.More(Swab("BloodClot2", "400,-100") + "wait 2\n"));
		Assert.Null(Game.Find("BloodClot2"));
		Assert.Equal(6, Step);
		Game.More("send TumorSurgeryManager EnableMicroscope\nwait 1.5\n");
		Assert.True(Game.Find("MicroscopePanel").activeSelf);
		// Each pass first drags the zoom lens onto a dirt spot; for i = 1 and 2 the laser is held
		// 3.5 seconds on it, for i = 3 only 2.6 seconds.
		for (int i = 1; i <= 3; i++)
			Game.More(string.Format("drag Zoom ZoomDirt{0}\nwait 1.2\ndown ZoomLaser\nmove DirtCollider{0}\nwait {1}\nup\nwait 1.5\n", i, i < 3 ? "3.5" : "2.6"));
		Assert.Null(Game.Find("ZoomDirt3"));
		Game.More("wait 2\n");
		Assert.False(Game.Find("MicroscopePanel").activeSelf);
		Assert.Equal(7, Step);
		Game.More("key A\nkey A\nsend KhaalCollectTray MoveInWithKhaal\nwait 1.5\ndrag TweezerToolBar3 KhaalCollectTray\nwait 0.5\n");
		Assert.False(Game.Find("KhaalInTray").activeSelf);
		Game.More("drag TweezerToolBar3 KhaalCollider\nwait 2.5\n");
		Assert.True(Game.Find("Khaal").activeSelf);
		Assert.True(Game.Find("HeadSewCollider").activeSelf);
		Assert.Equal(10, Step);
		Assert.Contains("ConsoliAds interstitial ON_SUCCESS", Game.More("send TumorSurgeryManager StitchesRemove\nwait 9.5\n"));
		Assert.True(Game.Find("PopUpDone").activeSelf);
		Assert.Contains("Loaded level SelectionScreen", Game.More("send TumorSurgeryManager PopUpButton\n"));
	}

	[Fact]
	public void KeyDStartsTheToolPulseLoopAndKeySPausesIt()
	{
		Game.Play("wait 4\nload TumorSurgeryJulie\nwait 2\n");
		Assert.NotNull(Game.Find("Julie"));
		Assert.Null(Game.Get<iTween>("BarItem1"));
		Game.More("key D\n");
		Assert.NotNull(Game.Get<iTween>("BarItem1"));
		Game.More("key S\nwait 2.5\n");
		// Thirty checks 0.1 seconds apart find no iTween, so after key S the loop stays paused for
		// three more seconds.
		for (int i = 0; i < 30; i++) {
			Game.More("wait 0.1\n");
			Assert.Null(Game.Get<iTween>("BarItem1"));
		}
	}
}
