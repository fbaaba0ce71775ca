/*
 * Destroys the effect's object once Unity reports its particle system has stopped.
 */
using UnityEngine;

public class ParticleEventReceiver : MonoBehaviour
{
	private void OnParticleSystemStopped()
	{
		Destroy(gameObject);
	}
}
