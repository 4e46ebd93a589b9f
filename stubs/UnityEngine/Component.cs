// Stand-in for the Unity engine's Component, Behaviour and Transform. Positions are kept without
// rotation or scale: a child's position is its parent's position plus its local position.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Duplicate()
		{
			return (Component)MemberwiseClone();
		}

		internal override void DestroyNow()
		{
			base.DestroyNow();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal void CopyFrom(Transform source, Transform parent)
		{
			this.parent = parent;
			localPosition = source.localPosition;
			localEulerAngles = source.localEulerAngles;
			localScale = source.localScale;
			rotation = source.rotation;
		}

		internal override void DestroyNow()
		{
			base.DestroyNow();
			if (parentTransform != null)
				parentTransform.children.Remove(this);
		}
	}
}
