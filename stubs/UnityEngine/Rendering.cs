// Stand-in for Unity's rendering, sound and legacy GUI classes: data holders only (nothing is drawn or heard).
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] Material instance;
		// Like Unity: the first get makes this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if ((object)instance == null || !ReferenceEquals(instance, sharedMaterial))
				{
					instance = (object)sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					instance.name += " (Instance)";
					sharedMaterial = instance;
				}
				return instance;
			}
			set { instance = sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 5;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }

	public class Font : Object
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		/// <summary>
		/// Returns the point unchanged, unlike Unity, which projects a screen point through the
		/// camera into world space; pixelWidth and pixelHeight likewise give the whole screen
		/// rather than the camera's viewport.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	// No clip data: a source that is not looping counts as playing for one second (real time) after Play.
	public class AudioSource : Behaviour
	{
		const float ClipLength = 1;
		public bool loop;
		public float volume = 1;
		[NonSerialized] public float time;
		[NonSerialized] bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; time = 0; }
		public void Pause() { playing = false; }

		internal override void Tick()
		{
			if (!playing) return;
			time += Time.unscaledDeltaTime;
			if (time < ClipLength) return;
			if (loop) time %= ClipLength;
			else Stop();
		}
	}

	public enum TextAlignment { Left, Center, Right }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect() { return new Rect(); }
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		/// <summary>
		/// Gives pixelInset alone, whereas Unity also folds in the transform's position and scale.
		/// </summary>
		public override Rect GetScreenRect() { return pixelInset; }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public TextAlignment alignment;
		public TextAnchor anchor;
		public float lineSpacing = 1;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}
}
