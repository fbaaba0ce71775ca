/*
 * Spawns bullets as children of this manager, then moves each to the given world position.
 */
using UnityEngine;

public class BulletManager : SingletonMonoBehaviour<BulletManager>
{
	public Bullet CreateBullet(Bullet prefab, Vector3 position)
	{
		Bullet bullet = Instantiate(prefab, transform);
		bullet.transform.position = position;
		return bullet;
	}
}
