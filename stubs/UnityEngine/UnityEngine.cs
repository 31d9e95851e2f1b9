// A plain stand-in for the Unity engine: only what src and Program.cs call.
using System.Collections;
using static System.Reflection.BindingFlags;

namespace UnityEngine
{
	public record struct Vector2 (float x, float y);
	public record struct Vector3 (float x, float y)
	{
		public static Vector3 right => new (1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y);
		public static Vector3 operator * (Vector3 a, float b) => new (a.x * b, a.y * b);
		public static Vector3 operator / (Vector3 a, float b) => a * (1 / b);
	}
	public record struct Color (float r, float g, float b, float a);
	public class Sprite { }
	public class AudioClip { public float length; }
	public class WaitForSeconds (float seconds) { internal float end = Time.time + seconds; }
	public enum KeyCode { A, D, LeftArrow, RightArrow, Escape }

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		internal object Call (string method, params object[] args) => GetType ().GetMethod (method, Instance | Public | NonPublic)?.Invoke (this, args);
		/// <summary>
		/// Removes the object at once, where Unity destroys it at the end of the frame; child
		/// objects stay in the scene here.
		/// </summary>
		public static void Destroy (GameObject g) => GameObject.all.Remove (g);
		public static void DontDestroyOnLoad (GameObject g) => g.keep = true;
		public static GameObject Instantiate (GameObject prefab) => new (prefab.name, [.. prefab.components.Select (c => (Component)c.MemberwiseClone ())]);
	}
	public class Transform : Component { public Vector3 position; public Transform parent; }
	public class SpriteRenderer : Component { public Sprite sprite; public Color color = new (1, 1, 1, 1); public bool enabled = true; }
	/// <summary>
	/// Play and Pause do nothing here; Unity would start and pause the clip.
	/// </summary>
	public class AudioSource : Component { public AudioClip clip; public void Play () { } public void Pause () { } }
	public class Collider2D : Component { }
	public class BoxCollider2D : Collider2D { public Vector2 size = new (1, 1); }
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 position { get => new (transform.position.x, transform.position.y); set => transform.position = new (value.x, value.y); }
		static HashSet<object> contacts = [];

		void FixedUpdate ()
		{
			if (isKinematic) return;
			// Falls at a fixed 8 units a second with no acceleration, unlike Unity's gravity.
			transform.position += new Vector3 (0, -8 * Time.deltaTime);
			var a = GetComponent<BoxCollider2D> ();
			foreach (var b in Time.Live<BoxCollider2D> ())
			{
				var d = transform.position + b.transform.position * -1;
				if (a == b || Math.Abs (d.x) * 2 >= a.size.x + b.size.x || Math.Abs (d.y) * 2 >= a.size.y + b.size.y)
					contacts.Remove ((a, b));
				else if (contacts.Add ((a, b)))
					b.gameObject.SendMessage ("OnTriggerEnter2D", a);
			}
		}
	}

	public class GameObject
	{
		internal static List<GameObject> all = [];
		internal List<Component> components;
		internal bool keep;
		public string name, tag;

		public GameObject (string name, params Component[] parts)
		{
			this.name = name;
			components = [.. parts];
			if (transform == null) components.Add (new Transform ());
			foreach (var c in components) c.gameObject = this;
			all.Add (this);
		}
		public Transform transform => GetComponent<Transform> ();
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponentsInChildren<T> () => [.. all.Where (g => g == this || g.transform.parent == transform).SelectMany (g => g.components.OfType<T> ())];
		public static GameObject Find (string name) => all.Find (g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => [.. all.Where (g => g.tag == tag)];
		public void SendMessage (string method, params object[] args)
		{
			foreach (var c in components) c.Call (method, args);
		}
	}

	public class MonoBehaviour : Component
	{
		internal static List<(MonoBehaviour b, string method, IEnumerator e)> coroutines = [];
		internal bool started;

		public void StartCoroutine (string method)
		{
			var e = (IEnumerator)Call (method);
			if (e.MoveNext ()) coroutines.Add ((this, method, e));
		}
		public void StopCoroutine (string method) => coroutines.RemoveAll (c => c.b == this && c.method == method);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed step: every frame runs one FixedUpdate and one Update and lasts 0.02 s, where
		/// Unity's frame time varies.
		/// </summary>
		public const float deltaTime = .02f;
		internal static float time;

		internal static IEnumerable<T> Live<T> () => GameObject.all.ToArray ().SelectMany (g => g.components.OfType<T> ());
		internal static void Frame ()
		{
			foreach (var b in Live<MonoBehaviour> ().Where (b => !b.started))
			{
				b.started = true;
				b.Call ("Start");
			}
			foreach (var method in new[] { "FixedUpdate", "Update" })
				foreach (var c in Live<Component> ()) c.Call (method);
			time += deltaTime;
			foreach (var c in MonoBehaviour.coroutines.ToArray ())
				if (GameObject.all.Contains (c.b.gameObject) && ((WaitForSeconds)c.e.Current).end <= time && !c.e.MoveNext ())
					MonoBehaviour.coroutines.Remove (c);
		}
	}

	public static class Input
	{
		internal static KeyCode? key;
		internal static float down;
		public static bool GetKey (KeyCode k) => key == k;
		public static bool GetKeyDown (KeyCode k) => key == k && down == Time.time;
	}
	public static class Application { internal static bool quit; public static void Quit () => quit = true; }
	public static class Mathf { public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max); }
	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs = [];
		/// <summary>
		/// Values live only in memory for this run, where Unity saves them between runs.
		/// </summary>
		public static int GetInt (string key) => prefs.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => prefs[key] = value;
	}
}

namespace UnityEngine.UI
{
	public class Image : SpriteRenderer { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static List<(string name, Action make)> scenes;
		static int active;

		public static (string name, Action make) GetActiveScene () => scenes[active];
		public static void LoadScene (string name) => LoadScene (scenes.FindIndex (s => s.name == name));
		public static void LoadScene (int index)
		{
			active = index;
			GameObject.all.RemoveAll (g => !g.keep);
			scenes[index].make ();
		}
	}
}
