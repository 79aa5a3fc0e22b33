// The tumour surgery, one builder for James and Julie: the flap and its tray, the insects and
// the bug tray, two blood clots, the microscope with its three dirts, and three bars of tools in
// the order the manager counts them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Returns the scene's build action instead of building, so nothing exists until it runs. Each
	/// run makes a fresh canvas, a new TumorSurgeryManager and the tools wired to it, for the given
	/// patient.
	/// </summary>
	static Action TumorSurgery(string patient)
	{
		return () => {
			Transform canvas = Common();
			SurgeryParts parts = new SurgeryParts(canvas, patient);
			GameObject character = parts.character;
			TumorSurgeryManager manager = Obj("TumorSurgeryManager", canvas, 0, 0, typeof(TumorSurgeryManager)).GetComponent<TumorSurgeryManager>();
			// The manager's step counter starts at 1. BloodClotRemoverTool only lets the cotton
			// drag while this equals 5.
			manager.objectToolCount = 1;
			manager.khaalGO = Ui("Khaal", character.transform, 0, 150, 200, 100);
			Target("KhaalCollider", character.transform, 0, 150, 120);
			manager.headSewColliderGO = Inactive(Ui("HeadSewCollider", character.transform, 0, 100, 200, 20));
			manager.microscopePanelGO = Inactive(Obj("MicroscopePanel", canvas, 0, 0, typeof(RectTransform)));
			manager.popUpDone = parts.popUpDone;
			manager.timerParent = parts.timerParent;
			manager.timer = parts.timer;
			manager.stitchesGO = parts.stitches;
			manager.bar1 = parts.bar1;
			manager.bar2 = parts.bar2;
			manager.bar3 = parts.bar3;
			// Every tool below gets this shared object as moveableParent and its own bar as
			// stationaryParent. The cotton's script reparents under the first while dragged and
			// back under the second when released.
			GameObject moveable = parts.moveable;

			TumorTweezerTool tweezer = Tool("TumorTweezerTool", manager.bar1.transform, 0).AddComponent<TumorTweezerTool>();
			tweezer.tag = "TweezerTool";
			tweezer.moveableParent = moveable;
			tweezer.stationaryParent = manager.bar1;
			tweezer.cutKnifeGO = Ui("CutKnife", character.transform, 0, 150, 10, 10);
			tweezer.markerMarkGO = Ui("MarkerMark", character.transform, 0, 150, 10, 10);
			// Made once and also given to the bar-3 tweezer further down, so both tweezers refer
			// to the same tray object.
			GameObject khaalTray = Tray("KhaalCollectTray", Obj("Trays", canvas, 300, 100, typeof(RectTransform)).transform);
			khaalTray.AddComponent<TumorKhaalCollectTray>().khaalTray = Inactive(Ui("KhaalInTray", khaalTray.transform, 0, 0, 10, 10));
			tweezer.khaalCollectTrayGO = khaalTray;

			TumorTweezerBar2 tweezer2 = Tool("TweezerToolBar2", manager.bar2.transform, -200).AddComponent<TumorTweezerBar2>();
			tweezer2.moveableParent = moveable;
			tweezer2.stationaryParent = manager.bar2;
			tweezer2.finishParticle = Particle("BugFinishParticle", canvas);
			tweezer2.hint1OfCottonTool = Inactive(Ui("CottonHint1", canvas, -100, 150, 10, 10));
			tweezer2.hint2OfCottonTool = Inactive(Ui("CottonHint2", canvas, 100, 150, 10, 10));
			Target("Insect1", character.transform, -60, 200, 30);
			Target("Insect2", character.transform, 60, 200, 30);
			manager.bugCollectTrayGO = Tray("BugCollectTray", Obj("BugTrays", canvas, 300, -100, typeof(RectTransform)).transform);
			manager.bugCollectTrayGO.AddComponent<BugCollectTray>();

			GameObject cotton = Tool("BloodClotRemoverTool", manager.bar2.transform, 0);
			cotton.tag = "CottonTool";
			BloodClotRemoverTool remover = cotton.AddComponent<BloodClotRemoverTool>();
			remover.moveableParent = moveable;
			remover.stationaryParent = manager.bar2;
			for (int i = 1; i <= 2; i++) {
				// i = 1 gives x = -100 and i = 2 gives x = 100, both at y = 100.
				BloodClot clot = Target("BloodClot" + i, character.transform, i == 1 ? -100 : 100, 100, 60).AddComponent<BloodClot>();
				clot.tag = "Untagged";
				clot.hint = Ui("BloodClotHint" + i, clot.transform, 0, 40, 10, 10);
				clot.finishParticles = Particle("BloodClotParticle" + i, canvas);
			}

			Transform panel = manager.microscopePanelGO.transform;
			ZoomScreenManager zoomScreen = Obj("ZoomScreenManager", panel, 0, 0, typeof(ZoomScreenManager)).GetComponent<ZoomScreenManager>();
			zoomScreen.zoomGO = Ui("Zoom", panel, -400, 0, 50, 50);
			// A kinematic body is moved only by script, not by gravity or forces, yet its
			// colliders still report contacts.
			zoomScreen.zoomGO.AddComponent<Rigidbody2D>().isKinematic = true;
			zoomScreen.zoomGO.AddComponent<Zoom>();
			zoomScreen.zoomLaserGO = Tool("ZoomLaser", panel, 400);
			zoomScreen.zoomLaserGO.tag = "ZoomLaser";
			zoomScreen.zoomLaserGO.AddComponent<ZoomLaser>().finishParticle = Particle("LaserFinishParticle", canvas);
			for (int i = 1; i <= 3; i++) {
				// y = 400 - 200 i places dirts 1, 2 and 3 at 200, 0 and -200. Each collider sits
				// on its dirt and holds it in dirtGO, and the numbered names are set after
				// creation.
				GameObject dirt = Target("ZoomDirt", panel, 0, 400 - 200 * i, 80);
				dirt.name = "ZoomDirt" + i;
				GameObject dirtCollider = Target("DirtCollider", panel, 0, 400 - 200 * i, 80);
				dirtCollider.name = "DirtCollider" + i;
				dirtCollider.AddComponent<ZoomLaserCollider>().dirtGO = dirt;
			}

			TumorTweezerBar3 tweezer3 = Tool("TweezerToolBar3", manager.bar3.transform, 0).AddComponent<TumorTweezerBar3>();
			tweezer3.tag = "TweezerToolBar3";
			tweezer3.moveableParent = moveable;
			tweezer3.stationaryParent = manager.bar3;
			tweezer3.khaalCollectTrayGO = khaalTray;

			// Twelve entries, by bar and then by x. Indices 0 to 3 are on bar 1 (three plain
			// items, then the tweezer), 4 to 6 on bar 2 (bar-2 tweezer, cotton, microscope) and 7
			// to 11 on bar 3. The cotton is index 5, the value of objectToolCount at which it may
			// drag.
			manager.bottomBarItems = new[] { Tool("BarItem0", manager.bar1.transform, -300), Tool("BarItem1", manager.bar1.transform, -200),
				Tool("BarItem2", manager.bar1.transform, -100), tweezer.gameObject, tweezer2.gameObject, cotton, Tool("Microscope", manager.bar2.transform, 200),
				Tool("BarItem7", manager.bar3.transform, -200), Tool("BarItem8", manager.bar3.transform, -100), tweezer3.gameObject,
				Tool("StitchesRemove", manager.bar3.transform, 100), Tool("BarItem11", manager.bar3.transform, 200) };
		};
	}
}
