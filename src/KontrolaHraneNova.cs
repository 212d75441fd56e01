using UnityEngine;

/// <summary>
/// The kitchen's food plates: the arrows page through the foods, an eaten food is replaced.
/// </summary>
public class KontrolaHraneNova : MonoBehaviour
{
    public void StrelicaLevo()
    {
    }

    public void StrelicaDesno()
    {
    }

    public void PojeoHranu(string imeHrane)
    {
    }
}
