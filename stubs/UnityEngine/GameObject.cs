// Stand-in for the Unity engine's GameObject: a named object in the scene with a transform, its
// components and an active state. Components wake (Awake) once their object is active in the scene.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool active;

		public GameObject(string name = "GameObject") : this(name, true)
		{
		}

		internal GameObject(string name, bool active)
		{
			this.name = name;
			this.active = active;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			WakeUp();
		}

		internal void WakeUp()
		{
			if (!activeInHierarchy)
				return;
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour)
					behaviour.Wake();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.WakeUp();
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (activeInHierarchy && component is MonoBehaviour behaviour)
				behaviour.Wake();
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
				if (component is T found && component)
					return found;
			return null;
		}

		// Only objects active in the scene are searched, as in the engine.
		public T GetComponentInChildren<T>() where T : class
		{
			T found = activeInHierarchy ? GetComponent<T>() : null;
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour)
					behaviour.Call(methodName, value);
		}

		internal override void DestroyNow()
		{
			base.DestroyNow();
			Engine.objects.Remove(this);
			foreach (Component component in components.ToArray())
				component.DestroyNow();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
		}
	}
}
