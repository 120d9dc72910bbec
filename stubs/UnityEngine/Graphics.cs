// Engine stand-in: textures, sprites, cameras, GUI textures, bodies, colliders and audio.
// Nothing is drawn, simulated or heard: components keep the values the scripts give them.
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum TextureFormat { RGBA32, RGB24 }

	// Pixels are kept as RGBA bytes; PNG through StbImageWriteSharp and StbImageSharp.
	public class Texture2D : Object {
		public int width { get; private set; }
		public int height { get; private set; }
		byte[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		// The stand-in's screen is blank: the pixels read are opaque black.
		public void ReadPixels(Rect source, int destX, int destY) {
			for (int y = destY; y < System.Math.Min(height, destY + (int)source.height); y++)
				for (int x = destX; x < System.Math.Min(width, destX + (int)source.width); x++) {
					int i = (y * width + x) * 4;
					pixels[i] = pixels[i + 1] = pixels[i + 2] = 0;
					pixels[i + 3] = 255;
				}
		}

		public void Apply() { }

		public byte[] EncodeToPNG() {
			MemoryStream png = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}

		public bool LoadImage(byte[] data) {
			StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			width = image.Width;
			height = image.Height;
			pixels = image.Data;
			return true;
		}
	}

	public class Sprite : Object {
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class Material : Object {
		public Texture2D mainTexture;
	}

	public class Renderer : Component {
		Material instance;
		// Each renderer gets its own material the first time it is asked for.
		public Material material => instance ??= new Material();
	}

	public class Camera : Behaviour {
		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class GUILayer : Behaviour { }

	// Its screen rect: the viewport position of its object in screen pixels, moved and sized by
	// pixelInset.
	public class GUITexture : Behaviour {
		public Color color = new Color(.5f, .5f, .5f, 1);
		public Rect pixelInset;

		public Rect GetScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) => enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Rigidbody2D : Component {
		public float drag;
	}

	public class Collider : Component { }

	public class Collider2D : Component { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
	}
}
