using UnityEngine;

/// <summary>
/// The game's text control.
/// </summary>
public class UIText : MonoBehaviour
{
	public UIMod uiMod;
	public int controlID;
	public string text;
}
