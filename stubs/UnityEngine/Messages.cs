// Part of the engine stand-in: finds script methods by name (private and inherited too) for messages and the life cycle.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>Methods of this name with 0 or 1 parameter, from the script's own type up to MonoBehaviour.</summary>
		static MethodInfo[] Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Flags))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			return cache[(type, name)] = list.ToArray();
		}

		internal static bool Has(Component c, string name) { return Find(c.GetType(), name).Length > 0; }

		/// <summary>Sends to every script on an active object; true when one had the method.</summary>
		internal static bool Send(GameObject go, string name, object value)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && Find(c.GetType(), name).Length > 0)
				{
					received = true;
					Invoke(c, name, value);
				}
			return received;
		}

		/// <summary>Calls the method; an exception is printed and ends this call only.</summary>
		internal static object Invoke(Component c, string name, object value)
		{
			MethodInfo[] methods = Find(c.GetType(), name);
			MethodInfo chosen = null;
			if (value != null)
				chosen = Array.Find(methods, m => m.GetParameters().Length == 1 && Accepts(m.GetParameters()[0].ParameterType, value));
			if (chosen == null) chosen = Array.Find(methods, m => m.GetParameters().Length == 0);
			if (chosen == null && methods.Length > 0) chosen = methods[0];
			if (chosen == null) return null;
			object[] args = null;
			if (chosen.GetParameters().Length == 1)
			{
				Type p = chosen.GetParameters()[0].ParameterType;
				args = new object[] { value == null ? (p.IsValueType ? Activator.CreateInstance(p) : null) : Convert(value, p) };
			}
			try { return chosen.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		static bool Accepts(Type p, object value)
		{
			return p.IsInstanceOfType(value) || (p.IsPrimitive && value is IConvertible && value.GetType().IsPrimitive);
		}

		static object Convert(object value, Type p)
		{
			return p.IsInstanceOfType(value) || !p.IsPrimitive ? value : System.Convert.ChangeType(value, p);
		}
	}
}
