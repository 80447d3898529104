// Stand-in for the Unity engine (not the engine itself): the built-in components and assets that
// the scripts use, holding their values; nothing is rendered.
namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class GUIText : Behaviour {
		public string text;
		public Color color = new Color(1, 1, 1, 1);
		public Material material = new Material();
		public Font font;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour {
		public Texture2D texture;
		public Color color = new Color(.5f, .5f, .5f, .5f);
		public Rect pixelInset;

		/// <summary>Inside the pixel inset placed at the transform's viewport position times the screen size.</summary>
		public bool HitTest (Vector2 screenPoint) {
			float x = screenPoint.x - transform.position.x * Screen.width - pixelInset.x;
			float y = screenPoint.y - transform.position.y * Screen.height - pixelInset.y;
			return x >= 0 && y >= 0 && x <= pixelInset.width && y <= pixelInset.height;
		}
	}

	public class Texture2D : Object {
		public int width, height;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object {
		public Material material = new Material();
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
	}
}
