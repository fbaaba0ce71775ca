// Unity stand-in: a running coroutine; it resumes after a frame or a WaitForSeconds.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal bool isFinished;

		private IEnumerator routine;

		private float wait;

		private int startFrame;

		internal Coroutine(IEnumerator routine, int startFrame)
		{
			this.routine = routine;
			this.startFrame = startFrame;
		}

		internal void Step()
		{
			if (isFinished || !routine.MoveNext())
			{
				isFinished = true;
				return;
			}
			WaitForSeconds waitForSeconds = routine.Current as WaitForSeconds;
			wait = waitForSeconds != null ? waitForSeconds.seconds : 0f;
		}

		internal void Advance(float deltaTime)
		{
			if (isFinished || startFrame == StandInEngine.frameCount)
			{
				return;
			}
			wait -= deltaTime;
			if (wait < 0.0001f)
			{
				Step();
			}
		}
	}
}
