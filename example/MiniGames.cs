// The two unlock mini-games: steering the tablet up through the pipes, and catching items in the
// bucket's three lanes.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds physics objects in world units: no RectTransform or Image, just a SpriteRenderer and
	/// a box collider of w by h, tagged Untagged unless a tag is given.
	/// </summary>
	static GameObject Body(string name, Transform parent, float x, float y, float w, float h, string tag = "Untagged")
	{
		GameObject go = Obj(name, parent, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D));
		go.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		go.tag = tag;
		return go;
	}

	static Text TimeText(Transform canvas)
	{
		return Obj("TimeLeftTxt", canvas, 0, 330, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
	}

	static void MiniGame1()
	{
		// A camera size of 5 gives a view 10 world units high, matching the 1 to 2 unit bodies
		// below.
		Transform canvas = Common(5f);
		Obj("MiniGame1Manager", null, 0, 0, typeof(MiniGame1Manager)).GetComponent<MiniGame1Manager>().timeLeftTxt = TimeText(canvas);
		GameObject tablet = Body("Tablet", null, 0, -3, 1, 1);
		tablet.AddComponent<Rigidbody2D>().gravityScale = 0;
		tablet.AddComponent<Tablet>().Speed = 3;
		// Both pipes carry the PipeCollider tag, but Pipe1 at y 5 is a trigger while Pipe2 at y 15
		// is solid.
		Body("Pipe1", null, 0, 5, 2, 1, "PipeCollider").GetComponent<BoxCollider2D>().isTrigger = true;
		Body("Pipe2", null, 0, 15, 2, 1, "PipeCollider");
		Camera.main.gameObject.AddComponent<SmoothCamera2D>().target = tablet.transform;
	}

	static void MiniGame2()
	{
		Transform canvas = Common(5f);
		MiniGame2Manager manager = Obj("MiniGame2Manager", null, 0, 0, typeof(MiniGame2Manager)).GetComponent<MiniGame2Manager>();
		manager.timeLeftTxt = TimeText(canvas);
		manager.gameOverPopUp = Inactive(Ui("GameOverPopUp", canvas, 0, 0, 600, 400));
		ItemSpawner spawner = Obj("ItemSpawner", null, 0, 6, typeof(ItemSpawner)).GetComponent<ItemSpawner>();
		// The two templates differ only in name and tag, Mini2Target and Mini2NotTarget; each gets
		// a dynamic body before being passed to MakePrefab.
		spawner.items = new[] { Body("Target", null, 0, 0, 0.8f, 0.8f, "Mini2Target"), Body("NotTarget", null, 0, 0, 0.8f, 0.8f, "Mini2NotTarget") };
		foreach (GameObject item in spawner.items) {
			item.AddComponent<Rigidbody2D>();
			Engine.MakePrefab(item);
		}
		GameObject bucket = Body("Bucket", null, 0, -4, 1.5f, 1);
		// The bucket is kinematic, so falling items do not push it.
		bucket.AddComponent<Rigidbody2D>().isKinematic = true;
		bucket.AddComponent<Bucket>().Speed = 5;
	}
}
