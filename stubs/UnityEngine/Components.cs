// Part of the plain engine stand-in (see Object.cs): sound, physics bodies, text, camera, animation
// and buttons. Nothing is drawn or simulated: what a player would see or hear is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float panStereo;
		public bool isPlaying;

		/// <summary>
		/// Prints a line and sets isPlaying, which then stays true; unlike Unity, no sound is
		/// played and a clip that does not loop never finishes.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[audio] " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : "") + " on " + gameObject.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Console.WriteLine("[audio] " + clip.name + " at " + position + " volume " + volume);
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class MeshRenderer : Component { }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	// No simulation: forces only change the velocity, for a body of mass 1 over one step.
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity = velocity + (mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.deltaTime : force);
		}

		public void AddExplosionForce(float force, Vector3 position, float radius)
		{
			Vector3 away = transform.position - position;
			float falloff = 1 - Mathf.Clamp01(away.magnitude / radius);
			AddForce(away.normalized * force * falloff);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.scene)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
		public Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves[relativePath + "/" + type.Name + "." + propertyName] = curve;
		}
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			clips[newName] = clip;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationClip clip;
			return clips.TryGetValue(name, out clip) ? clip : null;
		}

		public bool Play(string name)
		{
			if (GetClip(name) == null) return false;
			playing = name;
			Console.WriteLine("[anim] " + gameObject.name + " plays " + name);
			return true;
		}

		/// <summary>
		/// Stays true from Play until another clip is played, unlike Unity, where it turns false
		/// once the clip ends.
		/// </summary>
		public bool IsPlaying(string name) { return playing == name; }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		Dictionary<string, float> values = new Dictionary<string, float>();

		/// <summary>
		/// Stores any name and returns true, unlike Unity, which returns false for a parameter the
		/// mixer does not expose.
		/// </summary>
		public bool SetFloat(string name, float value) { values[name] = value; return true; }
		public bool ClearFloat(string name) { return values.Remove(name); }
		public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void RemoveAllListeners() { listeners.Clear(); }
			public void Invoke() { foreach (Action call in listeners.ToArray()) call(); }
		}
	}
}
