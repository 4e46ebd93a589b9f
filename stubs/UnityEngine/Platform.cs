// Stand-in for the Unity engine's platform services: PlayerPrefs (kept in memory), Application
// (scene loading, URLs, quitting), Screen, Debug (the console), WWW (a real HTTP GET) and
// Resources (text assets read from the Resources folder beside the build).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static string identifier = "com.example.archery";
		public static string productName = "Archery";
		public static string loadedLevelName = "";

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		// Ends the current scene's objects, but those kept with DontDestroyOnLoad, and has the
		// engine's part build the scene named.
		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel: " + name);
			loadedLevelName = name;
			foreach (GameObject gameObject in Engine.objects.ToArray())
				if (gameObject.transform.parent == null && !gameObject.keepOnLoad)
					gameObject.DestroyNow();
			if (Engine.SceneLoader != null)
				Engine.SceneLoader(name);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	// A real HTTP GET; a coroutine that yields it goes on once the answer is in, the frame
	// waiting for it.
	public sealed class WWW
	{
		readonly Task<string> request;

		public WWW(string url)
		{
			request = Get(url);
		}

		static async Task<string> Get(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				using (HttpResponseMessage response = await client.GetAsync(url))
					return response.IsSuccessStatusCode ? null : ((int)response.StatusCode).ToString();
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		internal void Wait()
		{
			request.Wait();
		}

		public string error
		{
			get { return request.Result; }
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : TextAsset, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string file in Directory.GetFiles(folder, path + ".*"))
				return new T { name = path, text = File.ReadAllText(file) };
			return null;
		}
	}
}
