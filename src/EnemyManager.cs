/*
 * Returns the enemy with the smallest x still greater than the position's x, or null. Example:
 * from -4, with enemies at -5, 0 and 3, it returns 0.
 */
using UnityEngine;

public class EnemyManager : SingletonMonoBehaviour<EnemyManager>
{
	public EnemyParent GetAttackableEnemy(Vector3 position)
	{
		EnemyParent nearest = null;
		foreach (EnemyParent enemy in FindObjectsOfType<EnemyParent>())
		{
			float x = enemy.transform.position.x;
			if (x > position.x && (nearest == null || x < nearest.transform.position.x))
			{
				nearest = enemy;
			}
		}
		return nearest;
	}
}
