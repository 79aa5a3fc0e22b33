// The scenes as the editor would build them: the objects, names, tags, colliders and public
// fields that the game's scripts look up. Scene list in build order.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void Register()
	{
		// These names are what Run's first load and the load command look up; Run starts with
		// Splash.
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Mainmenu", Mainmenu);
		Engine.AddScene("SelectionScreen", SelectionScreen);
		Engine.AddScene("CheckupScreen", CheckupScreen);
		// Each surgery name gets its own builder with the patient baked in, so the two brain
		// scenes differ only in that name.
		Engine.AddScene("BrainSurgerySmith", BrainSurgery("Smith"));
		Engine.AddScene("BrainSurgeryDiana", BrainSurgery("Diana"));
		Engine.AddScene("TumorSurgeryJames", TumorSurgery("James"));
		Engine.AddScene("TumorSurgeryJulie", TumorSurgery("Julie"));
		Engine.AddScene("MiniGame-1", MiniGame1);
		Engine.AddScene("MiniGame-2", MiniGame2);
	}

	// What every scene has: the main camera, the canvas, the fade and Exit.
	static Transform Common(float cameraSize = 360f)
	{
		// The camera at z -10 looks at z 0, where every object is placed; size 360 gives a view
		// 720 high, the height of the full-screen Ui panels, and the mini-games pass 5 instead.
		GameObject cam = new GameObject("MainCamera", typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.GetComponent<Camera>().orthographicSize = cameraSize;
		// Exit is made at the root, outside the canvas, and the fade is the canvas's first child.
		new GameObject("Exit", typeof(Exit));
		Transform canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
		Obj("Fade", canvas, 0, 0, typeof(RectTransform), typeof(Image), typeof(Fade));
		return canvas;
	}

	static GameObject Obj(string name, Transform parent, float x, float y, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		// The parent is set before the local position, so x and y are relative to the parent; with
		// a null parent the object is at the root.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	// A UI object: RectTransform, Image and a BoxCollider2D of its size.
	static GameObject Ui(string name, Transform parent, float x, float y, float w = 100, float h = 100)
	{
		GameObject go = Obj(name, parent, x, y, typeof(RectTransform), typeof(Image), typeof(BoxCollider2D));
		((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
		// The collider matches the rect size, so the hit area is exactly the drawn area.
		go.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	static GameObject Inactive(GameObject go)
	{
		// Returns the same object so a constructor call can be wrapped inline.
		go.SetActive(false);
		return go;
	}

	static void Splash()
	{
		Transform canvas = Common();
		SoundController sound = new GameObject("SoundController", typeof(SoundController)).GetComponent<SoundController>();
		// Every public field of SoundController is filled with an AudioSource on its own child
		// named after that field.
		foreach (FieldInfo f in typeof(SoundController).GetFields())
			f.SetValue(sound, Obj(f.Name, sound.transform, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>());
		new GameObject("AdsController", typeof(AdsController), typeof(exampleScript));
		new GameObject("SplashManager", typeof(SplashManager));
		AnimationManager anim = Obj("AnimationManager", canvas, 0, 0, typeof(AnimationManager)).GetComponent<AnimationManager>();
		anim.character = Ui("Character", canvas, -300, 0);
		anim.doctor = Ui("Doctor", canvas, 300, 0);
		anim.doctorLight = Ui("DoctorLight", canvas, 300, 0);
	}

	static void Mainmenu()
	{
		Transform canvas = Common();
		MainmenuManager menu = Obj("MainmenuManager", canvas, 0, 0, typeof(MainmenuManager)).GetComponent<MainmenuManager>();
		menu.playBtn = Ui("PlayBtn", canvas, 0, -200);
		menu.loadingGO = Inactive(Ui("Loading", canvas, 0, 0, 1280, 720));
		menu.loadingGO.AddComponent<Loading>();
		Settings(canvas);
		GameObject list = Ui("LanguageList", canvas, -500, 300);
		list.AddComponent<UIPopupList>();
		list.AddComponent<LanguageSelection>();
		UIButtonActivate activate = Ui("ButtonActivate", canvas, 500, 300).AddComponent<UIButtonActivate>();
		activate.target = Ui("Panel", canvas, 0, 0, 600, 400);
		// The button's target is a 600 by 400 Panel, with state set to false.
		activate.state = false;
	}

	// The setting button with the home and music buttons folded under it.
	static void Settings(Transform canvas)
	{
		SettingButtonsScript settings = Obj("SettingButtonsScript", canvas, 0, 0, typeof(SettingButtonsScript)).GetComponent<SettingButtonsScript>();
		settings.settingBtn = Ui("SettingBtn", canvas, 560, 300);
		settings.settingBtn.AddComponent<Button>();
		// The home and music buttons share the setting button's spot at (560, 300), and only the
		// setting button gets a Button component.
		settings.homeBtn = Ui("HomeBtn", canvas, 560, 300);
		settings.musicBtn = Ui("MusicBtn", canvas, 560, 300);
		settings.musicOnLocation = "Mainmenu/music_on";
		settings.musicOffLocation = "Mainmenu/music_off";
	}

	static void SelectionScreen()
	{
		Transform canvas = Common();
		GameObject transBg = Ui("TransBg", canvas, 0, 0, 1280, 720);
		// Its image is hidden, but its full-screen collider stays enabled.
		transBg.GetComponent<Image>().enabled = false;
		SelectionManager selection = Obj("SelectionManager", canvas, 0, 0, typeof(SelectionManager)).GetComponent<SelectionManager>();
		selection.selectLogo = Ui("SelectLogo", canvas, 0, 300);
		selection.miniGame1 = Ui("MiniGame1Popup", canvas, 0, 0, 600, 400);
		selection.miniGame2 = Ui("MiniGame2Popup", canvas, 0, 0, 600, 400);
		selection.miniGame3 = Ui("MiniGame3Popup", canvas, 0, 0, 600, 400);
		foreach (GameObject popup in new[] { selection.miniGame1, selection.miniGame2, selection.miniGame3 })
			popup.transform.localScale = Vector3.zero;
		selection.loadingGO = Inactive(Ui("Loading", canvas, 0, 0, 1280, 720));
		selection.loadingGO.AddComponent<Loading>();
		selection.jamesMini = Ui("JamesMini", canvas, -200, -100);
		selection.julieMini = Ui("JulieMini", canvas, 200, -100);
		selection.dianaMini = Ui("DianaMini", canvas, 400, -100);
		Settings(canvas);
	}
}
