// Stand-in of UnityEngine.Coroutine and the yield instructions: null waits a frame, WaitForSeconds waits simulated time.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal readonly string methodName;
		internal bool done;
		int yieldFrame;
		double resumeAt;
		Coroutine waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		/// <summary>Resumes when its wait is over; never twice in one frame.</summary>
		internal void Resume()
		{
			if (done || yieldFrame >= Time.frameCount || Time.now + 1e-6 < resumeAt) return;
			if (waitFor != null && !waitFor.done) return;
			Step();
		}

		internal void Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (done) return;
			if (!more) { Stop(); return; }
			yieldFrame = Time.frameCount;
			object current = routine.Current;
			// Any yielded value other than WaitForSeconds or a Coroutine waits just one frame
			// here; Unity gives its other yield instructions their own timing.
			resumeAt = current is WaitForSeconds w ? Time.now + w.seconds : 0;
			waitFor = current as Coroutine;
		}
	}
}
