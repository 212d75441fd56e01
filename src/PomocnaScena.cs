using UnityEngine;

/// <summary>
/// Scene 13, between two scenes: loads the scene the loaders set in kojuScenuDaUcita.
/// </summary>
public class PomocnaScena : MonoBehaviour
{
    public static int kojuScenuDaUcita = 1;

    void Start()
    {
        Application.LoadLevel(kojuScenuDaUcita);
    }
}
