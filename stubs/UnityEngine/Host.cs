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
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				if (Array.Exists(a.GetReferencedAssemblies(), r => r.Name == engine))
					foreach (Type t in a.GetTypes())
						ResetStatics(t);
		}

		static void ResetStatics(Type t)
		{
			if (t.IsGenericTypeDefinition || t.IsDefined(typeof(CompilerGeneratedAttribute))) return;
			bool any = false;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
				{
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
					any = true;
				}
			if (any && t.TypeInitializer != null)
			{
				// Reflection's Invoke only makes sure the initializer ran once; a direct call runs it again.
				System.Reflection.Emit.DynamicMethod run = new System.Reflection.Emit.DynamicMethod("", null, null, t, true);
				System.Reflection.Emit.ILGenerator il = run.GetILGenerator();
				il.Emit(System.Reflection.Emit.OpCodes.Call, t.TypeInitializer);
				il.Emit(System.Reflection.Emit.OpCodes.Ret);
				run.Invoke(null, null);
			}
		}
	}
}
