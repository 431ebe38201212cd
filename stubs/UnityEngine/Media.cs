// Stand-in for Unity's WWW, AudioSource, AudioClip, Resources, PlayerPrefs, Application and Input.
// Not Unity: WWW reads file:// and http:// addresses; sounds are not played but recorded when they start;
// Resources holds what the example player registers; PlayerPrefs lives in a text file; Input is set by
// the player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static HttpClient http = new HttpClient();
		Task<byte[]> download;
		byte[] data = new byte[0];
		string failure;

		public WWW(string url)
		{
			Uri uri = new Uri(url);
			if (uri.IsFile)
			{
				try { data = File.ReadAllBytes(uri.LocalPath); }
				catch (IOException e) { failure = "404 Not Found: " + e.Message; }
			}
			else download = http.GetByteArrayAsync(uri);
		}

		public bool isDone { get { return download == null || download.IsCompleted; } }

		void Finish()
		{
			if (download == null) return;
			try { data = download.Result; }
			catch (AggregateException e) { failure = e.InnerException.Message; }
			download = null;
		}

		public string error { get { Finish(); return failure; } }
		byte[] bytes { get { Finish(); return data; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return Texture2D.FromImage(bytes); } }
		public AudioClip GetAudioClip(bool threeD, bool stream) { return new AudioClip(); }
		public void Dispose() { }
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds; a blank placeholder clip lasts one second.</summary>
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1f;
		[NonSerialized] bool playing;
		[NonSerialized] float startedAt;

		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); } }

		public void Play()
		{
			playing = true;
			startedAt = Time.time;
			if (clip != null) Engine.Event("sound: " + clip.name + (loop ? " (loop)" : string.Empty));
		}

		public void Stop() { playing = false; }
	}

	public static class Resources
	{
		static Dictionary<string, Object[]> registered = new Dictionary<string, Object[]>();

		/// <summary>The example player registers the prefabs and placeholder sprites here.</summary>
		public static void Register(string path, params Object[] assets) { registered[path] = assets; }

		public static Object Load(string path) { return Load<Object>(path); }
		public static T Load<T>(string path) where T : Object { return LoadAll<T>(path).FirstOrDefault(); }

		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] assets;
			return registered.TryGetValue(path, out assets) ? assets.OfType<T>().ToArray() : new T[0];
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>The file that keeps the values between runs; a test points it at its own file.</summary>
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "HorrorTower", "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
						}
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, Values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Application
	{
		public static int targetFrameRate = 30;
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		/// <summary>The level is built at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		/// <summary>Recorded; nothing is opened.</summary>
		public static void OpenURL(string url) { Engine.Event("open: " + url); }
		public static void Quit() { Engine.Event("quit"); Engine.Quit = true; }
	}

	public static class Input
	{
		/// <summary>Set by the player: whether the touch is held, where (screen pixels), the accelerometer, the keys held.</summary>
		public static bool touching;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool held, wasHeld;

		internal static void NextFrame() { wasHeld = held; held = touching; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
	}
}
