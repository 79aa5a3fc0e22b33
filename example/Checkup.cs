// The check-up: the selected patient, the bottom bar's tools in their order, their machines and
// targets on the patient, and the X-ray head.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// A tool's pulse, started and stopped by the scripts.
	static TweenScale Pulse(GameObject go)
	{
		// Grows to 1.1 times and back every half second as a ping-pong, and is left disabled so it
		// does nothing until enabled. It is returned for callers that want it, though Tool
		// discards it.
		TweenScale pulse = go.AddComponent<TweenScale>();
		pulse.to = new Vector3(1.1f, 1.1f, 1.1f);
		pulse.duration = 0.5f;
		pulse.style = UITweener.Style.PingPong;
		pulse.enabled = false;
		return pulse;
	}

	// A draggable tool on a bar: its collider on only while dragged, a kinematic body, a pulse.
	static GameObject Tool(string name, Transform bar, float x, float y = 0)
	{
		// Every tool is 50 by 50 and is placed relative to its bar.
		GameObject go = Ui(name, bar, x, y, 50, 50);
		go.GetComponent<BoxCollider2D>().enabled = false;
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		Pulse(go);
		return go;
	}

	/// <summary>
	/// Name and tag are the same string; the collider is a trigger of size by size, 100 by default.
	/// </summary>
	static GameObject Target(string tag, Transform parent, float x, float y, float size = 100)
	{
		GameObject go = Ui(tag, parent, x, y, size, size);
		go.tag = tag;
		go.GetComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	// An inactive particle effect; sortingLayer picks ParticleSortLayerScript over ParticleLayer.
	static GameObject Particle(string name, Transform parent, bool sortingLayer = false)
	{
		// The object gets a ParticleSystem and a Renderer before the layer script is added, and it
		// is returned inactive.
		GameObject go = Obj(name, parent, 0, 0, typeof(ParticleSystem), typeof(Renderer));
		if (sortingLayer)
			go.AddComponent<ParticleSortLayerScript>().particle = go.GetComponent<ParticleSystem>();
		else
			go.AddComponent<ParticleLayer>();
		return Inactive(go);
	}

	static GameObject Patient(string name, Transform parent)
	{
		// Each patient starts inactive at (0, 150), 400 by 400, with a SetExpression whose eye
		// blink, pain and smile are its children; pain and smile also start inactive. The sprite
		// paths are the same for all four patients.
		GameObject patient = Inactive(Ui(name, parent, 0, 150, 400, 400));
		SetExpression face = patient.AddComponent<SetExpression>();
		face.eyeBlink = Obj(name + "EyeBlink", patient.transform, 0, 100, typeof(SpriteRenderer), typeof(SpriteRendererEyeBlink));
		SpriteRendererEyeBlink blink = face.eyeBlink.GetComponent<SpriteRendererEyeBlink>();
		blink.eyeFullOpenLocation = "Checkup_screen/eye_open";
		blink.eyeHalfOpenLocation = "Checkup_screen/eye_half";
		blink.eyeFullClosLocation = "Checkup_screen/eye_closed";
		face.pain = Inactive(Ui(name + "Pain", patient.transform, 0, 100));
		face.pain.AddComponent<CharacterExpressionAnim>().spriteLocation = "Checkup_screen/pain_";
		face.smile = Inactive(Ui(name + "Smile", patient.transform, 0, 100));
		face.smile.AddComponent<CharacterExpressionAnim>().spriteLocation = "Checkup_screen/smile_";
		return patient;
	}

	static void CheckupScreen()
	{
		Transform canvas = Common();
		CheckupScreenManager manager = Obj("CheckupScreenManager", canvas, 0, 0, typeof(CheckupScreenManager)).GetComponent<CheckupScreenManager>();
		// All four patients are built the same way, and all of them start inactive.
		manager.character1 = Patient("Character1", canvas);
		manager.character2 = Patient("Character2", canvas);
		manager.character3 = Patient("Character3", canvas);
		manager.character4 = Patient("Character4", canvas);
		manager.hintForXray = Inactive(Ui("HintForXray", canvas, 0, 350));
		manager.xRayPopup = Inactive(Ui("XRayPopup", canvas, 0, 0, 600, 400));
		GameObject moveable = Obj("MoveableParent", canvas, 0, 0, typeof(RectTransform));
		// StationaryParent is the bottom bar at y -300; every tool except MachineTop is on it, at
		// x -450, -300, -150, 0 and 150.
		GameObject bar = Obj("StationaryParent", canvas, 0, -300, typeof(RectTransform));

		OxygenMaskTool oxygen = Tool("OxygenMaskTool", bar.transform, -300).AddComponent<OxygenMaskTool>();
		oxygen.moveableParent = moveable;
		oxygen.stationaryParent = bar;
		oxygen.hintGO = Inactive(Ui("OxygenHint", canvas, 0, 240));
		oxygen.oxygenParticle = Particle("OxygenParticle", canvas);
		// The oxygen, thermometer and stetho finish particles use ParticleSortLayerScript, while
		// the oxygen particle and the bp finish particle use ParticleLayer.
		oxygen.finishParticle = Particle("OxygenFinishParticle", canvas, true);
		MachineOfOxygenMaskTool oxygenMachine = Inactive(Ui("OxygenMachine", canvas, 500, -100)).AddComponent<MachineOfOxygenMaskTool>();
		oxygenMachine.machineValueTxt = Obj("OxygenValue", oxygenMachine.transform, 0, 0, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
		oxygenMachine.redLightGO = Ui("RedLight", oxygenMachine.transform, 0, 50, 10, 10);
		oxygen.oxygenMachine = oxygenMachine.gameObject;
		// Each tool's target is at its hint's position: oxygen (0, 240), thermometer (60, 260) at
		// size 60, bp (-200, 0), stetho (100, 40). None of the targets is stored in a field.
		Target("OxygenMaskCollider", canvas, 0, 240);

		ThermometerTool thermometer = Tool("ThermometerTool", bar.transform, -150).AddComponent<ThermometerTool>();
		thermometer.moveableParent = moveable;
		thermometer.stationaryParent = bar;
		thermometer.hintGO = Inactive(Ui("ThermometerHint", canvas, 60, 260));
		thermometer.finishParticle = Particle("ThermometerFinishParticle", canvas, true);
		MachineOfThermometer thermoMachine = Inactive(Ui("ThermometerMachine", canvas, -500, 90)).AddComponent<MachineOfThermometer>();
		thermoMachine.txtValue = Obj("ThermometerValue", thermoMachine.transform, 0, 0, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
		thermometer.machineOfThermometer = thermoMachine.gameObject;
		Target("ThermometerCollider", canvas, 60, 260, 60);

		BpTool bp = Tool("BpTool", bar.transform, 0).AddComponent<BpTool>();
		bp.moveableParent = moveable;
		bp.stationaryParent = bar;
		bp.hintGO = Inactive(Ui("BpHint", canvas, -200, 0));
		bp.finishParticle = Particle("BpFinishParticle", canvas);
		bp.bpMachine = Inactive(Ui("BpMachine", canvas, 500, -250));
		bp.bpNiddle = Ui("BpNiddle", bp.bpMachine.transform, 0, 0, 10, 60);
		// The needle starts turned 180 degrees about z.
		bp.bpNiddle.transform.localEulerAngles = new Vector3(0, 0, 180);
		Target("BpToolCollider", canvas, -200, 0);

		StethoTool stetho = Tool("StethoTool", bar.transform, 150).AddComponent<StethoTool>();
		stetho.moveableParent = moveable;
		stetho.stationaryParent = bar;
		stetho.hintGO = Inactive(Ui("StethoHint", canvas, 100, 40));
		stetho.finishParticle = Particle("StethoFinishParticle", canvas, true);
		stetho.machineOfStethoTool = Inactive(Ui("StethoMachine", canvas, -450, -100));
		QuadHeartbeatAnimation heartbeat = Obj("Heartbeat", stetho.machineOfStethoTool.transform, 0, 0, typeof(Renderer), typeof(QuadHeartbeatAnimation)).GetComponent<QuadHeartbeatAnimation>();
		heartbeat.srOfNormalResult = Inactive(Obj("NormalResult", stetho.machineOfStethoTool.transform, 0, -40, typeof(SpriteRenderer)));
		Target("StethoToolCollider", canvas, 100, 40);

		// MachineTop is built by hand, not with Tool: it sits on the canvas at (450, 250) rather
		// than on the bar, keeps its collider enabled and gets no stationary parent; the green and
		// red lights are its children.
		GameObject head = Ui("MachineTop", canvas, 450, 250, 50, 50);
		head.AddComponent<Rigidbody2D>().isKinematic = true;
		Pulse(head);
		MachineTop machineTop = head.AddComponent<MachineTop>();
		machineTop.moveableParent = moveable;
		machineTop.greenLight = Ui("GreenLight", head.transform, -10, 30, 10, 10);
		machineTop.redLight = Ui("RedLight", head.transform, 10, 30, 10, 10);
		Target("HeadMachineCollider", canvas, 0, 330);

		// Six entries: index 0 is a plain placeholder tool with no script, then the four tools in
		// bar order, and MachineTop last.
		manager.toolsGO = new[] { Tool("Tool0", bar.transform, -450), oxygen.gameObject, thermometer.gameObject, bp.gameObject, stetho.gameObject, head };
	}
}
