using UnityEngine;

/// <summary>
/// The tutorial's hint images, in step order.
/// </summary>
public class TutSprite : MonoBehaviour
{
	public Sprite[] tutImages;
}
