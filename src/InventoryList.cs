using UnityEngine;

/// <summary>
/// Level editor panel.
/// </summary>
public class InventoryList : MonoBehaviour
{
}
