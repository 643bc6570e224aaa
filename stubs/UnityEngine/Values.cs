// Stand-in for Unity's engine (UnityEngine): values, components, input and services the scripts call,
// doing their work on plain state: no rendering, no sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z = 0)
	{
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public record struct Rect(float x, float y, float width, float height)
	{
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public record struct Color(float r, float g, float b, float a = 1)
	{
		public static Color white => new Color(1, 1, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
	}

	public struct Bounds
	{
		public Vector3 extents;
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public enum RuntimePlatform { OSXEditor, OSXWebPlayer, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Resources
	{
		// assets a host or test registers by name; else files in the output's Resources folder
		public static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			if (registered.TryGetValue(path, out Object asset)) return asset as T;
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
			return file == null ? null : new TextAsset(File.ReadAllText(file)) as T;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class Renderer : Behaviour
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour { }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main => FindObjectOfType<Camera>();

		// a plain orthographic projection onto this camera's part of the screen
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float halfHeight = orthographicSize, halfWidth = halfHeight * rect.width * Screen.width / (rect.height * Screen.height);
			Vector3 d = p - transform.position;
			return new Vector3((rect.x + (d.x + halfWidth) / (2 * halfWidth) * rect.width) * Screen.width,
			                   (rect.y + (d.y + halfHeight) / (2 * halfHeight) * rect.height) * Screen.height, d.z);
		}
	}

	// records what OnGUI draws each frame; a Button returns true once for a pending click inside it while enabled
	public static class GUI
	{
		public static bool enabled = true;
		public static readonly List<(string kind, Rect rect, string text, bool enabled)> drawn = new List<(string, Rect, string, bool)>();
		public static Vector2? click;

		public static void Box(Rect position, string text) => drawn.Add(("box", position, text, enabled));
		public static void Box(Rect position, Texture image) => drawn.Add(("box", position, "(image)", enabled));
		public static void BeginGroup(Rect position) => drawn.Add(("group", position, "", enabled));
		public static void EndGroup() { }

		public static bool Button(Rect position, string text)
		{
			drawn.Add(("button", position, text, enabled));
			if (!enabled || click is not Vector2 p || !position.Contains(p)) return false;
			click = null;
			return true;
		}
	}

	// an HTTP GET or file:// read in the background
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> download;

		public WWW(string url)
		{
			download = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : client.GetByteArrayAsync(url);
		}

		public bool isDone => download.IsCompleted;
		public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;
		public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);

		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				bool image = b.Length > 3 && (b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G' || b[0] == 0xFF && b[1] == 0xD8);
				return image ? new Texture2D() : null;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class ExecuteInEditMode : Attribute { }
}
