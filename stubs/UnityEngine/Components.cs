// Stand-in for the Unity engine's built-in components, textures and the immediate-mode GUI. They
// hold what is set; nothing is rendered or heard. The GUI keeps what the last OnGUI pass drew.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class AnimationState {
		public string name;
		public float speed = 1;
		public float time;
		public float length;
		public bool enabled;
	}

	/// <summary>
	/// The engine's animation component: its clips by name; the first one is the default clip.
	/// </summary>
	public class Animation : Behaviour, IEnumerable {
		readonly List<AnimationState> states = new List<AnimationState>();

		public bool isPlaying { get; private set; }

		public AnimationState this[string name] {
			get {
				AnimationState state = states.Find(s => s.name == name);
				if (state == null) states.Add(state = new AnimationState { name = name });
				return state;
			}
		}

		public bool Play () {
			return states.Count > 0 && Play(states[0].name);
		}

		public bool Play (string animation) {
			this[animation].enabled = true;
			isPlaying = true;
			return true;
		}

		public IEnumerator GetEnumerator () {
			return states.GetEnumerator();
		}
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class Camera : Behaviour {
		public float depth;

		/// <summary>
		/// The camera of the first active object tagged MainCamera that has one.
		/// </summary>
		public static Camera main {
			get {
				GameObject o = Engine.objects.Find(g => g.activeInHierarchy && g.tag == "MainCamera" && g.camera != null);
				return o == null ? null : o.camera;
			}
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Material : Object {
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Texture : Object {
	}

	public enum TextureFormat { RGB24 }

	/// <summary>
	/// A texture of blank pixels: the screen it reads is blank too.
	/// </summary>
	public class Texture2D : Texture {
		public readonly int width, height;

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
		}

		public void ReadPixels (Rect source, int destX, int destY) {
		}

		public void Apply () {
		}

		/// <summary>
		/// A PNG file of the blank RGB image.
		/// </summary>
		public byte[] EncodeToPNG () {
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			Put(header, 0, (uint)width);
			Put(header, 4, (uint)height);
			header[8] = 8;
			header[9] = 2;
			MemoryStream rows = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(rows, CompressionLevel.Optimal)) {
				zlib.Write(new byte[(1 + width * 3) * height], 0, (1 + width * 3) * height);
			}
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", rows.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Put (byte[] buffer, int at, uint value) {
			buffer[at] = (byte)(value >> 24);
			buffer[at + 1] = (byte)(value >> 16);
			buffer[at + 2] = (byte)(value >> 8);
			buffer[at + 3] = (byte)value;
		}

		static void Chunk (Stream png, string type, byte[] data) {
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			data.CopyTo(body, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] number = new byte[4];
			Put(number, 0, (uint)data.Length);
			png.Write(number, 0, 4);
			png.Write(body, 0, body.Length);
			Put(number, 0, ~crc);
			png.Write(number, 0, 4);
		}
	}

	public class GUITexture : Behaviour {
		public Color color;
		public Rect pixelInset;
		public Texture texture;
	}

	/// <summary>
	/// A form's fields and files by name.
	/// </summary>
	public class WWWForm {
		public readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public void AddField (string fieldName, string value) {
			fields[fieldName] = value;
		}

		public void AddBinaryData (string fieldName, byte[] contents, string fileName) {
			fields[fieldName] = contents;
		}
	}

	public class GUIStyle {
	}

	public class GUISkin : Object {
	}

	/// <summary>
	/// What one GUI call drew: its rect on the screen, its text or texture, and the tint.
	/// </summary>
	public class Drawn {
		public Rect rect;
		public string text;
		public Texture texture;
		public Color color;
	}

	public static class GUI {
		public static Color color;
		public static Matrix4x4 matrix;
		public static readonly List<Drawn> drawn = new List<Drawn>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		/// <summary>
		/// Each OnGUI pass begins with a white tint, no scaling, no group and a clean screen.
		/// </summary>
		internal static void BeginPass () {
			color = Color.white;
			matrix = Matrix4x4.identity;
			groups.Clear();
			offset = new Vector2();
			drawn.Clear();
		}

		public static void BeginGroup (Rect position) {
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup () {
			offset = groups.Pop();
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw(position, null, image);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw(position, text, null);
		}

		/// <summary>
		/// True in the frame in which the host clicks inside the rect as drawn. The mouse position
		/// counts from the bottom of the screen, the GUI from the top.
		/// </summary>
		public static bool Button (Rect position, string text, GUIStyle style) {
			Rect r = Draw(position, text, null);
			return Input.GetMouseButtonDown(0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		static Rect Draw (Rect position, string text, Texture image) {
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(offset.x + position.x, offset.y + position.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(offset.x + position.x + position.width, offset.y + position.y + position.height, 0));
			Rect r = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			drawn.Add(new Drawn { rect = r, text = text, texture = image, color = color });
			return r;
		}
	}
}
