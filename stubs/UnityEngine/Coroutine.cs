// Stand-in for the engine's coroutines (UnityEngine): a coroutine runs at once up to its first
// yield; null or any other value resumes it next frame, WaitForSeconds once that much simulated
// time has passed, and a Coroutine as soon as that one has ended.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();

		readonly IEnumerator routine;
		Coroutine waitingFor;
		double resumeAt;
		int resumeFrame;
		bool done;

		Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		internal static Coroutine Start(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			running.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		internal static void ResumeDue()
		{
			foreach (Coroutine coroutine in running.ToList())
			{
				if (!coroutine.done && coroutine.waitingFor == null
					&& EngineHost.FrameCount >= coroutine.resumeFrame && EngineHost.Time >= coroutine.resumeAt - 1e-4)
				{
					coroutine.Step();
				}
			}
		}

		void Step()
		{
			if (!routine.MoveNext())
			{
				done = true;
				running.Remove(this);
				foreach (Coroutine waiting in running.Where(c => c.waitingFor == this).ToList())
				{
					waiting.Step();
				}
				return;
			}
			waitingFor = routine.Current as Coroutine;
			if (waitingFor != null && waitingFor.done)
			{
				waitingFor = null;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = EngineHost.Time + (wait == null ? 0 : wait.seconds);
			resumeFrame = EngineHost.FrameCount + 1;
		}
	}
}
