using UnityEngine;

/// <summary>
/// The dress-up room (8ChangeDressUpSoba2dVelika/Mala).
/// </summary>
public class DressUpSoba : MonoBehaviour
{
    public static bool promenioOdecu = false;

    public int VratiBrojkuNotifikacijeDressUp()
    {
        return 0;
    }

    public void ProveriDeo()
    {
    }
}
