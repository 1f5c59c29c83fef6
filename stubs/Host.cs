// Stand-in of the Unity engine: the host's side. It loads scenes and prefabs from registered builders, steps
// frames (Start, Update, coroutines, OnGUI), presses the back key and clicks objects. Not Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		// Settings, read from the environment.
		public static string saveFolder = Setting("GAME_SAVE_FOLDER", "save");

		public static int providerCode = int.Parse(Setting("BILLING_PROVIDER_CODE", "1"));

		public static string packageName = Setting("BILLING_PACKAGE_NAME", "com.example.game");

		public static bool quit;

		// The labels of the GUI buttons drawn in the last frame.
		public static List<string> guiLabels = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();

		internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		internal static string nextScene;

		internal static string guiClick;

		internal static bool backKey;

		private static List<Coroutine> routines = new List<Coroutine>();

		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		private static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		private static GameObject clicked;

		private static string Setting(string name, string fallback)
		{
			return Environment.GetEnvironmentVariable(name) ?? fallback;
		}

		public static void AddScene(string name, Action build)
		{
			Host.scenes[name] = build;
		}

		public static void AddPrefab(string path, Func<GameObject> build)
		{
			Host.prefabs[path] = build;
		}

		// The active objects, in the order they were made.
		public static List<GameObject> Objects
		{
			get { return Host.objects.FindAll(o => o.activeInHierarchy); }
		}

		// Destroys what was not kept, then builds the scene; a scene with no builder loads empty.
		public static void LoadScene(string name)
		{
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (go.transform.parent == null && !go.kept)
				{
					Host.Destroy(go);
				}
			}
			Application.loadedLevelName = name;
			Action build;
			if (Host.scenes.TryGetValue(name, out build))
			{
				build();
			}
		}

		// Forgets every object and all that was pressed, as when the program ends.
		public static void Reset()
		{
			Host.objects.Clear();
			Host.routines.Clear();
			Host.nextScene = Host.guiClick = null;
			Host.clicked = null;
			Host.quit = Host.backKey = false;
			Time.time = 0f;
			Time.timeScale = 1f;
			Debug.messages.Clear();
			AndroidJavaObject.paid = false;
		}

		public static void Back()
		{
			Host.backKey = true;
		}

		// A button takes clicks while it and every canvas group above it are interactable.
		public static bool Clickable(GameObject go)
		{
			Button button = go.GetComponent<Button>();
			if (!button || !button.interactable || !go.activeInHierarchy)
			{
				return false;
			}
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				CanvasGroup group = t.GetComponent<CanvasGroup>();
				if (group && !group.interactable)
				{
					return false;
				}
			}
			return true;
		}

		// Clicks the named object in the next frame; a name no object has clicks the GUI button with that label.
		public static void Click(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null)
			{
				Host.guiClick = name;
			}
			else if (Host.Clickable(go))
			{
				Host.clicked = go;
			}
		}

		public static void Step(float seconds = 1f / 60f)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			EventSystem.current.currentSelectedGameObject = Host.clicked;
			if (Host.clicked != null)
			{
				try
				{
					Host.clicked.GetComponent<Button>().onClick.Invoke();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			foreach (MonoBehaviour b in Host.Behaviours())
			{
				if (Host.Running(b) && !b.started)
				{
					b.started = true;
					Host.Send(b, "Start", null);
				}
			}
			Host.SendAll("Update");
			foreach (Coroutine routine in Host.routines.ToArray())
			{
				WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
				{
					Host.routines.Remove(routine);
				}
				else if ((wait == null || Time.time >= wait.until) && !Host.Next(routine))
				{
					Host.routines.Remove(routine);
				}
			}
			Host.guiLabels.Clear();
			Host.SendAll("OnGUI");
			Host.clicked = null;
			Host.guiClick = null;
			Host.backKey = false;
			EventSystem.current.currentSelectedGameObject = null;
			if (Host.nextScene != null)
			{
				string scene = Host.nextScene;
				Host.nextScene = null;
				Host.LoadScene(scene);
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Host.objects.ToArray())
			{
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour)
					{
						list.Add((MonoBehaviour)component);
					}
				}
			}
			return list;
		}

		private static bool Running(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static void SendAll(string message)
		{
			foreach (MonoBehaviour b in Host.Behaviours())
			{
				if (Host.Running(b) && b.started)
				{
					Host.Send(b, message, null);
				}
			}
		}

		// Runs the routine at once up to its first yield; later frames resume it.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			if (Host.Next(coroutine))
			{
				Host.routines.Add(coroutine);
			}
			return coroutine;
		}

		private static bool Next(Coroutine coroutine)
		{
			try
			{
				return coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return false;
			}
		}

		// Calls the named method, private or inherited, as the engine does; an exception is logged.
		internal static void Send(Component target, string method, object value)
		{
			Tuple<Type, string> key = Tuple.Create(target.GetType(), method);
			MethodInfo found;
			if (!Host.methods.TryGetValue(key, out found))
			{
				for (Type t = key.Item1; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == method && m.GetParameters().Length <= 1)
						{
							found = m;
							break;
						}
					}
				}
				Host.methods[key] = found;
			}
			if (found == null)
			{
				return;
			}
			try
			{
				object[] args = found.GetParameters().Length == 0 ? null : new object[] { value };
				found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		internal static void Destroy(Object obj)
		{
			if (obj == null || obj.destroyed)
			{
				return;
			}
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component component = (Component)obj;
				component.gameObject.components.Remove(component);
				Host.Send(component, "OnDestroy", null);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Host.Destroy(child.gameObject);
			}
			go.transform.SetParent(null);
			Host.objects.Remove(go);
			foreach (Component component in go.components)
			{
				component.destroyed = true;
				Host.Send(component, "OnDestroy", null);
			}
		}

		// A prefab asset: an object outside the scene that Instantiate builds anew.
		internal static Object Asset(string path, Type type)
		{
			Func<GameObject> build;
			if (Host.prefabs.TryGetValue(path, out build))
			{
				GameObject asset = new GameObject(Path.GetFileName(path));
				Host.objects.Remove(asset);
				asset.prefab = build;
				return asset;
			}
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length > 0)
			{
				return new TextAsset { name = path, text = File.ReadAllText(files[0]) };
			}
			return type == typeof(AudioClip) ? new AudioClip { name = path } : null;
		}
	}
}
