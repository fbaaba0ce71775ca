using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	private Dictionary<string, AudioSource> sourceDictionary = new Dictionary<string, AudioSource>();

	public void PlaySE(string path, int channel = 0)
	{
		AudioClip clip = Resources.Load<AudioClip>(path);
		if (channel == 0)
		{
			GetSource("SE").PlayOneShot(clip);
		}
		else
		{
			Play(GetSource("SE" + channel), clip, false);
		}
	}

	public void PlayVoice(string path, Action onEnd = null)
	{
		AudioClip clip = Resources.Load<AudioClip>(path);
		Play(GetSource("Voice"), clip, false);
		if (onEnd != null)
		{
			this.CallWaitForSeconds(clip.length, onEnd);
		}
	}

	public void PlaySELoop(string path)
	{
		Play(GetSource(path), Resources.Load<AudioClip>(path), true);
	}

	public void StopSELoop(string path)
	{
		GetSource(path).Stop();
	}

	private AudioSource GetSource(string key)
	{
		if (!sourceDictionary.ContainsKey(key))
		{
			sourceDictionary[key] = gameObject.AddComponent<AudioSource>();
		}
		return sourceDictionary[key];
	}

	private void Play(AudioSource source, AudioClip clip, bool loop)
	{
		source.clip = clip;
		source.loop = loop;
		source.Play();
	}
}
