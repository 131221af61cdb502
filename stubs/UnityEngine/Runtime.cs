// Part of the engine stand-in: the scene's objects and the life cycle (Awake, OnEnable, Start, FixedUpdate, Update,
// coroutines, OnGUI, OnDisable, OnDestroy) as Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Runtime
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Component> pending = new List<Component>();
		static readonly Dictionary<Object, double> destroyAt = new Dictionary<Object, double>();
		internal static int hold;

		internal static void Clear()
		{
			objects.Clear();
			behaviours.Clear();
			pending.Clear();
			destroyAt.Clear();
			hold = 0;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> Objects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.isPrefab) yield return go;
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && !b.gameObject.isPrefab && b.gameObject.activeInHierarchy;
		}

		internal static void Created(Component c)
		{
			if (c is MonoBehaviour b) behaviours.Add(b);
			pending.Add(c);
			if (hold == 0) Release();
		}

		/// <summary>Awake, then OnEnable, for what was created while the life cycle was held back.</summary>
		internal static void Release()
		{
			Component[] list = pending.ToArray();
			pending.Clear();
			foreach (Component c in list)
				if (c is MonoBehaviour b && !b.destroyed && !b.gameObject.isPrefab && b.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		static object Call(MonoBehaviour b, string method)
		{
			return Messages.Has(b, method) ? Messages.Invoke(b, method, null) : null;
		}

		/// <summary>Runs a change of activity, then wakes or puts to sleep what it turned on or off.</summary>
		internal static void ChangeActivity(GameObject go, Action change)
		{
			List<GameObject> below = go.Descendants();
			bool[] was = below.ConvertAll(x => x.activeInHierarchy).ToArray();
			change();
			if (hold > 0 || go.isPrefab) return;
			for (int i = 0; i < below.Count; i++)
			{
				bool now = below[i].activeInHierarchy;
				if (now == was[i]) continue;
				foreach (Component c in below[i].components.ToArray())
				{
					if (!(c is MonoBehaviour b) || b.destroyed) continue;
					if (now) Wake(b);
					else if (b.awoken)
					{
						b.StopAllCoroutines();
						if (b.enabled) Call(b, "OnDisable");
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour c)
		{
			if (hold > 0 || !(c is MonoBehaviour b) || !b.awoken || !b.gameObject.activeInHierarchy || b.gameObject.isPrefab) return;
			Call(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void ScheduleDestroy(Object obj, double at)
		{
			if (!destroyAt.TryGetValue(obj, out double old) || at < old) destroyAt[obj] = at;
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> below = go.Descendants();
				for (int i = below.Count - 1; i >= 0; i--)
				{
					foreach (Component c in below[i].components.ToArray()) DestroyNow(c);
					below[i].destroyed = true;
					objects.Remove(below[i]);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			Component comp = (Component)obj;
			if (comp is MonoBehaviour b)
			{
				if (Live(b))
				{
					b.StopAllCoroutines();
					Call(b, "OnDisable");
				}
				if (b.awoken) Call(b, "OnDestroy");
				b.StopAllCoroutines();
				behaviours.Remove(b);
			}
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		/// <summary>One frame: Start, FixedUpdate and physics, Update, coroutines, OnGUI (layout, then repaint), then due destructions.</summary>
		internal static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour b in all)
				if (Live(b) && !b.started)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
				}
			// Runs once a frame here; Unity runs FixedUpdate zero or more times a frame on its own
			// timestep.
			Each(all, "FixedUpdate");
			Physics.Step();
			// No LateUpdate follows; Unity calls it after Update.
			Each(all, "Update");
			foreach (MonoBehaviour b in all)
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					foreach (Coroutine c in b.coroutines.ToArray()) c.Resume();
			// Only Layout and Repaint are sent; Unity also sends OnGUI for input events such as
			// mouse and key events.
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
			{
				Event.current.type = type;
				Each(all, "OnGUI");
			}
			foreach (KeyValuePair<Object, double> d in new List<KeyValuePair<Object, double>>(destroyAt))
				if (d.Value <= Time.now + 1e-6)
				{
					destroyAt.Remove(d.Key);
					DestroyNow(d.Key);
				}
			Input.EndFrame();
		}

		static void Each(MonoBehaviour[] all, string method)
		{
			foreach (MonoBehaviour b in all)
				if (b.started && Live(b) && Messages.Has(b, method)) Messages.Invoke(b, method, null);
		}
	}
}
