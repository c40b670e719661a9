// Stand-in for Unity's scene manager (UnityEngine.SceneManagement). The other scenes are not in the
// project: a load keeps the scene's name for the host and unloads the current scene's objects.
namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		public static void LoadScene (string sceneName) {
			Engine.loadedScene = sceneName;
			Engine.objects.Clear ();
		}
	}
}
