using UnityEngine;

/// <summary>
/// A UI module (a panel) that owns controls; a control names it in uiMod.
/// </summary>
public class UIMod : MonoBehaviour
{
}
