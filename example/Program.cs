// The start: does the host's part that Unity would, building each scene as the editor's scene
// would and feeding the game a player's input from commands, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The object pressed by the last down; move and up send drag messages to it, and up clears it.
	/// </summary>
	static GameObject held;

	public static void Main() { Run(Console.In, Console.Out); }

	// Resets the engine, builds scene 0 and runs the commands; what the game logs goes to output.
	public static void Run(TextReader input, TextWriter output)
	{
		// The scenes must be registered before Splash can be loaded by name, and output is set
		// first so the load's logging goes to it.
		Engine.Reset();
		Scenes.Register();
		Engine.Out = output;
		Engine.LoadNow("Splash");
		held = null;
		Commands(input, output);
	}

	// Runs commands on the game as it stands.
	public static void Commands(TextReader input, TextWriter output)
	{
		Engine.Out = output;
		string line;
		// Stops at the end of input or once the engine reports a quit request.
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null) {
			// A null separator array splits on any whitespace and empty entries are dropped, so "
			// drag  A  1,2" gives three words.
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			try {
				// Command returns false only for quit, which ends the loop; any exception, such as
				// a missing word or an unknown name, is written out and the next line still runs.
				if (!Command(w, output))
					break;
			} catch (Exception e) {
				output.WriteLine("cannot do '" + line + "': " + e.Message);
			}
		}
	}

	static bool Command(string[] w, TextWriter output)
	{
		switch (w[0]) {
		case "wait":
			Engine.Run(Number(w[1]));
			break;
		case "load":
			Application.LoadLevel(w[1]);
			Engine.Step();
			break;
		case "send":
			// The optional fourth word is passed as the object of that name when one exists,
			// otherwise as the plain string.
			Find(w[1]).SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null);
			Engine.Step();
			break;
		case "down":
			Down(Find(w[1]));
			break;
		case "move":
			Move(Point(w[1]));
			break;
		case "up":
			Up();
			break;
		// For example, "drag A 1,2 B" presses on A, moves in five frames to (1, 2), then in five
		// more to B's position, and releases.
		case "drag":
			Down(Find(w[1]));
			foreach (string p in w.Skip(2))
				Move(Point(p));
			Up();
			break;
		case "tap":
			Down(Find(w[1]));
			Up();
			break;
		case "pick":
			UIPopupList list = Find(w[1]).GetComponent<UIPopupList>();
			if (list == null || !list.items.Contains(w[2]))
				throw new ArgumentException(w[1] + " has no item " + w[2]);
			list.value = w[2];
			Engine.Step();
			break;
		case "key":
			// Key names are parsed ignoring case, so "space" and "Space" give the same key.
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
			Engine.Step();
			break;
		case "stick":
			// The stick is held for the given run and then centred, so it never stays deflected
			// after the command.
			CnInputManager.SetAxis("Horizontal", Number(w[1]));
			CnInputManager.SetAxis("Vertical", Number(w[2]));
			Engine.Run(Number(w[3]));
			CnInputManager.SetAxis("Horizontal", 0);
			CnInputManager.SetAxis("Vertical", 0);
			break;
		case "pause":
			// Every scene object is sent pause true, then every object pause false, and only then
			// one step runs.
			foreach (bool paused in new[] { true, false })
				foreach (GameObject go in Engine.SceneObjects())
					Engine.Send(go, "OnApplicationPause", paused);
			Engine.Step();
			break;
		case "show":
			output.WriteLine(Show(Find(w[1])));
			break;
		case "quit":
			return false;
		default:
			throw new ArgumentException("unknown command " + w[0]);
		}
		return true;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static object Arg(string s)
	{
		GameObject go = Engine.FindAny(s);
		// The cast lets both branches share the object type.
		return go != null ? (object)go : s;
	}

	static GameObject Find(string name)
	{
		GameObject go = Engine.FindAny(name);
		if (go == null)
			throw new ArgumentException("no object named " + name);
		return go;
	}

	// A world point "x,y" or an object's name (its position).
	static Vector3 Point(string p)
	{
		// Exactly one comma means coordinates, so "3,-2" gives (3, -2, 0); any other text, even
		// three numbers, is looked up as an object name.
		string[] xy = p.Split(',');
		if (xy.Length == 2)
			return new Vector3(Number(xy[0]), Number(xy[1]), 0);
		return Find(p).transform.position;
	}

	static void Pointer(Vector3 world) { Input.mousePosition = Camera.main.WorldToScreenPoint(world); }

	static void Down(GameObject go)
	{
		held = go;
		// The pointer moves onto the object's world position before the button goes down, and the
		// three messages go in order before one step.
		Pointer(go.transform.position);
		Input.SetMouseButton(true);
		foreach (string m in new[] { "ObjectPointerDown", "ObjectBeginDrag", "OnMouseDown" })
			Engine.Send(go, m, null);
		Engine.Step();
	}

	// Drags over five frames, the pointer moving a fifth of the way each frame.
	static void Move(Vector3 to)
	{
		// The start is the current pointer turned back into world space; depth 10 is the camera's
		// distance to z 0, since Common places it at z -10. Example: from (0, 0) to (10, 0) the
		// pointer x goes 2, 4, 6, 8, 10 over the five frames.
		Vector3 from = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		for (int i = 1; i <= 5; i++) {
			Pointer(Vector3.Lerp(from, to, i / 5f));
			foreach (string m in new[] { "ObjectDrag", "OnMouseDrag" })
				if (held) Engine.Send(held, m, null);
			Engine.Step();
		}
	}

	static void Up()
	{
		// The button is released before the end messages are sent.
		Input.SetMouseButton(false);
		foreach (string m in new[] { "ObjectEndDrag", "ObjectPointerUp", "OnMouseUp" })
			if (held) Engine.Send(held, m, null);
		held = null;
		Engine.Step();
	}

	static string Show(GameObject go)
	{
		Transform t = go.transform;
		// Name, activity, positions, scale, rotation and tag are always shown; each component
		// found then adds its own fields.
		string s = string.Format("{0} active={1} pos={2} local={3} scale={4} rot={5} tag={6}", go.name, go.activeInHierarchy,
			t.position, t.localPosition, t.localScale, t.localEulerAngles, go.tag);
		Image image = go.GetComponent<Image>();
		if (image != null)
			s += string.Format(" image={0} enabled={1} color={2} alpha={3:0.##} fill={4:0.##}", image.sprite != null ? image.sprite.name : "none",
				image.enabled, image.color, image.alpha, image.fillAmount);
		Text text = go.GetComponent<Text>();
		if (text != null)
			s += string.Format(" text=\"{0}\" enabled={1}", text.text, text.enabled);
		Button button = go.GetComponent<Button>();
		if (button != null)
			s += " interactable=" + button.interactable;
		Renderer r = go.GetComponent<Renderer>();
		if (r != null)
			s += string.Format(" renderer order={0} layer={1} offset={2}", r.sortingOrder, r.sortingLayerName, r.material.mainTextureOffset);
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		if (sr != null)
			s += " spritecolor=" + sr.color;
		UIPopupList list = go.GetComponent<UIPopupList>();
		if (list != null)
			s += " items=" + string.Join("|", list.items) + " value=" + list.value;
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null)
			s += " playing=" + audio.isPlaying;
		Animator anim = go.GetComponent<Animator>();
		if (anim != null)
			s += " animator=" + anim.enabled;
		return s;
	}
}
