// Part of the engine stand-in, for the host program only (it plays the engine's part): builds a scene with the
// life cycle held back, runs frames of 1/30 s, feeds the mouse and keys for the next frame, and resets everything.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Objects made from now on wait, unwired, for EndScene.</summary>
		public static void BeginScene() { Runtime.hold++; }

		/// <summary>Every Awake (and OnEnable) of the scene, in creation order.</summary>
		public static void EndScene()
		{
			if (--Runtime.hold == 0) Runtime.Release();
		}

		/// <summary>Marks an object as an asset to clone from: it never runs and is not in the scene.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.Descendants()) g.isPrefab = true;
			return go;
		}

		public static void Frame() { Runtime.Frame(); }

		public static void Wait(float seconds)
		{
			double until = Time.now + seconds - 1e-6;
			do Runtime.Frame(); while (Time.now < until && !Application.quitRequested);
		}

		public static void Press(Vector2 screenPoint) { Input.Press(screenPoint); }
		public static void Move(Vector2 screenPoint) { Input.Move(screenPoint); }
		public static void Release(Vector2 screenPoint) { Input.Release(screenPoint); }
		public static void Key(KeyCode key) { Input.Key(key); }

		public static bool QuitRequested { get { return Application.quitRequested; } }

		/// <summary>Live scene objects in creation order.</summary>
		public static IEnumerable<GameObject> Objects() { return Runtime.Objects(); }

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>An empty world: no objects, time 0, prefs from this file (or none), this seed, and the static
		/// state of every script assembly (its static events too) as it was at load.</summary>
		public static void Reset(int seed = 0, string prefsFile = null)
		{
			Runtime.Clear();
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			PlayerPrefs.Open(prefsFile);
			Random.Seed(seed);
			SetScreen(1280, 720);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			Application.quitRequested = false;
			GUI.skin = null;
			string engine = typeof(Object).Assembly.GetName().Name;
			List<Assembly> scripts = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
			// The assemblies these use are loaded now, so their statics are read before any of their code runs.
			for (int i = 0; i < scripts.Count; i++)
				if (Array.Exists(scripts[i].GetReferencedAssemblies(), r => r.Name == engine))
				{
					foreach (AssemblyName r in scripts[i].GetReferencedAssemblies())
						if (!scripts.Exists(a => a.GetName().Name == r.Name)) scripts.Add(Assembly.Load(r));
					foreach (Type t in scripts[i].GetTypes())
						ResetStatics(t);
				}
		}

		// The value each static field had at load: .NET runs a type's initializer once only, so it is read the first time.
		static readonly Dictionary<FieldInfo, object> atLoad = new Dictionary<FieldInfo, object>();

		static void ResetStatics(Type t)
		{
			if (t.IsGenericTypeDefinition || t.IsDefined(typeof(CompilerGeneratedAttribute))) return;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
				{
					if (!atLoad.TryGetValue(f, out object v)) atLoad[f] = v = f.GetValue(null);
					// An empty collection made at load is made anew, so nothing carries over.
					if (v is System.Collections.ICollection c && c.Count == 0 && !(v is Array)) v = Activator.CreateInstance(v.GetType());
					f.SetValue(null, v);
				}
		}
	}
}
