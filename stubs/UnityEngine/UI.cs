// Stand-in for the Unity engine's UI components (UnityEngine.UI) that the scripts use, and the
// namespaces UnityEngine.SceneManagement and UnityEngine.Networking, which scripts import.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color = new Color(1, 1, 1);
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Button : MonoBehaviour
	{
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Networking
{
}
