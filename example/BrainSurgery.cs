// The brain surgery, one builder for Smith and Diana: the head with its skin, skull pieces and
// incision path, three bars of tools in the order the manager counts them, the trays and the
// stitch timer.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Returns a builder rather than building, so Register can hold one Action per patient; each
	/// call of the Action makes a fresh scene with the captured patient name passed on to
	/// SurgeryParts.
	/// </summary>
	static Action BrainSurgery(string patient)
	{
		return () => {
			Transform canvas = Common();
			// SurgeryParts must come first, because the manager, tools and skull pieces below hang
			// off its character, bars and moveable parent.
			SurgeryParts parts = new SurgeryParts(canvas, patient);
			GameObject character = parts.character;
			BrainSurgeryManager manager = Obj("BrainSurgeryManager", canvas, 0, 0, typeof(BrainSurgeryManager)).GetComponent<BrainSurgeryManager>();
			manager.objectToolCount = 1;
			manager.foldedKhaalLocation = "BrainSurgery/khaal";
			manager.unFoldedKhaalLocation = "BrainSurgery/khaaal";
			manager.characterForHeadZoom = character;
			// Khaal, HeadLaali and the two eye objects are children of the same character given as
			// characterForHeadZoom; EyeClose starts inactive while EyeBlink is active.
			manager.khaalGO = Ui("Khaal", character.transform, 0, 150, 200, 100);
			manager.headLaaliGO = Target("HeadLaali", character.transform, 0, 150, 120);
			manager.eyeBlinkGO = Ui("EyeBlink", character.transform, 0, 50);
			manager.eyeCloseGO = Inactive(Ui("EyeClose", character.transform, 0, 50));
			manager.popUpDone = parts.popUpDone;
			manager.timerParent = parts.timerParent;
			manager.timer = parts.timer;
			manager.stitchesGO = parts.stitches;
			manager.bar1 = parts.bar1;
			manager.bar2 = parts.bar2;
			manager.bar3 = parts.bar3;
			GameObject moveable = parts.moveable;
			// Trays is the parent of both collect trays; Tray puts each at local x 830, so on the
			// canvas they sit at 300 + 830 = 1130, y 100.
			Transform trays = Obj("Trays", canvas, 300, 100, typeof(RectTransform)).transform;

			// The trimmer is built from Body, not Tool: a SpriteRenderer and a sized BoxCollider2D
			// with no RectTransform or Image, tagged TrimmerTool, and its collider is left
			// enabled.
			GameObject trimmerParent = Obj("TrimmerParent", canvas, 500, 150);
			GameObject masking = Obj("MaskingParent", canvas, 0, 0);
			GameObject trimmer = Body("TrimmerTool", trimmerParent.transform, 0, 0, 50, 50, "TrimmerTool");
			trimmer.AddComponent<Rigidbody2D>().isKinematic = true;
			Pulse(trimmer);
			TrimmerTool trim = trimmer.AddComponent<TrimmerTool>();
			// collidersCount must match the loop below, which makes five mask colliders; change
			// both together.
			trim.collidersCount = 5;
			trim.maskHairGO = Body("MaskHair", masking.transform, 0, 150, 200, 120, "MaskImage");
			trim.maskHairGO.GetComponent<BoxCollider2D>().isTrigger = true;
			// The mask colliders sit along y 150 at x -80 + 40 * i, so i = 0 to 4 gives -80, -40,
			// 0, 40, 80, inside the 200-wide MaskHair box centred at x 0.
			for (int i = 0; i < 5; i++) {
				GameObject piece = Body("MaskCollider" + (i + 1), masking.transform, -80 + 40 * i, 150, 20, 20, "MaskCollider");
				piece.GetComponent<BoxCollider2D>().isTrigger = true;
				piece.AddComponent<MaskColliders>();
			}
			// Circle has no parent and is passed to Engine.MakePrefab; CircleParent under the
			// masking parent is a separate object kept in its own field.
			trim.circleGO = Obj("Circle", null, 0, 0, typeof(SpriteRenderer));
			Engine.MakePrefab(trim.circleGO);
			trim.circleParent = Obj("CircleParent", masking.transform, 0, 0);
			trim.maskingParentGO = masking;
			// Both masking backgrounds are full-width Ui objects whose colliders are disabled as
			// built, so they take no hits at first.
			trim.bgForMasking = Ui("BgForMasking", canvas, 0, 0, 1280, 720);
			trim.bgForMasking.GetComponent<BoxCollider2D>().enabled = false;
			trim.bottomGOForMasking = Ui("BottomForMasking", canvas, 0, -300, 1280, 120);
			trim.bottomGOForMasking.GetComponent<BoxCollider2D>().enabled = false;
			trim.hairParticle = Particle("HairParticle", canvas);

			// The injection sits on bar 1 at x -500; its moveable copy starts inactive while the
			// stationary one, the syrum and the handle 20 above are active.
			GameObject injectionGO = Ui("InjectionTool", manager.bar1.transform, -500, 0, 50, 50);
			injectionGO.AddComponent<Rigidbody2D>().isKinematic = true;
			Pulse(injectionGO);
			InjectionTool injection = injectionGO.AddComponent<InjectionTool>();
			injection.moveableParent = moveable;
			injection.stationaryParent = manager.bar1;
			injection.moveableInjection = Inactive(Ui("MoveableInjection", injectionGO.transform, 0, 0, 10, 10));
			injection.stationaryInjecion = Ui("StationaryInjection", injectionGO.transform, 0, 0, 10, 10);
			injection.syrumGO = Ui("Syrum", injectionGO.transform, 0, 0, 10, 10);
			injection.injectionHandle = Ui("InjectionHandle", injectionGO.transform, 0, 20, 10, 10);
			injection.finishParticle = Particle("InjectionFinishParticle", canvas);

			// The marker mark and knife mark are the same 400 by 10 strip at (45, 0) on the
			// moveable parent, each with its collider disabled.
			MarkerKnifeManager incision = Obj("MarkerKnifeManager", canvas, 0, 0, typeof(MarkerKnifeManager)).GetComponent<MarkerKnifeManager>();
			incision.markerMarkGO = Ui("MarkerMark", moveable.transform, 45, 0, 400, 10);
			incision.knifeMarkGO = Ui("KnifeMark", moveable.transform, 45, 0, 400, 10);
			incision.katrayGO = Ui("Katray", canvas, 0, -200);
			foreach (GameObject mark in new[] { incision.markerMarkGO, incision.knifeMarkGO })
				mark.GetComponent<BoxCollider2D>().enabled = false;
			// One joystick object is shared by the marker and the knife.
			GameObject joystick = Obj("Joystick", canvas, -500, -200);
			MarkerTool marker = Cutter("MarkerTool", manager.bar1.transform, -400).AddComponent<MarkerTool>();
			marker.moveableParent = moveable;
			marker.stationaryParent = manager.bar1;
			marker.Speed = 100;
			marker.joystick = joystick;
			// GetChild(0) is the inactive Mark child that Cutter adds; Tool and Ui add no
			// children, so it is the only child at index 0.
			marker.childMarkerGO = marker.transform.GetChild(0).gameObject;
			KnifeTool knife = Cutter("KnifeTool", manager.bar1.transform, -300).AddComponent<KnifeTool>();
			knife.moveableParent = moveable;
			knife.stationaryParent = manager.bar1;
			knife.Speed = 100;
			knife.joystick = joystick;
			knife.childMarkerGO = knife.transform.GetChild(0).gameObject;
			incision.markerTool = marker.gameObject;
			incision.knifeTool = knife.gameObject;
			// HeadCollider carries the MarkerKnifeCollider tag, while the incision points below
			// are reset to Untagged, so of these only the head has that tag.
			GameObject head = Ui("HeadCollider", canvas, -450, 150);
			head.tag = "MarkerKnifeCollider";
			// Forty incision points along y 0 of the moveable parent at x -150 + 10 * i: i = 0
			// gives -150, i = 39 gives 240. Target first tags each point with its own name, which
			// the next lines override, and each point holds the incision manager's object.
			for (int i = 0; i < 40; i++) {
				GameObject point = Target("IncisionCollider" + (i + 1), moveable.transform, -150 + 10 * i, 0, 6);
				point.tag = "Untagged";
				point.AddComponent<MarkerKnifeCollider>().markerKnifeManagerGO = incision.gameObject;
			}

			// Unlike Cutter, Tool sets no tag, so each bar tool below has its tag set by hand
			// right after it is made.
			TweezerTool tweezer = Tool("TweezerTool", manager.bar1.transform, -200).AddComponent<TweezerTool>();
			tweezer.tag = "TweezerTool";
			tweezer.moveableParent = moveable;
			tweezer.stationaryParent = manager.bar1;
			tweezer.cutKnifeGO = Ui("CutKnife", character.transform, 0, 150, 10, 10);
			// The tweezer is given the incision manager's marker mark object itself, not another
			// one.
			tweezer.markerMarkGO = incision.markerMarkGO;
			tweezer.cut1GO = Ui("Cut1", character.transform, 0, 150, 10, 10);
			// Both trays are made at the same spot; the khaal tray points on to the skull tray,
			// and the tweezer, the screwdriver and the bar-2 tweezer all reference this one khaal
			// tray.
			GameObject khaalTray = Tray("KhaalCollectTray", trays);
			KhaalCollectTray khaalCollect = khaalTray.AddComponent<KhaalCollectTray>();
			khaalCollect.khaalTray = Inactive(Ui("KhaalInTray", khaalTray.transform, 0, 0, 10, 10));
			tweezer.khaalCollectTrayGO = khaalTray;
			GameObject skullTray = Tray("SkullCollectTray", trays);
			SkullCollectTray skullCollect = skullTray.AddComponent<SkullCollectTray>();
			khaalCollect.skullCollectTrayGO = skullTray;
			// Seventeen skull pieces along y 200 of the character at x -100 + 10 * i, from -100 (i
			// = 0) to 60 (i = 16); each names the skull tray as its moveable parent and the
			// character as its stationary parent.
			for (int i = 0; i < 17; i++) {
				GameObject piece = Ui("CrackSkull" + (i + 1), character.transform, -100 + 10 * i, 200, 20, 20);
				piece.tag = "CrackSkull";
				CrackSkull crack = piece.AddComponent<CrackSkull>();
				crack.moveableParent = skullTray;
				crack.stationaryParent = character;
			}

			// Bar 2 holds cotton, steel cap, screw, screwdriver and the second tweezer at x -200,
			// -100, 0, 100 and 200.
			GameObject cotton = Tool("CottonTool", manager.bar2.transform, -200);
			cotton.tag = "CottonTool";
			CottonTool cottonTool = cotton.AddComponent<CottonTool>();
			cottonTool.moveableParent = moveable;
			cottonTool.stationaryParent = manager.bar2;
			// The blood collider starts inactive at (0, 200); the skull tray and the blood
			// collider share one hintForBlood object, and the inactive steel cap sits at the same
			// point as the blood.
			BloodCollider blood = Inactive(Target("BloodCollider", canvas, 0, 200)).AddComponent<BloodCollider>();
			skullCollect.bloodCollider = blood.gameObject;
			skullCollect.hintForBlood = Inactive(Ui("HintForBlood", canvas, 0, 260, 10, 10));
			blood.bloodGO = Ui("Blood", blood.transform, 0, 0, 10, 10);
			blood.bloodHint = skullCollect.hintForBlood;
			blood.finishParticle = Particle("BloodFinishParticle", canvas);
			blood.cottonTool = cotton;
			blood.steelCapGO = Inactive(Ui("SteelCap", canvas, 0, 200, 10, 10));

			SteelCapTool steelCap = Tool("SteelCapTool", manager.bar2.transform, -100).AddComponent<SteelCapTool>();
			steelCap.tag = "SteelCapTool";
			steelCap.moveableParent = moveable;
			steelCap.stationaryParent = manager.bar2;

			ScrewTool screw = Tool("ScrewTool", manager.bar2.transform, 0).AddComponent<ScrewTool>();
			screw.tag = "ScrewTool";
			screw.moveableParent = moveable;
			screw.stationaryParent = manager.bar2;
			screw.hintForScrewDriver = Inactive(Ui("HintForScrewDriver", canvas, 0, 420, 10, 10));
			// Six screw targets at y 320 and x -250 + 100 * i, that is -250, -150, -50, 50, 150,
			// 250. Target names and tags each one ScrewCollider, then the name becomes Screw1 to
			// Screw6 while the tag stays; the image is hidden but the trigger collider remains.
			for (int i = 0; i < 6; i++) {
				GameObject point = Target("ScrewCollider", canvas, -250 + 100 * i, 320, 30);
				point.name = "Screw" + (i + 1);
				point.GetComponent<Image>().enabled = false;
				point.AddComponent<Screw>();
			}

			ScrewDriverTool driver = Tool("ScrewDriverTool", manager.bar2.transform, 100).AddComponent<ScrewDriverTool>();
			driver.tag = "ScrewDriverTool";
			driver.moveableParent = moveable;
			driver.stationaryParent = manager.bar2;
			driver.khaalCollectTrayGO = khaalTray;
			driver.headKhaalAttachGO = Inactive(Target("HeadKhaalAttach", character.transform, 0, 150, 120));
			driver.headKhaalAttachGO.AddComponent<HeadKhaalAttach>();
			// Screwdriver colliders use the same six x values 100 above the screws, at y 420, the
			// row of hintForScrewDriver. Each screw head gets a looping 0 to 360 degree rotation
			// tween that starts disabled.
			for (int i = 0; i < 6; i++) {
				ScrewDriverCollider point = Target("ScrewDriverCollider", canvas, -250 + 100 * i, 420, 30).AddComponent<ScrewDriverCollider>();
				point.name = "ScrewDriverCollider" + (i + 1);
				point.screwGO = Ui("ScrewHead" + (i + 1), point.transform, 0, 0, 10, 10);
				TweenRotation turn = point.screwGO.AddComponent<TweenRotation>();
				turn.to = new Vector3(0, 0, 360);
				turn.style = UITweener.Style.Loop;
				turn.enabled = false;
				point.hint = Ui("ScrewDriverHint" + (i + 1), point.transform, 0, 20, 10, 10);
			}

			TweezerToolBar2 tweezer2 = Tool("TweezerToolBar2", manager.bar2.transform, 200).AddComponent<TweezerToolBar2>();
			tweezer2.tag = "TweezerToolBar2";
			tweezer2.moveableParent = moveable;
			tweezer2.stationaryParent = manager.bar2;
			tweezer2.khaalCollectTrayGO = khaalTray;
			tweezer2.khaalGO = manager.khaalGO;
			// HeadSew starts inactive, and the 13 sew colliders are made as its children, so they
			// are inactive along with it.
			tweezer2.headSewKhaal = Inactive(Obj("HeadSew", character.transform, 0, 100, typeof(RectTransform)));

			SewTool sew = Tool("SewTool", manager.bar3.transform, 0).AddComponent<SewTool>();
			sew.tag = "SewTool";
			sew.moveableParent = moveable;
			sew.stationaryParent = manager.bar3;
			sew.sewingGO = Inactive(Ui("Sewing", sew.transform, 0, 0, 10, 10));
			// Sew colliders lie along HeadSew at x -600 + 100 * i, from -600 (i = 0) to 600 (i =
			// 12), images hidden, each with a 5 by 5 hint 20 above.
			for (int i = 0; i < 13; i++) {
				SewCollider mark = Target("SewCollider", tweezer2.headSewKhaal.transform, -600 + 100 * i, 0, 10).AddComponent<SewCollider>();
				mark.name = "SewCollider" + (i + 1);
				mark.GetComponent<Image>().enabled = false;
				mark.hintGO = Ui("SewHint" + (i + 1), mark.transform, 0, 20, 5, 5);
			}

			// Twelve entries in bar order: index 0 is a plain placeholder on bar 1, 1 to 4 the
			// rest of bar 1, 5 to 9 bar 2, 10 the sew tool and 11 a placeholder on bar 3. Keep
			// this order in step with the layout above.
			manager.bottomBarItems = new[] { Tool("BarItem0", manager.bar1.transform, -600), injectionGO, incision.markerTool, incision.knifeTool,
				tweezer.gameObject, cotton, steelCap.gameObject, screw.gameObject, driver.gameObject, tweezer2.gameObject, sew.gameObject,
				Tool("BarItem11", manager.bar3.transform, 200) };
		};
	}

	// What both surgeries hold: the patient, the done popup, the stitch timer, the moveable parent
	// and three bars parked below the screen until the manager raises one.
	class SurgeryParts
	{
		/// <summary>
		/// All eight are set by the constructor; the surgery builder reads them back into the
		/// manager and the tools.
		/// </summary>
		public GameObject character, popUpDone, timerParent, timer, moveable, bar1, bar2, bar3;
		/// <summary>
		/// Five slots, filled by the constructor's loop.
		/// </summary>
		public GameObject[] stitches = new GameObject[5];

		public SurgeryParts(Transform canvas, string patient)
		{
			character = Ui("Character", canvas, 0, 0, 400, 600);
			// The patient name becomes the name of a full-size child under Character, so Smith and
			// Diana get differently named children.
			Ui(patient, character.transform, 0, 0, 400, 600);
			popUpDone = Inactive(Ui("PopUpDone", canvas, 0, 0, 600, 400));
			timerParent = Inactive(Obj("TimerParent", canvas, 0, 300, typeof(RectTransform)));
			timer = Ui("Timer", timerParent.transform, 0, 0);
			// Stitches lie along y 120 of the character at x -100 + 50 * i: -100, -50, 0, 50, 100.
			for (int i = 0; i < 5; i++)
				stitches[i] = Ui("Stitch" + (i + 1), character.transform, -100 + 50 * i, 120, 20, 20);
			moveable = Obj("MoveableParent", canvas, 0, 0, typeof(RectTransform));
			Transform bars = Obj("BottomBar", canvas, 0, -300, typeof(RectTransform)).transform;
			// Each bar sits at local y -300 inside BottomBar, which is itself at -300, so all
			// three start at y -600 on the canvas, stacked at the same spot.
			bar1 = Obj("Bar1", bars, 0, -300, typeof(RectTransform));
			bar2 = Obj("Bar2", bars, 0, -300, typeof(RectTransform));
			bar3 = Obj("Bar3", bars, 0, -300, typeof(RectTransform));
		}
	}

	// Marker or knife: dragged by its box onto the head, then steered along the incision by its
	// trigger circle.
	static GameObject Cutter(string name, Transform bar, float x)
	{
		// The tag is set to the tool's own name, so MarkerTool and KnifeTool are each tagged as
		// they are named.
		GameObject go = Tool(name, bar, x);
		go.tag = name;
		CircleCollider2D tip = go.AddComponent<CircleCollider2D>();
		tip.radius = 5;
		tip.isTrigger = true;
		// The 5-radius trigger tip starts disabled, while the 50 by 50 box from Tool stays as
		// built.
		tip.enabled = false;
		// Tool made the body kinematic; this turns it dynamic with zero gravity, so the marker and
		// knife take part in physics without falling.
		go.GetComponent<Rigidbody2D>().isKinematic = false;
		go.GetComponent<Rigidbody2D>().gravityScale = 0;
		go.AddComponent<Animator>();
		// This Mark child is added last and is the one the builder reads back with GetChild(0).
		Inactive(Ui(name + "Mark", go.transform, 0, 0, 10, 10));
		return go;
	}

	// A tray off-screen at local x 830, with a trigger and a kinematic body.
	static GameObject Tray(string name, Transform parent)
	{
		// Target tags the tray with its name and gives it a 100 by 100 trigger collider.
		GameObject tray = Target(name, parent, 830, 0);
		tray.AddComponent<Rigidbody2D>().isKinematic = true;
		return tray;
	}
}
