// The engine's own side of the Unity stand-in, which no script calls: whatever plays the engine's
// part (the example, a test) runs frames with it, touches the screen, presses a key, delivers
// collisions, sends the game to the background and back, and clears everything between runs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameTime = 0.02f;
		// Builds the scene that Application.LoadLevel names, as loading it would: scenes are not
		// written, so whatever plays the engine's part sets this.
		public static System.Action<string> SceneLoader;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
		internal static int frameCount;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
			public int frame;
			public WWW www;

			internal void Step()
			{
				if (method != null)
				{
					invokes.Remove(this);
					owner.Call(method);
					return;
				}
				if (www != null)
					www.Wait();
				if (!routine.MoveNext())
				{
					invokes.Remove(this);
					return;
				}
				frame = frameCount;
				www = routine.Current as WWW;
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				due = Time.time + (wait == null ? 0f : wait.seconds);
			}
		}

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.ToArray(); }
		}

		public static void Run(float seconds)
		{
			for (int i = Mathf.CeilToInt(seconds / FrameTime - 0.001f); i > 0; i--)
				Frame();
		}

		static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components.ToArray())
						if (component is MonoBehaviour behaviour && behaviour.enabled && behaviour.awake)
							running.Add(behaviour);
			foreach (MonoBehaviour behaviour in running)
				if (!behaviour.started && behaviour)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (MonoBehaviour behaviour in running)
				if (behaviour && behaviour.enabled)
					behaviour.Call("Update");
			foreach (Invocation invocation in invokes.ToArray())
			{
				if (!invocation.owner)
					invokes.Remove(invocation);
				else if (invocation.frame < frameCount && invocation.due <= Time.time + 0.0001f && invokes.Contains(invocation))
					invocation.Step();
			}
			foreach (KeyValuePair<float, Object> entry in destroyQueue.ToArray())
				if (entry.Key <= Time.time + 0.0001f)
				{
					destroyQueue.Remove(entry);
					if (entry.Value)
						entry.Value.DestroyNow();
				}
			Input.down = Input.up = false;
			Input.key = KeyCode.None;
		}

		public static void Touch(Vector3 screenPoint)
		{
			Input.down = !Input.held;
			Input.held = true;
			Input.mousePosition = screenPoint;
		}

		public static void Release()
		{
			Input.held = false;
			Input.up = true;
		}

		public static void PressKey(KeyCode key)
		{
			Input.key = key;
		}

		public static void Collide(GameObject a, GameObject b)
		{
			Send(a, "OnCollisionEnter", new Collision(b));
			Send(b, "OnCollisionEnter", new Collision(a));
		}

		public static void Pause(bool paused)
		{
			foreach (GameObject gameObject in objects.ToArray())
				Send(gameObject, "OnApplicationPause", paused);
		}

		static void Send(GameObject gameObject, string message, object value)
		{
			if (gameObject.activeInHierarchy)
				gameObject.SendMessage(message, value);
		}

		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
				gameObject.DestroyNow();
			Application.loadedLevelName = "";
			invokes.Clear();
			destroyQueue.Clear();
			PlayerPrefs.prefs.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.held = Input.down = Input.up = false;
			Input.key = KeyCode.None;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool held, down, up;
		internal static KeyCode key;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button)
		{
			return down;
		}

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return up;
		}

		public static bool GetKeyDown(KeyCode keyCode)
		{
			return key == keyCode;
		}
	}

	public sealed class Collision
	{
		public readonly GameObject gameObject;

		internal Collision(GameObject other)
		{
			gameObject = other;
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}
}
