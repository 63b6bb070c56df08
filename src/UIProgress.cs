using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A progress bar shown by an Image, filled or scaled in x by a value from 0 to 1.
/// </summary>
public class UIProgress : MonoBehaviour
{
	public enum ProgressMode
	{
		Fill,
		Scale,
	}

	public Image progress;
	public ProgressMode mode;

	public void SetValue(float value) {
		value = Mathf.Clamp01(value);

		if (mode == ProgressMode.Fill) {
			progress.fillAmount = value;
		}
		else {
			progress.transform.localScale = new Vector3(value, 1f, 1f);
		}
	}
}
