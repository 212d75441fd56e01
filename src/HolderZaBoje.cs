/*
 * An editor-created asset that holds only a color array.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Kreiraj Holder Za Boje")]
public class HolderZaBoje : ScriptableObject
{
    public Color[] boje;
}
