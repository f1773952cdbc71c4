// Stand-in for the Unity engine's services: Time, Application, Debug, PlayerPrefs, Input, Camera,
// Resources, WWW, coroutine waits, colliders, renderers and the sound device (nothing is heard).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Frames are 1/60 s of simulated time, scaled by timeScale; nothing waits on the clock.</summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static int frameCount { get; private set; }
		internal static double timeAsDouble;
		public static float time { get { return (float)timeAsDouble; } }
		public static float deltaTime { get { return timeScale / 60f; } }
		internal static void Advance() { frameCount++; timeAsDouble += deltaTime; }
		internal static void Reset() { timeScale = 1; frameCount = 0; timeAsDouble = 0; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		/// <summary>The level is loaded at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		internal static TextWriter output = Console.Out;
		public static void Log(object message) { output.WriteLine("log: " + message); }
	}

	/// <summary>Saved ints, kept in a plain key=value file so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values;

		/// <summary>The file from the PLAYERPREFS setting, by default PlayerPrefs.txt in the working folder.</summary>
		internal static string FilePath
		{
			get { return file ?? (file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"); }
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
					}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static int upFrame = -1;
		public static bool GetMouseButtonUp(int button) { return button == 0 && upFrame == Time.frameCount; }
		internal static void Reset() { mousePosition = Vector3.zero; upFrame = -1; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return new AudioClip(path); }
	}

	/// <summary>An orthographic camera: 960x640 pixels, 100 pixels a unit, centred on the camera.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - 480) / 100f, c.y + (p.y - 320) / 100f, c.z + p.z);
		}

		internal Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * 100f + 480, (p.y - c.y) * 100f + 320, 0);
		}
	}

	/// <summary>Draws nothing; its bounds are the size its sprite gives it, times the scale.</summary>
	public class Renderer : Component
	{
		[SerializeField] internal Vector3 size;
		public string sortingLayerName;
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class Collider2D : Behaviour
	{
		static int next;
		internal readonly int id = ++next;

		/// <summary>The world box: its own size if it has one, else its sprite's bounds.</summary>
		internal virtual bool WorldBox(out Rect box)
		{
			Renderer r = GetComponent<Renderer>();
			Vector3 size = r == null ? Vector3.zero : r.bounds.size, c = transform.position;
			box = new Rect(c.x - size.x / 2, c.y - size.y / 2, size.x, size.y);
			return size.x > 0 && size.y > 0;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center, size;

		internal override bool WorldBox(out Rect box)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y);
			if (size.x == 0 && size.y == 0)
			{
				base.WorldBox(out box);
				box.x += c.x - transform.position.x;
				box.y += c.y - transform.position.y;
				return box.width > 0 && box.height > 0;
			}
			float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
			box = new Rect(c.x - w / 2, c.y - h / 2, w, h);
			return w > 0 && h > 0;
		}
	}

	public class PolygonCollider2D : Collider2D { }

	/// <summary>A 3D collider: the UI only switches it on and off.</summary>
	public class BoxCollider : Behaviour { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	[RequireComponent(typeof(Renderer))]
	public class ParticleSystem : Component { }

	/// <summary>An HTTP GET run in the background, through the proxy that http_proxy names.</summary>
	public class WWW
	{
		readonly string url;
		readonly Task<string> request;
		bool told;

		public WWW(string url)
		{
			this.url = url;
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
			HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(5) };
			request = client.GetStringAsync(url).ContinueWith(t => { client.Dispose(); return t.IsCompletedSuccessfully ? t.Result : null; });
		}

		public bool isDone { get { return request.IsCompleted; } }

		/// <summary>A coroutine that waits on the request holds its frame until the answer (or the
		/// failure) is in: the network takes no game time, so a run plays the same at any speed.</summary>
		internal bool Finish()
		{
			request.Wait();
			return true;
		}

		/// <summary>The answer, or empty text while it runs or when it failed (the failure is logged once).</summary>
		public string text
		{
			get
			{
				if (!isDone) return "";
				if (request.Result == null && !told)
				{
					told = true;
					Debug.Log("WWW: GET " + url + " failed");
				}
				return request.Result ?? "";
			}
		}
	}
}
