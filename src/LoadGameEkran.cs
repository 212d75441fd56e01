using UnityEngine;

/// <summary>
/// The load-game screen: loads a saved game's progress.
/// </summary>
public class LoadGameEkran : MonoBehaviour
{
    public void UcitajProgress()
    {
    }
}
