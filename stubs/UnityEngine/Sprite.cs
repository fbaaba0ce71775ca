// Unity stand-in: a picture; blank.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
