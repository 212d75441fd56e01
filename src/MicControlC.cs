using UnityEngine;

/// <summary>
/// The microphone: listens for the player's voice and records it for the pet to repeat.
/// </summary>
public class MicControlC : MonoBehaviour
{
    public void ProveriSlushanje()
    {
    }

    public void Snimaj()
    {
    }
}
