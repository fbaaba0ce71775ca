/*
 * Helpers for random picks, vector rotation, component lookups that run an action only for what is
 * found, and coroutines that delay or repeat an action. The coroutines run on the calling
 * behaviour, so they stop with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Extensions
{
	public static T RandomChoose<T>(this T[] array)
	{
		// Integer Range excludes its maximum, so every index can come out; an empty array has no
		// index to return.
		return array[UnityEngine.Random.Range(0, array.Length)];
	}

	/// <summary>
	/// Weighted pick. Example: ratios 1 and 3 give a sum of 4. A draw of 0.5 ends below 0 at the
	/// first entry, and a draw of 2 leaves 1 and then ends at the second.
	/// </summary>
	public static CriticalData RandomChooseRatio(this List<CriticalData> list, System.Random random)
	{
		double choice = random.NextDouble() * list.Sum((CriticalData data) => data.ratio);
		foreach (CriticalData data in list)
		{
			choice -= data.ratio;
			if (choice < 0)
			{
				return data;
			}
		}
		// Reached when rounding or all-zero ratios never push choice below 0; an empty list has no
		// last entry.
		return list[list.Count - 1];
	}

	public static Vector2 RotateDeg(this Vector2 vector, float degree)
	{
		return vector.RotateRad(degree * Mathf.Deg2Rad);
	}

	/// <summary>
	/// Counterclockwise rotation; (1, 0) turned by pi/2 becomes about (0, 1).
	/// </summary>
	public static Vector2 RotateRad(this Vector2 vector, float radian)
	{
		float cos = Mathf.Cos(radian);
		float sin = Mathf.Sin(radian);
		return new Vector2(vector.x * cos - vector.y * sin, vector.x * sin + vector.y * cos);
	}

	public static void FindComponent<T>(this Component component, Action<T> action) where T : Component
	{
		T found = component.GetComponent<T>();
		if (found != null)
		{
			action(found);
		}
	}

	public static void FindChildComponent<T>(this Component component, Action<T> action) where T : Component
	{
		// GetComponentsInChildren also returns the component's own object.
		foreach (T found in component.GetComponentsInChildren<T>())
		{
			action(found);
		}
	}

	public static Coroutine CallWaitForOneFrame(this MonoBehaviour behaviour, Action action)
	{
		// A null wait makes the coroutine resume on the next frame.
		return behaviour.StartCoroutine(WaitThenCall(null, action));
	}

	public static Coroutine CallWaitForSeconds(this MonoBehaviour behaviour, float seconds, Action action)
	{
		return behaviour.StartCoroutine(WaitThenCall(new WaitForSeconds(seconds), action));
	}

	public static Coroutine CallTimer(this MonoBehaviour behaviour, float time, float interval, Action<int> action)
	{
		return behaviour.StartCoroutine(Timer(time, interval, action));
	}

	public static void SafeStopCoroutine(this MonoBehaviour behaviour, Coroutine coroutine)
	{
		if (coroutine != null)
		{
			behaviour.StopCoroutine(coroutine);
		}
	}

	public static int ToUpCount(this UpCountType upCountType)
	{
		return upCountType == UpCountType.Hundred ? 100 : upCountType == UpCountType.Ten ? 10 : 1;
	}

	private static IEnumerator WaitThenCall(WaitForSeconds wait, Action action)
	{
		yield return wait;
		action();
	}

	/// <summary>
	/// Calls with count 0, 1, 2 while count times interval stays below time. Example: time 1 and
	/// interval 0.3 give four calls, at 0, 0.3, 0.6 and 0.9.
	/// </summary>
	private static IEnumerator Timer(float time, float interval, Action<int> action)
	{
		for (int count = 0; count * interval < time; count++)
		{
			action(count);
			yield return new WaitForSeconds(interval);
		}
	}
}
