// Stand-in for Unity's 2D rendering, physics and GUI types (Renderer, SpriteRenderer, Sprite, Texture2D,
// TextMesh, Camera, Collider2D, BoxCollider2D, Physics2D, RaycastHit2D, GUI, GUISkin, GUIStyle).
// Not Unity: nothing is drawn; the example player prints what these hold. The camera is orthographic.
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>A texture of the size an image file's bytes give; Unity's 8 x 8 for bytes that are no image.</summary>
		internal static Texture2D FromImage(byte[] bytes)
		{
			ImageInfo? info = ImageInfo.FromStream(new MemoryStream(bytes));
			return info.HasValue ? new Texture2D(info.Value.Width, info.Value.Height) : new Texture2D(8, 8);
		}
	}

	public class Sprite : Object
	{
		internal Rect rect;
		internal Vector2 pivot;
		internal float pixelsPerUnit;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
		}

		/// <summary>The size in local units.</summary>
		internal Vector2 size { get { return new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit); } }
		/// <summary>The centre in local units, from the pivot.</summary>
		internal Vector2 center { get { return new Vector2((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y); } }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size, offset;

		internal bool Contains(Vector2 point)
		{
			Vector3 p = transform.position, s = transform.localScale;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			return System.Math.Abs(point.x - cx) <= System.Math.Abs(size.x * s.x) / 2 && System.Math.Abs(point.y - cy) <= System.Math.Abs(size.y * s.y) / 2;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		/// <summary>Added to an object with a sprite, the box takes the sprite's size, as in Unity.</summary>
		internal void FitSprite()
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (sr == null || sr.sprite == null) return;
			size = sr.sprite.size;
			offset = sr.sprite.center;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>The enabled collider of an active object under the point that is nearest the camera (the newest on a tie).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Engine.Objects)
				foreach (Component c in go.components)
				{
					Collider2D col = c as Collider2D;
					if (col == null || !col.enabled || !col.Contains(origin)) continue;
					if (hit.collider == null || go.transform.position.z <= hit.collider.transform.position.z) hit.collider = col;
				}
			return hit;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>Half the height the camera shows, in world units.</summary>
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		float halfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (2f * p.x / pixelWidth - 1f) * halfWidth, c.y + (2f * p.y / pixelHeight - 1f) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / halfWidth + 1f) * pixelWidth / 2f, ((w.y - c.y) / orthographicSize + 1f) * pixelHeight / 2f, w.z - c.z);
		}
	}

	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public bool wordWrap;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static void Label(Rect position, string text) { Engine.Labels.Add(new System.Collections.Generic.KeyValuePair<Rect, string>(position, text)); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
	}
}
