// Stand-in for the Unity engine (UnityEngine): vectors, input, application, logging, player prefs,
// audio and WWW. There is no screen, speaker or browser: what they would do is said on standard output.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public override string ToString () { return $"({x}, {y})"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString () { return $"({x}, {y}, {z})"; }
	}

	/// <summary>Kept as the Euler angles it was made from.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3 (x, y, z) }; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>The keys that the host pressed for the frame it runs next.</summary>
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) { return pressed.Contains (key); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static bool quit;

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return ints.TryGetValue (key, out var v) ? v : 0; }

		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	/// <summary>Says on standard output what a speaker would give.</summary>
	public class AudioSource : Behaviour
	{
		bool muted;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public bool mute {
			get { return muted; }
			set {
				if (isPlaying && value != muted)
					Console.WriteLine (value ? name + " is silent" : name + " plays " + clip.name);
				muted = value;
			}
		}

		public void Play ()
		{
			isPlaying = true;
			if (!muted)
				Console.WriteLine (name + " plays " + clip.name);
		}

		public void PlayOneShot (AudioClip shot)
		{
			if (!muted)
				Console.WriteLine (name + " plays " + shot.name);
		}

		public void Stop ()
		{
			if (isPlaying)
				Console.WriteLine (name + " stops");
			isPlaying = false;
		}
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string> ();

		public void AddField (string fieldName, string value) { fields[fieldName] = value; }
	}

	/// <summary>A GET, or a POST of a form, through HttpClient (which follows http_proxy).</summary>
	public class WWW
	{
		readonly string url;
		readonly Task<(string text, string error)> download;

		public WWW (string url) : this (url, null) { }

		public WWW (string url, WWWForm form)
		{
			this.url = url;
			download = Fetch (url, form);
		}

		static async Task<(string, string)> Fetch (string url, WWWForm form)
		{
			try {
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
				using var response = form == null ? await client.GetAsync (url) : await client.PostAsync (url, new FormUrlEncodedContent (form.fields));
				var body = await response.Content.ReadAsStringAsync ();
				if (!response.IsSuccessStatusCode)
					return ("", (int)response.StatusCode + " " + response.ReasonPhrase);
				return (body, null);
			} catch (Exception e) {
				return ("", e.Message);
			}
		}

		internal void Wait () { download.Wait (); }

		public string text { get { return download.Result.text; } }

		public string error { get { return download.Result.error; } }

		/// <summary>The image that came back, named by its URL; null when nothing came.</summary>
		public Texture texture { get { return error == null ? new Texture { name = url } : null; } }
	}
}

namespace UnityEngine.UI
{
}
