using UnityEngine;

/// <summary>
/// The holder of the need bubbles (its children are the groups of bubbles): told which bubble was
/// switched on, it switches the others off, so one bubble shows at a time.
/// </summary>
public class BubblesKontrola : MonoBehaviour
{
    public void UkljucenBubble(Transform bubble)
    {
        foreach (Transform grupa in transform)
        {
            foreach (Transform ostali in grupa)
            {
                if (ostali != bubble && ostali.gameObject.activeSelf)
                {
                    ostali.gameObject.SetActive(false);
                }
            }
        }
    }
}
