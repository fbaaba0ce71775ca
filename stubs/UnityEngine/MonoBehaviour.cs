// Unity stand-in: a scripted component with Awake, Start, Update and coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		private List<Coroutine> coroutines = new List<Coroutine>();

		private bool isAwoken;

		private bool isStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine, StandInEngine.frameCount);
			coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void StopCoroutine(Coroutine coroutine)
		{
			coroutine.isFinished = true;
		}

		internal void Awaken()
		{
			if (!isAwoken)
			{
				isAwoken = true;
				Call("Awake", null);
			}
		}

		internal void RunUpdate()
		{
			if (!isStarted)
			{
				isStarted = true;
				Call("Start", null);
			}
			Call("Update", null);
		}

		internal void RunCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				coroutine.Advance(Time.deltaTime);
			}
			coroutines.RemoveAll((Coroutine c) => c.isFinished);
		}
	}
}
