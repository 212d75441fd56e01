using UnityEngine;

/// <summary>
/// The holder of the need bubbles: told which bubble was switched on.
/// </summary>
public class BubblesKontrola : MonoBehaviour
{
    public void UkljucenBubble(Transform bubble)
    {
    }
}
