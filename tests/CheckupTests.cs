/*
 * Drives the checkup screen through text commands as a player would and checks scene state between
 * them. Each test starts a fresh run with Game.Play and continues that same run with Game.More, so
 * objects, timers and player prefs carry over inside a test. Step reads the manager's tool
 * counter, which must rise from 2 to 5 as the tools are finished in turn.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CheckupTests
{
	/// <summary>
	/// Waiting 6 seconds after picking Smith lets the loading finish; the first test checks for
	/// "Loaded level CheckupScreen" in the output.
	/// </summary>
	const string ToCheckup = Game.ToSelection + "send SelectionManager Smith\nwait 6\n";
	/// <summary>
	/// Fourteen seconds matches the first test, where the oxygen step is counted 1 + 13 seconds
	/// after the mask is dropped on its collider.
	/// </summary>
	const string Oxygen = "drag OxygenMaskTool OxygenMaskCollider\nwait 14\n";

	/// <summary>
	/// Expected values are 2 after oxygen, 3 after the thermometer, 4 after blood pressure and 5
	/// after the stethoscope.
	/// </summary>
	static int Step { get { return Game.Get<CheckupScreenManager>("CheckupScreenManager").processedTool; } }

	static Vector3 Local(string name) { return Game.Find(name).transform.localPosition; }

	[Fact]
	public void EachToolInItsTurnThenTheXRayAskForThePatientsSurgery()
	{
		Assert.Contains("Loaded level CheckupScreen", Game.Play(ToCheckup));
		Assert.True(Game.Find("Character1").activeSelf);
		Assert.False(Game.Find("Character2").activeSelf);
		Game.More("drag ThermometerTool ThermometerCollider\nwait 0.5\n");
		Assert.Equal(new Vector3(-150, 0, 0), Local("ThermometerTool"));
		Assert.False(Game.Find("ThermometerMachine").activeSelf);
		Game.More("drag OxygenMaskTool 300,100\nwait 0.5\n");
		Assert.Equal(new Vector3(-300, 0, 0), Local("OxygenMaskTool"));
		Assert.Equal("StationaryParent", Game.Find("OxygenMaskTool").transform.parent.name);
		Assert.Contains("Play _oxygenMask", Game.More("drag OxygenMaskTool OxygenMaskCollider\nwait 1\n"));
		Assert.True(Game.Find("OxygenMachine").activeSelf);
		// At 1 + 13 = 14 seconds after the drop the step is 2 and the mask is back at local (-300,
		// 0, 0).
		Game.More("wait 13\n");
		Assert.Equal(2, Step);
		Assert.Equal(new Vector3(-300, 0, 0), Local("OxygenMaskTool"));
		Game.More("drag ThermometerTool ThermometerCollider\nwait 12\n");
		Assert.Equal(3, Step);
		// Seven taps leave the step at 3 even after 6 seconds; only the eighth tap below prints
		// "Done BP".
		Game.More("drag BpTool BpToolCollider\nwait 0.5\ntap BpTool\ntap BpTool\ntap BpTool\ntap BpTool\ntap BpTool\ntap BpTool\ntap BpTool\nwait 6\n");
		Assert.Equal(3, Step);
		Assert.Contains("Done BP", Game.More("tap BpTool\nwait 6\n"));
		Assert.Equal(4, Step);
		Assert.False(Game.Find("HintForXray").activeSelf);
		Assert.Contains("Play _heartbeat", Game.More("drag StethoTool StethoToolCollider\nwait 3\n"));
		Assert.True(Game.Get<Renderer>("Heartbeat").material.mainTextureOffset.x < 0);
		Assert.False(Game.Find("NormalResult").activeSelf);
		Game.More("wait 3\n");
		Assert.True(Game.Find("NormalResult").activeSelf);
		Game.More("wait 4\n");
		Assert.Equal(5, Step);
		Assert.True(Game.Find("HintForXray").activeSelf);
		// The popup is still hidden 5 seconds after the machine top is dropped and is shown by 6.5
		// seconds.
		Game.More("drag MachineTop HeadMachineCollider\nwait 5\n");
		Assert.False(Game.Find("XRayPopup").activeSelf);
		Assert.False(Game.Find("HintForXray").activeSelf);
		Game.More("wait 1.5\n");
		Assert.True(Game.Find("XRayPopup").activeSelf);
		Assert.Contains("BrainSurgerySmith", Game.More("send CheckupScreenManager FinihGamePlay\nwait 1.2\n"));
	}

	[Fact]
	public void FadeLoadingFacesAndParticlesActInTheirScenes()
	{
		Game.Play("wait 4\nload SelectionScreen\nwait 1\n");
		Assert.InRange(Game.Get<Image>("Fade").alpha, 0.3f, 0.7f);
		Game.More("wait 1.1\nsend SelectionManager Smith\n");
		Assert.False(Game.Get<Image>("Fade").enabled);
		Assert.True(Game.Find("Loading").activeSelf);
		Game.More("wait 5.2\n");
		Assert.False(Game.Find("Loading").activeSelf);
		Game.More("wait 3\n");
		Assert.StartsWith("eye_", Game.Get<SpriteRenderer>("Character1EyeBlink").sprite.name);
		Game.More("drag OxygenMaskTool OxygenMaskCollider\nwait 0.5\n");
		Assert.False(Game.Find("Character1EyeBlink").activeSelf);
		Assert.True(Game.Find("Character1Pain").activeSelf);
		// The frame name is captured before a 0.2 second wait and compared after it, so the pain
		// face must change frames within that time.
		string frame = Game.Get<Image>("Character1Pain").sprite.name;
		Game.More("wait 0.2\n");
		Assert.StartsWith("pain_", frame);
		Assert.NotEqual(frame, Game.Get<Image>("Character1Pain").sprite.name);
		Assert.Equal(20, Game.Get<Renderer>("OxygenParticle").sortingOrder);
		Game.More("wait 7\n");
		Assert.Equal("Foreground", Game.Get<Renderer>("OxygenFinishParticle").sortingLayerName);
		Game.More("wait 7\n");
		Assert.True(Game.Find("Character1Smile").activeSelf);
		Assert.False(Game.Find("Character1Pain").activeSelf);
	}

	[Fact]
	public void ThermometerReadingBelowHundredSmilesAndFromHundredShowsPain()
	{
		// Each pass restarts the game and waits 0 to 11 extra seconds before oxygen so the reading
		// varies; the loop stops once both faces were seen, and the test fails if 12 tries never
		// give one reading under 100 and one at 100 or more.
		bool smiled = false, pained = false;
		for (int delay = 0; delay < 12 && !(smiled && pained); delay++) {
			Game.Play(ToCheckup + "wait " + delay + "\n" + Oxygen + "drag ThermometerTool ThermometerCollider\nwait 6.5\n");
			int reading = int.Parse(Game.Get<Text>("ThermometerValue").text);
			Assert.InRange(reading, 98, 103);
			Assert.Equal(reading < 100, Game.Find("Character1Smile").activeSelf);
			Assert.Equal(reading >= 100, Game.Find("Character1Pain").activeSelf);
			smiled |= reading < 100;
			pained |= reading >= 100;
		}
		Assert.True(smiled && pained);
	}

	[Fact]
	public void EachPatientHasItsSurgeryScene()
	{
		Game.Play("wait 4\n");
		string[] scenes = { "BrainSurgerySmith", "TumorSurgeryJames", "BrainSurgeryDiana", "TumorSurgeryJulie" };
		for (int character = 1; character <= 4; character++) {
			// The pref set before the load picks the patient; character n maps to scenes[n - 1],
			// so 3 shows Character3 and leads to BrainSurgeryDiana.
			PlayerPrefs.SetInt("SelectedCharacter", character);
			Game.More("load CheckupScreen\nwait 0.1\n");
			Assert.True(Game.Find("Character" + character).activeSelf);
			Assert.Contains(scenes[character - 1], Game.More("send CheckupScreenManager SwitchToNextGamePlay\n"));
		}
	}
}
