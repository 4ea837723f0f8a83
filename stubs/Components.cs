// Stand-in for the game engine's components and services that only hold state for a renderer, a mixer
// or a device that isn't here (animation, animator, audio, camera, lines, text, textures, GUI, screen,
// input that the host sets), and for its log, its preferences file and its application calls. The host
// loads a level that a script asks for through Application.onLoadLevel, the host's addition.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AnimationState { public float speed = 1; }

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public AnimationState this[string name]
		{
			get
			{
				// Any name gets a new state here, unlike Unity, which gives null for a clip the
				// component lacks.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
		/// <summary>
		/// Always returns true and plays nothing, unlike Unity, which returns false when there is
		/// no clip of that name.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public struct AnimatorStateInfo
	{
		internal string fullName;
		public int nameHash { get { return Animator.StringToHash(fullName); } }
		public bool IsName(string name) { return name == fullName; }
	}

	/// <summary>Keeps the parameters; with no state machine here, the base layer's state after each
	/// frame is the bool parameter most recently set true while it stays true, else "Idle".</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		string lastTrue;
		string state = "Base Layer.Idle";
		public Vector3 lookAtPosition;
		public float lookAtWeight;

		public void SetBool(string name, bool value) { bools[name] = value; if (value) lastTrue = name; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			float from = GetFloat(name);
			floats[name] = dampTime <= 0 ? value : from + (value - from) * Mathf.Clamp01(deltaTime / dampTime);
		}
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
		public void SetLayerWeight(int layer, float weight) { weights[layer] = weight; }
		public float GetLayerWeight(int layer) { float v; return weights.TryGetValue(layer, out v) ? v : layer == 0 ? 1 : 0; }
		/// <summary>
		/// The layer argument is ignored: every layer reports the base layer's state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { fullName = state }; }
		public void SetLookAtPosition(Vector3 position) { lookAtPosition = position; }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) { lookAtWeight = weight; }
		internal void Evaluate() { state = "Base Layer." + (lastTrue != null && GetBool(lastTrue) ? lastTrue : "Idle"); }

		/// <summary>A stable hash of the name (FNV-1a).</summary>
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name ?? "") h = (h ^ c) * 16777619;
			return (int)h;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, while in Unity it turns false when a clip that doesn't
		/// loop ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get
			{
				// The camera's enabled flag is not checked, unlike Unity, which gives the first
				// enabled camera with this tag.
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o ? o.GetComponent<Camera>() : null;
			}
		}
		/// <summary>A ray from the camera through a screen point (pixels, origin bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * h * aspect, (2 * position.y / Screen.height - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class LineRenderer : Component
	{
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TrailRenderer : Behaviour { }

	public class TextMesh : Component { public string text = ""; }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public static class GUI
	{
		/// <summary>What was drawn in this frame's OnGUI.</summary>
		public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();
		public static void DrawTexture(Rect position, Texture image) { drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static bool showCursor = true;
	}

	/// <summary>Axes and buttons hold what the host set; a button is down or up in the frame its value changed.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> values = new Dictionary<string, float>();
		static readonly Dictionary<string, float> previous = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static void Set(string name, float value) { values[name] = value; }
		/// <summary>
		/// A name never set gives 0 here, unlike Unity, which throws for an axis or button not set
		/// up in its input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return values.TryGetValue(name, out v) ? v : 0; }
		static float Previous(string name) { float v; return previous.TryGetValue(name, out v) ? v : 0; }
		public static bool GetButtonDown(string name) { return GetAxis(name) != 0 && Previous(name) == 0; }
		public static bool GetButtonUp(string name) { return GetAxis(name) == 0 && Previous(name) != 0; }
		internal static void EndFrame()
		{
			previous.Clear();
			foreach (KeyValuePair<string, float> v in values) previous[v.Key] = v.Value;
		}
		internal static void Reset() { values.Clear(); previous.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogException(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>Kept in a text file, one "key&lt;tab&gt;type&lt;tab&gt;value" line each, written on Save: the file
	/// named by the environment variable PLAYERPREFS_PATH, else playerprefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> data;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }
		static Dictionary<string, string[]> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, string[]>();
				if (File.Exists(Path))
					foreach (string line in File.ReadAllLines(Path))
					{
						string[] parts = line.Split(new[] { '\t' }, 3);
						if (parts.Length == 3) data[parts[0]] = new[] { parts[1], Uri.UnescapeDataString(parts[2]) };
					}
				return data;
			}
		}
		internal static void Reload() { data = null; }
		static string Get(string key, string type) { string[] v; return Data.TryGetValue(key, out v) && v[0] == type ? v[1] : null; }
		public static void SetInt(string key, int value) { Data[key] = new[] { "int", value.ToString(CultureInfo.InvariantCulture) }; }
		public static void SetFloat(string key, float value) { Data[key] = new[] { "float", value.ToString("R", CultureInfo.InvariantCulture) }; }
		public static void SetString(string key, string value) { Data[key] = new[] { "string", value ?? "" }; }
		public static int GetInt(string key) { string v = Get(key, "int"); return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { string v = Get(key, "float"); return v == null ? 0 : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Get(key, "string") ?? ""; }
		/// <summary>
		/// Only this call writes the file, while Unity also saves the preferences when the
		/// application quits.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(Path, Data.Select(p => p.Key + "\t" + p.Value[0] + "\t" + Uri.EscapeDataString(p.Value[1])));
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static Action<int> onLoadLevel;
		/// <summary>
		/// Only logs, sets loadedLevel and calls the hook; this stub loads no scene itself.
		/// </summary>
		public static void LoadLevel(int index) { Debug.Log("LoadLevel " + index); loadedLevel = index; if (onLoadLevel != null) onLoadLevel(index); }
		/// <summary>
		/// Only logs, unlike Unity, which opens the URL.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}
