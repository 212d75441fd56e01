using UnityEngine;

/// <summary>
/// Camera effects that play with the pet's reactions.
/// </summary>
public class KameraEfekti : MonoBehaviour
{
    public void PustiEfekatNaRandom()
    {
    }
}
