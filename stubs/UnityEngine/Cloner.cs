// Part of the engine stand-in: Instantiate clones a whole hierarchy and points references inside it at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject root = original is Component oc ? oc.gameObject : original as GameObject;
			// Throws for any other Object, which Unity's Instantiate also clones, such as a
			// material.
			if (root == null) throw new ArgumentException("Instantiate takes a GameObject or a Component");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Runtime.hold++;
			try
			{
				foreach (GameObject go in root.Descendants())
				{
					GameObject copy = new GameObject(go == root ? go.name + "(Clone)" : go.name) { tag = go.tag, layer = go.layer, activeSelf = go.activeSelf };
					map[go] = copy;
					map[go.transform] = copy.transform;
					if (go != root) copy.transform.parentTransform = (Transform)map[go.transform.parent];
					if (go != root) copy.transform.parentTransform.children.Add(copy.transform);
					foreach (Component c in go.components)
						if (!(c is Transform)) { Component cc = copy.AddComponent(c.GetType()); map[c] = cc; }
				}
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
				Transform t = ((GameObject)map[root]).transform;
				t.localPosition = position ?? root.transform.position;
				t.localRotation = rotation ?? root.transform.rotation;
			}
			finally { Runtime.hold--; }
			if (Runtime.hold == 0) Runtime.Release();
			return map[original];
		}

		static bool Engine(Type t) { return t.Assembly == typeof(Object).Assembly; }

		/// <summary>The fields Unity would save: public or [SerializeField] ones of scripts, and the engine's own state.</summary>
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || !Saved(f.FieldType)) continue;
					if (!Engine(t) && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, CloneValue(f.GetValue(from), map));
				}
		}

		static bool Saved(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Saved(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Saved(t.GetGenericArguments()[0]);
			return Own(t) && (t.IsValueType || t.IsSerializable) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static bool Own(Type t) { return !t.Assembly.FullName.StartsWith("System") && t.Assembly != typeof(object).Assembly; }

		static object CloneValue(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				// A null array, list or serializable-class value stays null in the clone; Unity's
				// serializer gives an empty array or list, or a default instance, instead.
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object c) ? c : o;
				case Array a:
					Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) copy.SetValue(CloneValue(a.GetValue(i), map), i);
					return copy;
				case IList list:
					IList listCopy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list) listCopy.Add(CloneValue(item, map));
					return listCopy;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType) return value;
			object instance = RuntimeHelpers.GetUninitializedObject(type);
			CopyFields(value, instance, map);
			return instance;
		}
	}
}
