// Stand-in for UnityEngine's media components: audio, animation, particles, lights, camera, renderers, text.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, unlike Unity, where it turns false once a
		/// clip that does not loop has played to its end.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Print("[sound] " + (clip != null ? clip.name : "none") + " at " + position); }
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
		public float speed = 1f, length = 1f, time;
		internal bool playing;
	}

	// Clips are named states of a fixed length; a state is made on first use of its name.
	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(x => x.name == name);
				if (s == null) states.Add(s = new AnimationState { name = name });
				return s;
			}
		}

		public bool isPlaying { get { return states.Exists(s => s.playing); } }
		public bool IsPlaying(string name) { AnimationState s = states.Find(x => x.name == name); return s != null && s.playing; }
		public void Play() { if (states.Count > 0) CrossFade(states[0].name); }
		public void Stop() { foreach (AnimationState s in states) { s.playing = false; s.time = 0f; } }
		/// <summary>
		/// The switch is immediate in this stub, unlike Unity, which blends from the old clip to
		/// the new one over a fade time.
		/// </summary>
		public void CrossFade(string name)
		{
			Stop();
			this[name].playing = true;
		}

		internal override void Step()
		{
			foreach (AnimationState s in states)
			{
				if (!s.playing) continue;
				s.time += Time.deltaTime * s.speed;
				if (s.wrapMode != WrapMode.Loop && s.time >= s.length) { s.playing = false; s.time = 0f; }
			}
		}

		internal override Component Copy()
		{
			Animation a = (Animation)base.Copy();
			a.states = states.ConvertAll(s => new AnimationState { name = s.name, wrapMode = s.wrapMode, speed = s.speed, length = s.length });
			return a;
		}
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public Color startColor = Color.white;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.material = new Material { color = material.color };
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIStyle { }

	public enum TextAnchor { LowerCenter }
}
