// Stand-in for Unity's built-in components the game uses: Camera, Collider, ParticleSystem, Animator
// and audio. No renderer, physics or sound device is rebuilt: a camera maps points plainly around its
// position, and a playing sound prints the clip's name.
using System;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
		public Vector3 WorldToViewportPoint(Vector3 position) { return position - transform.position; }
		public Vector3 ViewportToWorldPoint(Vector3 position) { return transform.position + position; }
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// Alive for its duration after its object is enabled.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		private float startTime;

		void OnEnable() { startTime = Time.time; }

		public bool IsAlive(bool withChildren) { return Time.time - startTime < duration; }
	}

	public class Animator : Component
	{
		public string state;

		public void Play(string stateName) { state = stateName; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1;

		public void Play()
		{
			if (!mute)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
