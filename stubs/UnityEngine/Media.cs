// Stand-in for the game engine's audio and animation (UnityEngine): AudioSource, AudioClip,
// AudioListener, Animation, AnimationClip, Animator. Nothing is heard or moved: each keeps what is set,
// an AudioSource what is playing, for the clip's length of simulated time.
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
		public bool loop;
		bool playing;
		double startedAt;

		// Playing until the clip's length has passed, or for good when it loops.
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
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public AnimationClip() { name = ""; }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation) { return clip != null && clip.name == animation; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, float> parameters = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { parameters[name] = value; }
	}
}
