/*
 * Spawns hit effects under this manager at a world position; each effect removes itself when its
 * particles stop.
 */
using UnityEngine;

public class HitEffectManager : SingletonMonoBehaviour<HitEffectManager>
{
	public ParticleEventReceiver CreateEffect(ParticleEventReceiver prefab, Vector3 position)
	{
		ParticleEventReceiver effect = Instantiate(prefab, transform);
		effect.transform.position = position;
		return effect;
	}
}
