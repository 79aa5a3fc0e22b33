// Stand-in for Unity's scene manager; the game's scripts import the namespace and load levels
// through Application.LoadLevel, which this hands on to.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
