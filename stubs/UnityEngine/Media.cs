// Stand-in for the game engine's audio and animation (UnityEngine): AudioSource, AudioClip,
// AudioListener, Animation, AnimationClip, Animator. Nothing is heard or moved: each keeps what is
// set and what is playing, for the clip's length of simulated time.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip() { name = ""; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.length = frequency > 0 ? (float)lengthSamples / frequency : 0;
			return c;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;
		double startedAt;

		// Playing until Stop, or until the clip's length has passed when it does not loop.
		public bool isPlaying
		{
			get
			{
				if (playing && !loop && (clip == null || Time.timeD - startedAt >= clip.length))
					playing = false;
				return playing;
			}
		}
		public void Play()
		{
			playing = clip != null;
			startedAt = Time.timeD;
		}
		public void Stop() { playing = false; }
		// A one-shot plays over the clip without changing it; nothing is kept.
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public AnimationClip() { name = ""; }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		AnimationClip playing;
		double startedAt;

		// Playing until Stop, or for the clip's length when it neither loops nor ping-pongs.
		public bool isPlaying
		{
			get
			{
				if (playing != null && (wrapMode == WrapMode.Default || wrapMode == WrapMode.Once) && Time.timeD - startedAt >= playing.length)
					playing = null;
				return playing != null;
			}
		}
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation)
		{
			if (clip == null || clip.name != animation)
				return false;
			playing = clip;
			startedAt = Time.timeD;
			return true;
		}
		public void Stop() { playing = null; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
	}
}
