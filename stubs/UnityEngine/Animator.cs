// Unity stand-in: animates nothing; prints each call, as a screen would show it.
namespace UnityEngine
{
	public class Animator : Component
	{
		public void SetTrigger(string name)
		{
			Debug.Log($"{this.name}: {name}");
		}

		public void SetBool(string name, bool value)
		{
			Debug.Log($"{this.name}: {name} = {value}");
		}

		public void SetFloat(string name, float value)
		{
			Debug.Log($"{this.name}: {name} = {value:0.##}");
		}

		public void Rebind()
		{
			Debug.Log($"{name}: Rebind");
		}
	}
}
