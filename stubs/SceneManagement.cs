// Stand-in for Unity's scene manager (not Unity): a load takes effect at the end of the frame, when
// the scene's objects go and the player builds the named scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.RequestLoad(sceneName);
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Engine.sceneName };
		}
	}
}
