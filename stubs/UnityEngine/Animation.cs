// Stand-in for Unity's legacy Animation component: named clips with lengths given by the host, play/cross-fade timing only (no poses).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationState
	{
		public string name { get; }
		public float length { get; }
		public float speed = 1;
		public WrapMode wrapMode;
		public float time;
		public bool enabled;
		internal AnimationState(string name, float length) { this.name = name; this.length = length; }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		// The clips (copied by Instantiate); the states are per instance and made on first use.
		List<string> clipNames = new List<string>();
		List<float> clipLengths = new List<float>();
		[NonSerialized] Dictionary<string, AnimationState> states;

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (states == null)
				{
					states = new Dictionary<string, AnimationState>();
					for (int i = 0; i < clipNames.Count; i++) states[clipNames[i]] = new AnimationState(clipNames[i], clipLengths[i]);
				}
				return states;
			}
		}

		// Host API: a clip and its length in seconds.
		public void AddClip(string name, float length)
		{
			clipNames.Add(name);
			clipLengths.Add(length);
			States[name] = new AnimationState(name, length);
		}

		// An unknown clip gets a placeholder state of 1 s.
		public AnimationState this[string name]
		{
			get
			{
				if (!States.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState(name, 1);
				return s;
			}
		}

		public bool isPlaying { get { foreach (AnimationState s in States.Values) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { return States.TryGetValue(name, out AnimationState s) && s.enabled; }

		public bool Play() { return clipNames.Count > 0 && Play(clipNames[0]); }
		// Stops the others; a clip already playing is not rewound (as in Unity).
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			foreach (AnimationState s in States.Values) if (s != state) Stop(s);
			if (!state.enabled)
			{
				state.enabled = true;
				state.time = state.speed < 0 ? state.length : 0;
			}
			return true;
		}
		public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }
		public void Stop() { foreach (AnimationState s in States.Values) Stop(s); }
		public void Stop(string name) { if (States.TryGetValue(name, out AnimationState s)) Stop(s); }
		static void Stop(AnimationState s) { s.enabled = false; s.time = 0; }

		internal override void Tick()
		{
			foreach (AnimationState s in States.Values)
			{
				if (!s.enabled) continue;
				s.time += Time.deltaTime * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				bool past = s.time >= s.length || s.time < 0;
				if (!past) continue;
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
				{
					if (s.length > 0) s.time = ((s.time % s.length) + s.length) % s.length;
				}
				else if (mode == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0, s.length);
				else Stop(s);
			}
		}
	}
}
