using UnityEngine;

/// <summary>
/// In-level popup; GameController only shows it.
/// </summary>
public class Pause_BikeMaster : MonoBehaviour
{
}
