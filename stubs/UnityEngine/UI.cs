// Stand-in for Unity's UI widgets and scene manager.
namespace UnityEngine.UI {
	public class Image:Behaviour {
		public Sprite sprite;
		public Color color=new Color(1,1,1);
	}

	public class Text:Behaviour {
		public string text="";
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// Scene n is built on the next frame, once all that is not kept is destroyed.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex){
			Engine.escenaPendiente=sceneBuildIndex;
		}
	}
}
