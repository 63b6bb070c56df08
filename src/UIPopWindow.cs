using UnityEngine;

/// <summary>
/// Pops items that stack downward under the window, each kept for lifeTime seconds.
/// </summary>
public class UIPopWindow : MonoBehaviour
{
	public UIMod uiMod;
	public int controlID;
	public float lifeTime;
	public float space;

	// The items that show now: the window's children not yet destroyed.
	public int currCount {
		get { return transform.childCount; }
	}

	public Transform Pop() {
		GameObject item = new GameObject("item");
		item.transform.localPosition = new Vector3(0f, 0f - space * currCount, 0f);
		item.transform.SetParent(transform);
		Destroy(item, lifeTime);
		return item.transform;
	}
}
