// Unity stand-in: a text file from Resources.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		private string content;

		public TextAsset(string name, string text)
		{
			this.name = name;
			content = text;
		}

		public string text
		{
			get
			{
				return content;
			}
		}
	}
}
