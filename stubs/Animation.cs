// Заглушка вместо UnityEngine.Animation: клипы с длиной, слоями, скоростью и очередью (без костей и смешивания)
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float weight, speed = 1, time, length;
		public int layer;
		public bool enabled;		// играет ли клип
		internal bool loop;
	}

	public class Animation : Behaviour, IEnumerable<AnimationState>
	{
		List<AnimationState> states = new List<AnimationState>();
		List<AnimationState> queued = new List<AnimationState>();

		// клип добавляет хост
		public void AddClip(string name, float length, bool loop) => states.Add(new AnimationState { name = name, length = length, loop = loop });

		public AnimationState this[string name] => states.Find(s => s.name == name);

		public bool IsPlaying(string name) => this[name]?.enabled == true;

		// останавливает остальные клипы своего слоя, играющий клип не перематывает
		public void Play(string name)
		{
			AnimationState s = this[name];
			if (s == null)
				return;
			foreach (AnimationState other in states)
				if (other != s && other.layer == s.layer)
					stop(other);
			s.enabled = true;
		}

		/// <summary>
		/// Here this switches at once like Play, with no blending; Unity's CrossFade fades weights
		/// over time.
		/// </summary>
		public void CrossFade(string name) => Play(name);

		public void Stop(string name)
		{
			if (this[name] != null)
				stop(this[name]);
		}

		static void stop(AnimationState s)
		{
			s.enabled = false;
			s.time = 0;
		}

		// начнётся, когда его слой освободится
		public void PlayQueued(string name)
		{
			if (this[name] != null)
				queued.Add(this[name]);
		}

		internal void advance(float deltaTime)
		{
			foreach (AnimationState s in states.Where(s => s.enabled))
			{
				s.time += deltaTime * s.speed;
				if (s.loop)
					s.time = (s.time % s.length + s.length) % s.length;
				else if (s.time > s.length || s.time < 0)
					stop(s);
			}
			foreach (AnimationState s in queued.ToArray())
				if (!states.Any(o => o.enabled && o.layer == s.layer))
				{
					queued.Remove(s);
					s.enabled = true;
				}
		}

		public IEnumerator<AnimationState> GetEnumerator() => states.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
