// Stand-in for Unity's Instantiate: copies a GameObject's hierarchy and components into the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			World.Build(() =>
			{
				GameObject copy = CopyTree(src, null, map);
				copy.name = src.name + "(Clone)";
				copy.transform.localPosition = position ?? src.transform.position;
				copy.transform.localRotation = rotation ?? src.transform.rotation;
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is MonoBehaviour) CopyFields((MonoBehaviour)pair.Key, (MonoBehaviour)pair.Value, map);
			});
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.Attach(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n;
				if (c is MonoBehaviour) n = go.AddComponent(c.GetType());
				else
				{
					n = c.Copy();
					n.go = go;
					go.components.Add(n);
				}
				map[c] = n;
			}
			foreach (Transform child in src.transform.children.ToArray())
				if (!child.destroyed) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// Public fields are copied, as Unity serializes them; plug-in components keep all their state.
		static void CopyFields(MonoBehaviour from, MonoBehaviour to, Dictionary<Object, Object> map)
		{
			to.enabled = from.enabled;
			// Only public fields of script components are copied here, with private fields marked
			// [SerializeField] left at their defaults, unlike Unity, which copies every serialized
			// field.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || t.Assembly == typeof(Object).Assembly)
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// An instance of a plain class held in a field is shared by the original and its copy
			// here, unlike Unity, which gives the copy its own instance of a serializable class.
			return value;
		}
	}
}
