// Stand-in for the game engine's audio and animation (UnityEngine): AudioSource, AudioClip,
// AudioListener, Animation, AnimationClip, AnimationState, Animator. Nothing is heard or moved:
// each keeps what is set and what is playing, for the clip's length of simulated time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get; private set; }
		public int frequency { get; private set; }
		public int channels { get; private set; }
		public AudioClip() { name = ""; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.samples = lengthSamples;
			c.channels = channels;
			c.frequency = frequency;
			c.length = frequency > 0 ? (float)lengthSamples / frequency : 0;
			return c;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500, panLevel = 1, pan;
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume, ignoreListenerPause;
		public int priority = 128;
		bool playing;
		double startedAt;
		public List<AudioClip> oneShots = new List<AudioClip>();

		// Playing until Stop, or until the clip's length has passed when it has one and does not loop.
		public bool isPlaying
		{
			get
			{
				if (playing && !loop && clip != null && clip.length > 0 && Time.timeD - startedAt >= clip.length)
					playing = false;
				return playing;
			}
		}
		public float time { get { return playing ? (float)(Time.timeD - startedAt) : 0; } set { startedAt = Time.timeD - value; } }
		public void Play() { playing = clip != null; startedAt = Time.timeD; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) oneShots.Add(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate = 60;
		public WrapMode wrapMode;
		public AnimationClip() { name = ""; }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float speed = 1, weight = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public int layer;
		internal double startedAt;
		public float length { get { return clip != null ? clip.length : 0; } }
		public float time { get { return enabled ? (float)(Time.timeD - startedAt) * speed : 0; } set { startedAt = Time.timeD - value / (speed == 0 ? 1 : speed); } }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true, animatePhysics;
		public WrapMode wrapMode;
		List<AnimationState> states = new List<AnimationState>();

		AnimationState State(string name, bool make)
		{
			AnimationState s = states.Find(x => x.name == name);
			if (s == null && make && clip != null && clip.name == name)
			{
				s = new AnimationState { clip = clip, name = name };
				states.Add(s);
			}
			return s;
		}
		public AnimationState this[string name] { get { return State(name, true); } }
		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(x => x.name == newName);
			states.Add(new AnimationState { clip = clip, name = newName });
		}
		public void RemoveClip(string clipName) { states.RemoveAll(x => x.name == clipName); }
		public AnimationClip GetClip(string name) { AnimationState s = State(name, true); return s != null ? s.clip : null; }
		public int GetClipCount() { return states.Count; }

		// A state plays until stopped, or for its length when it neither loops nor ping-pongs.
		static bool Running(AnimationState s, WrapMode mode)
		{
			if (!s.enabled)
				return false;
			WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : mode != WrapMode.Default ? mode : s.clip != null ? s.clip.wrapMode : WrapMode.Default;
			if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever)
				return true;
			if (s.time >= s.length)
				s.enabled = false;
			return s.enabled;
		}
		public bool isPlaying { get { return states.Exists(s => Running(s, wrapMode)); } }
		public bool IsPlaying(string name) { AnimationState s = State(name, false); return s != null && Running(s, wrapMode); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = State(animation, true);
			if (s == null)
				return false;
			foreach (AnimationState o in states)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer))
					o.enabled = false;
			s.enabled = true;
			s.startedAt = Time.timeD;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public AnimationState PlayQueued(string animation) { Play(animation); return State(animation, false); }
		public void Blend(string animation) { Play(animation); }
		public void Blend(string animation, float targetWeight, float fadeLength) { Play(animation); }
		public void Stop() { foreach (AnimationState s in states) s.enabled = false; }
		public void Stop(string name) { AnimationState s = State(name, false); if (s != null) s.enabled = false; }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0; }
		public void Sample() { }
		public IEnumerator GetEnumerator() { if (clip != null) State(clip.name, true); return states.ToArray().GetEnumerator(); }
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public bool applyRootMotion;
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { parameters[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public string playing { get; private set; }
		public void Play(string stateName) { playing = stateName; }
		public void Play(string stateName, int layer) { playing = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { playing = stateName; }
	}
}
