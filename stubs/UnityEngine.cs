// Plain stand-in for Unity, not rebuilt: only what src/ and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;
	public static List<GameObject> scene = new();
	public static Object Instantiate(Object o)
	{
		var g = (GameObject)o;
		var c = new GameObject(g.name) { layer = g.layer };
		c.comps.AddRange(g.comps.Skip(1).Select(x => x.CopyTo(c)));
		return c;
	}
	/// <summary>
	/// Removes the object at once, whereas Unity destroys it after the current frame's updates.
	/// </summary>
	public static void Destroy(Object o) => scene.Remove((GameObject)o);
	public static void DontDestroyOnLoad(Object o) => ((GameObject)o).bKeep = true;
}

public class GameObject : Object
{
	public List<Component> comps = new();
	public int layer;
	public bool bKeep;
	public Transform transform => (Transform)comps[0];
	public GameObject gameObject => this;
	// a prefab is made outside the scene
	public GameObject(string n, bool bScene = true) { name = n; AddComponent<Transform>(); if (bScene) scene.Add(this); }
	public static GameObject Find(string n) => scene.Find(g => g.name == n);
	public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; comps.Add(c); return c; }
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public AudioSource audio => gameObject.GetComponent<AudioSource>();
	public Collider2D collider2D => gameObject.GetComponent<Collider2D>();
	// a field naming a child point gets the copy's own
	internal Component CopyTo(GameObject c)
	{
		var y = (Component)MemberwiseClone();
		y.gameObject = c;
		foreach (var f in GetType().GetFields())
			if (f.GetValue(y) is Transform t && t.parent == transform) f.SetValue(y, new Transform { parent = c.transform, localPosition = t.localPosition });
		return y;
	}
}

public class MonoBehaviour : Component { internal int iCalled; }

public class Transform : Component
{
	public Transform parent;
	public Vector3 localPosition;
	/// <summary>
	/// Setting position only sets localPosition and ignores the parent, whereas Unity converts the
	/// world position to a local one.
	/// </summary>
	public Vector3 position { get => (parent?.position ?? default) + localPosition; set => localPosition = value; }
	public void Translate(Vector3 v) => localPosition += v;
}

public record struct Vector2(float x, float y) { public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0); }

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 right => new(1, 0, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a) => a * -1;
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public record struct Rect(float x, float y, float width, float height);
/// <summary>
/// deltaTime stays fixed at 0.02, whereas Unity measures it each frame.
/// </summary>
public static class Time { public static float time, deltaTime = 0.02f; }
public static class Screen { public static int width = 1280, height = 720; }
public static class Debug { public static void Log(object o) => Console.WriteLine(o); }
public class Sprite : Object { }
public class AudioClip : Object { }
public class GUISkin : Object { }
public class SpriteRenderer : Component { public Sprite sprite; public string sortingLayerName; }
public class Collider2D : Component { public bool isTrigger; }
/// <summary>
/// Finds the camera by object name, unlike Unity, which looks for the MainCamera tag.
/// </summary>
public class Camera : Component { public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>(); }
public class AudioSource : Component { public void PlayOneShot(AudioClip c) => Debug.Log("sound: " + c.name); }

public static class Random { public static float Range(float a, float b) => a + (float)System.Random.Shared.NextDouble() * (b - a); }

// records the styles drawn; Button is true once for a click
public static class GUI
{
	public static GUISkin skin;
	public static List<string> drawn = new();
	public static string click;
	public static void Label(Rect r, string t, string style) => drawn.Add(style);
	public static bool Button(Rect r, string t, string style) { drawn.Add(style); return click == style && (click = null) == null; }
}

public static class Application
{
	public static int loadedLevel;
	public static Action[] levels;
	public static void CaptureScreenshot(string f) => Debug.Log("screenshot: " + f);
	public static void LoadLevel(int i) { Object.scene.RemoveAll(g => !g.bKeep); levels[loadedLevel = i](); }
	// Awake and Start once, then Update and OnGUI
	public static void Frame()
	{
		Time.time += Time.deltaTime;
		GUI.drawn.Clear();
		for (int i = 0; i < 4; i++)
			foreach (var b in Object.scene.SelectMany(g => g.comps).OfType<MonoBehaviour>().ToList())
				if (Object.scene.Contains(b.gameObject) && b.iCalled == Math.Min(i, 2))
				{
					if (i < 2) b.iCalled++;
					// Only non-public Awake, Start, Update and OnGUI methods are found here,
					// whereas Unity also calls public ones.
					b.GetType().GetMethod(new[] { "Awake", "Start", "Update", "OnGUI" }[i], BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
				}
	}
}

public static class PlayerPrefs
{
	static Dictionary<string, int> d = new();
	public static int GetInt(string k) => d.GetValueOrDefault(k);
	public static void SetInt(string k, int v) => d[k] = v;
}

public static class LayerMask { public static int NameToLayer(string n) => Array.IndexOf(new[] { "Default", "Player" }, n); }

// colliders are circles of radius 0.5
public static class Physics2D
{
	public static bool Linecast(Vector3 a, Vector3 b, int mask) => Object.scene.Any(g => (mask >> g.layer & 1) == 1 && g.GetComponent<Collider2D>() is {} && Crosses(a, b + -a, g.transform.position));
	static bool Crosses(Vector3 a, Vector3 d, Vector3 c)
	{
		float t = Math.Clamp(((c.x - a.x) * d.x + (c.y - a.y) * d.y) / (d.x * d.x + d.y * d.y), 0, 1), x = a.x + d.x * t - c.x, y = a.y + d.y * t - c.y;
		return x * x + y * y <= 0.25f;
	}
}

// the sign-in and leaderboard service
public static class Social
{
	public static object Active = new();
	public static LocalUser localUser = new();
	public static void ReportScore(long s, string board, Action<bool> cb) { Debug.Log($"score {s} reported to {board}"); cb(true); }
}

/// <summary>
/// Sign-in always succeeds here, unlike the real service, which can fail.
/// </summary>
public class LocalUser { public bool authenticated; public void Authenticate(Action<bool> cb) { Debug.Log("signing in"); cb(authenticated = true); } }
