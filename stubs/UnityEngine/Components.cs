// Stand-in for the Unity engine (UnityEngine): assets (blank placeholders) and the rendering, audio and GUI-element
// components. Nothing is drawn or played; the values the game sets are kept so that it and the host can read them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(string name, int width, int height) : this(width, height) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class Font : Object
	{
		public Material material = new Material((Material)null);
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Material source)
		{
			if (source == null) return;
			name = source.name; color = source.color; mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
		}
		public Color GetColor(string prop)
		{
			Color c;
			return prop == "_Color" ? color : colors.TryGetValue(prop, out c) ? c : Color.white;
		}
		public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; else colors[prop] = c; }
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Material skybox;
		public static Color fogColor;
		public static float fogDensity;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500;
		[NonSerialized] public bool isPlaying;
		[NonSerialized] public int oneShots;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { oneShots++; }
		public void PlayOneShot(AudioClip c, float volumeScale) { oneShots++; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
					if (go.tag == "MainCamera") { Camera c = go.GetComponent<Camera>(); if (c != null) return c; }
				return null;
			}
		}

		// A perspective projection: x and y in 0..1 across the screen, z the distance in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float t = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			float z = Math.Abs(l.z) < 1e-4f ? 1e-4f : l.z;
			return new Vector3(0.5f + l.x / (z * t * aspect) / 2, 0.5f + l.y / (z * t) / 2, l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { if (mat == null) mat = new Material { name = name }; return mat; } set { mat = value; } }
		public Material sharedMaterial { get { return material; } set { mat = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component { }

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public TextAnchor anchor;
		public float characterSize = 1;
		public int fontSize;
	}

	public class GUIElement : Behaviour
	{
		internal virtual Rect ScreenRect() { return new Rect(); }
		// Screen positions have y from the bottom, as touches do.
		public bool HitTest(Vector3 screenPosition) { return gameObject.active && ScreenRect().Contains(new Vector2(screenPosition.x, screenPosition.y)); }
		public bool HitTest(Vector3 screenPosition, Camera cam) { return HitTest(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public Rect GetScreenRect() { return ScreenRect(); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Material material;
		public TextAnchor anchor;
		public Vector2 pixelOffset;
		public int fontSize;
	}
}
