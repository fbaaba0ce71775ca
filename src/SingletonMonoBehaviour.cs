using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}

	protected bool CheckInstance()
	{
		if (Instance == null || Instance == this)
		{
			instance = this as T;
			return false;
		}
		Destroy(this);
		return true;
	}
}
