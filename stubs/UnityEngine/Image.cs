// Stand-in for the Unity engine's UI image: nothing is drawn; it keeps its fill amount.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		float fill = 1f;

		// Kept within 0..1, as the engine does.
		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp01(value); }
		}
	}
}
