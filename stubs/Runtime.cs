// Stand-in for Unity's runtime services (Time, Input, Application, PlayerPrefs, Screen, Handheld,
// Debug, audio, Renderer/Material, Animation, coroutine yields, WWW/WWWForm): values are kept,
// sounds and indicators print one line, WWW posts its form over HTTP.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public enum KeyCode { Space, LeftShift, RightShift, LeftArrow, RightArrow, UpArrow, DownArrow, A, D, S, W }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		/// <summary>
		/// Only the left button can read as pressed here; in Unity buttons 1 and 2 work too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }

		// Keys give -1, 0 or 1; the mouse axes give the pointer's move this frame, a tenth a pixel.
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal": return Pair(KeyCode.RightArrow, KeyCode.D) - Pair(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Pair(KeyCode.UpArrow, KeyCode.W) - Pair(KeyCode.DownArrow, KeyCode.S);
				case "Mouse X": return (Engine.mouse.x - Engine.lastMouse.x) * 0.1f;
				case "Mouse Y": return (Engine.mouse.y - Engine.lastMouse.y) * 0.1f;
			}
			throw new ArgumentException("Input Axis " + axisName + " is not setup.");
		}

		static float Pair(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1 : 0; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { Engine.LoadLevel(Engine.Levels[index]); }
		public static int loadedLevel { get { return Engine.Levels.IndexOf(Engine.loadedLevel); } }
		/// <summary>
		/// This stub only prints the address and opens nothing.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }

		// The game server is reachable when the GAME_SERVER setting names one on this machine.
		public static NetworkReachability internetReachability
		{
			get { return WWW.Server == null ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}
	}

	// Typed keys in memory; a missing key, or one of another type, reads 0, 0f or "".
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, unlike Unity, which saves
		/// them on the device.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		internal static IEnumerable<KeyValuePair<string, object>> All { get { return prefs; } }
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static int width = 800, height = 480;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum AndroidActivityIndicatorStyle { Large }
	public enum TouchScreenKeyboardType { Default, NumberPad = 4 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Debug.Log("[indicator] on"); }
		public static void StopActivityIndicator() { Debug.Log("[indicator] off"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.WriteLine(message); }
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { Debug.Log("[sound] play " + (clip == null ? name : clip.name)); }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("[sound] " + (clip == null ? "(none)" : clip.name)); }
	}

	public class Material
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material shared;
		public Material material { get { return shared ?? (shared = new Material()); } }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			// An unknown name makes a new state here, where Unity's indexer gives null for a clip
			// that the Animation lacks.
			get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; }
		}
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	// Posts the form. The GAME_SERVER setting (such as http://127.0.0.1:8085) takes the place of the
	// scheme and host of the address; without it there is no connection.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });
		readonly Task<string[]> answer;

		internal static string Server
		{
			get { string s = Environment.GetEnvironmentVariable("GAME_SERVER"); return string.IsNullOrEmpty(s) ? null : s.TrimEnd('/'); }
		}

		public WWW(string url, WWWForm form)
		{
			Uri uri = new Uri(url);
			answer = Server == null
				? Task.FromResult(new[] { "", "Could not resolve host: " + uri.Host })
				: Post(Server + uri.PathAndQuery, form);
		}

		static async Task<string[]> Post(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				string body = await response.Content.ReadAsStringAsync();
				return new[] { body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase };
			}
			catch (Exception e)
			{
				return new[] { "", e.Message };
			}
		}

		public bool isDone { get { return answer.IsCompleted; } }
		internal void Wait(float seconds) { answer.Wait(TimeSpan.FromSeconds(seconds)); }
		public string text { get { return isDone ? answer.Result[0] : ""; } }
		public string data { get { return text; } }
		public string error { get { return isDone ? answer.Result[1] : null; } }
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Named by a using directive in bulletCollision; nothing in it is called.
	public interface ISocialPlatform { }
}
