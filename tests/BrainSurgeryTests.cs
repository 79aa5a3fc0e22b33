/*
 * Drives the brain-surgery levels with scripted input and checks the results. Each test starts a
 * run with Game.Play, then feeds further commands (send, wait, drag, tap, stick, key, load)
 * through Game.More. Between steps it asserts on the log text returned and on object state.
 * Progress is read through Step, the BrainSurgeryManager's objectToolCount, which the first test
 * expects to climb from 2 to 11 as each tool's work completes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BrainSurgeryTests
{
	static int Step { get { return Game.Get<BrainSurgeryManager>("BrainSurgeryManager").objectToolCount; } }

	/// <summary>
	/// Formats the pattern for each of 1..count and joins the results, so Each("drag Screw{0}\n",
	/// 2) gives "drag Screw1\ndrag Screw2\n".
	/// </summary>
	static string Each(string format, int count)
	{
		return string.Concat(Enumerable.Range(1, count).Select(i => string.Format(format, i)));
	}

	[Fact]
	public void TheWholeOperationEndsInTheDonePopupAndBackToSelection()
	{
		Game.Play(Game.ToSelection + "send SelectionManager Smith\nwait 6\n");
		Assert.Contains("Loaded level BrainSurgerySmith", Game.More("send CheckupScreenManager SwitchToNextGamePlay\nwait 2\n"));
		Assert.Contains("Trimmed", Game.More("drag TrimmerTool 200,150 -150,150\nwait 3\n"));
		Assert.False(Game.Find("MaskingParent").activeSelf);
		Game.More("drag InjectionTool HeadLaali\nwait 1\ntap InjectionTool\nwait 6\n");
		Assert.Equal(2, Step);
		Game.More("drag MarkerTool HeadCollider\nwait 0.5\nstick 1 0 3.8\nwait 2.5\n");
		Assert.Equal(3, Step);
		Game.More("drag KnifeTool HeadCollider\nwait 0.5\nstick 1 0 3.8\nwait 2.5\n");
		Assert.Equal(4, Step);
		Assert.Equal(1f, Game.Get<UnityEngine.UI.Image>("KnifeMark").fillAmount);
		Game.More("drag TweezerTool HeadLaali\nwait 2.5\ndrag TweezerTool KhaalCollectTray\nwait 6\n");
		Assert.Equal(5, Step);
		Assert.False(Game.Find("HeadLaali").activeSelf);
		Game.More(Each("drag CrackSkull{0} SkullCollectTray\n", 17) + "wait 4\n");
		Assert.True(Game.Find("BloodCollider").activeSelf);
		// A single drag whose path alternates BloodCollider and the point 400,-100 eleven times.
		// Once it ends, Blood is expected hidden and Step to reach 6.
		Game.More("drag CottonTool" + string.Concat(Enumerable.Repeat(" BloodCollider 400,-100", 11)) + "\nwait 2.5\n");
		Assert.False(Game.Find("Blood").activeSelf);
		Assert.Equal(6, Step);
		Game.More("drag SteelCapTool BloodCollider\nwait 2.5\n");
		Assert.True(Game.Find("SteelCap").activeSelf);
		Game.More(Each("drag ScrewTool Screw{0}\nwait 1.2\n", 6) + "wait 1\n");
		Assert.Equal(8, Step);
		Game.More(Each("drag ScrewDriverTool ScrewDriverCollider{0}\nwait 3.5\n", 6) + "wait 2\n");
		Assert.Equal(9, Step);
		Assert.True(Game.Find("HeadKhaalAttach").activeSelf);
		Game.More("drag TweezerToolBar2 KhaalCollectTray\nwait 0.5\ndrag TweezerToolBar2 HeadKhaalAttach\nwait 3\n");
		Assert.Equal(10, Step);
		Assert.True(Game.Find("HeadSew").activeSelf);
		// The tray position is saved first so the test can check that dragging the tweezer to an
		// empty point leaves it where it was.
		Vector3 tray = Game.Find("TweezerToolBar2").transform.localPosition;
		Game.More("drag TweezerToolBar2 300,200\nwait 0.5\n");
		Assert.Equal(tray, Game.Find("TweezerToolBar2").transform.localPosition);
		Game.More(Each("drag SewTool SewCollider{0}\nwait 1.6\n", 13) + "wait 6\n");
		Assert.Equal(11, Step);
		// The done popup is still hidden right after the last stitch. It shows only after a
		// further 4 seconds, once the interstitial success line is logged.
		Assert.False(Game.Find("PopUpDone").activeSelf);
		Assert.Contains("ConsoliAds interstitial ON_SUCCESS", Game.More("wait 4\n"));
		Assert.True(Game.Find("PopUpDone").activeSelf);
		Assert.False(Game.Find("Stitch5").activeSelf);
		Assert.Contains("Loaded level SelectionScreen", Game.More("send BrainSurgeryManager PopUpButton\n"));
	}

	[Fact]
	public void ToolOutOfTurnStaysOnTheTrayAndZXZoomTheHead()
	{
		Game.Play("wait 4\nload BrainSurgeryDiana\nwait 2\ndrag KnifeTool HeadCollider\ndrag ScrewTool Screw1\nwait 0.5\n");
		// The knife, dragged before its turn, stays at its tray slot under Bar1. The screw, also
		// out of turn, stays disabled, so Step remains 1.
		Assert.Equal(new Vector3(-300, 0, 0), Game.Find("KnifeTool").transform.localPosition);
		Assert.Equal("Bar1", Game.Find("KnifeTool").transform.parent.name);
		Assert.False(Game.Get<UnityEngine.UI.Image>("Screw1").enabled);
		Assert.Equal(1, Step);
		Assert.NotNull(Game.Find("Diana"));
		Game.More("key Z\nwait 1\n");
		// Z scales the character to 1.8 and moves it to 83,-254. X then restores scale one at the
		// origin.
		Assert.Equal(new Vector3(1.8f, 1.8f, 1.8f), Game.Find("Character").transform.localScale);
		Assert.Equal(new Vector3(83, -254, 0), Game.Find("Character").transform.localPosition);
		Game.More("key X\nwait 1\n");
		Assert.Equal(Vector3.one, Game.Find("Character").transform.localScale);
		Assert.Equal(Vector3.zero, Game.Find("Character").transform.localPosition);
	}
}
