// Stand-in for the Unity engine's cameras, sound, animation and materials: only what the game's
// scripts call. Nothing is drawn or heard; sounds and animations are only recorded. Not the engine
// itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;

		// The stand-in has no tags: the camera of the object named "Main Camera".
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.Find("Main Camera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		// A perspective camera with a 60 degree vertical field of view.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(Math.PI / 6);
			float x = (position.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2f - 1f) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float minDistance = 1f;
		public float dopplerLevel = 1f;
		// The clips played, in order.
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public enum WrapMode { Default = 0, Loop = 2 }

	public class Animation : Behaviour
	{
		string playing;
		public WrapMode wrapMode;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
