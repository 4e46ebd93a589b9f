// Stand-in for the Unity engine's UnityEngine.Object: names, copies, destruction and lookup of the
// objects in the running scene, with the engine's null and bool rules for destroyed objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object obj ? this == obj : other == null && !this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(source, null, copies);
			foreach (object clone in copies.Values)
				if (clone is Component component)
					Remap(component, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.WakeUp();
			return (T)copies[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(source.name, source.activeSelf);
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.CopyFrom(source.transform, parent);
			foreach (Component component in source.components)
			{
				if (component is Transform)
					continue;
				Component clone = component.Duplicate();
				copy.Attach(clone);
				copies[component] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray())
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		// References inside the copied hierarchy point at the copies, as in the engine.
		static void Remap(Component component, Dictionary<object, object> copies)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(component);
					if (value is Object && copies.TryGetValue(value, out object copy))
						field.SetValue(component, copy);
					else if (value is Object[] array)
					{
						Array mapped = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] is object item && copies.TryGetValue(item, out object itemCopy))
								mapped.SetValue(itemCopy, i);
						field.SetValue(component, mapped);
					}
				}
			}
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject gameObject in Engine.objects.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (component is T found && found)
							return found;
			return null;
		}
	}
}
