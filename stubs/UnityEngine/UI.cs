// Engine stand-in: the UI components, holding what the scripts set.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite, overrideSprite;
		float fill = 1;
		public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Button : Behaviour { }

	public class ScrollRect : Behaviour { }
}

// The namespace that GameController imports; nothing in it is called.
namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser { }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Done at the end of the frame: the current objects are unloaded and the host builds the scene.
		public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
	}
}
