// Stand-in for Unity's UI (UnityEngine.UI): the Text and Image components that the scripts set.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		float fill = 1f;

		// Clamped to 0..1, as in Unity.
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
	}
}
