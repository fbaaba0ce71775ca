/*
 * Holds one shot's power, critical flag and velocity. Initialize shifts the spawn position by the
 * pivot and turns the base velocity by a random angle within plus or minus RandomAngle degrees.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	private InfiniteFloat power;

	private bool isCritical;

	private Vector2 velocity;

	public InfiniteFloat Power
	{
		get
		{
			return power;
		}
	}

	public bool IsCritical
	{
		get
		{
			return isCritical;
		}
	}

	public Vector2 Velocity
	{
		get
		{
			return velocity;
		}
	}

	public void Initialize(InfiniteFloat power, BulletInitializeInfo info, bool isCritical = false)
	{
		this.power = power;
		this.isCritical = isCritical;
		transform.position = transform.position + (Vector3)info.InstantiatePivot;
		velocity = info.Velocity.RotateDeg(Random.Range(-info.RandomAngle, info.RandomAngle));
	}
}
