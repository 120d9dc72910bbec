using UnityEngine;

/// <summary>
/// In-level popup; GameController only shows it.
/// </summary>
public class Levelfail1 : MonoBehaviour
{
}
