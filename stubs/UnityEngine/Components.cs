// Stand-in for the Unity engine's built-in components and assets that the scripts use: sound,
// physics bodies (no physics runs: the engine's part delivers collisions), particles, GUI text,
// the camera, sprites and textures (blank: there is no renderer), and the Inspector attributes.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public void AddForce(float x, float y, float z)
		{
		}

		public void AddRelativeForce(float x, float y, float z)
		{
		}
	}

	public class ParticleSystem : Component
	{
		public int particleCount;

		public void Emit(int count)
		{
			particleCount += count;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Color color = new Color(1, 1, 1);
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Object.FindObjectOfType<Camera>(); }
		}

		// A plain projection without a renderer: ten world units across the view each way.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(0.5f + offset.x / 10f, 0.5f + offset.y / 10f, offset.z);
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
		public readonly int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}
