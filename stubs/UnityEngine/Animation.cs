// Stand-in of UnityEngine.Animation: named states (added by the host) that play on layers; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class AnimationState
	{
		public string name;
		public int layer;
		/// <summary>The clip's length in seconds.</summary>
		public float length = 1f;
		internal bool playing;
		internal double startedAt;

		/// <summary>How long it has been playing; 0 when stopped.</summary>
		public float time { get { return playing ? (float)(Time.now - startedAt) : 0f; } }
	}

	public class Animation : Behaviour
	{
		public List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		/// <summary>For the host: a clip under this name.</summary>
		public void AddClip(string name) { states.Add(new AnimationState { name = name }); }

		/// <summary>Starts the state (a playing one goes on) and stops the others on its layer.</summary>
		public void CrossFade(string name, float fadeLength = 0.3f)
		{
			AnimationState state = this[name];
			if (state == null) { Debug.Log("Animation " + name + " not found on " + this.name); return; }
			foreach (AnimationState s in states)
				if (s != state && s.layer == state.layer) s.playing = false;
			if (!state.playing) { state.playing = true; state.startedAt = Time.now; }
		}

		public bool Play(string name)
		{
			CrossFade(name, 0f);
			return this[name] != null;
		}

		public void Stop() { foreach (AnimationState s in states) s.playing = false; }
	}
}
