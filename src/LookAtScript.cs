using UnityEngine;

/// <summary>
/// Makes the pet's eyes follow the tooth brush while watch is set.
/// </summary>
public class LookAtScript : MonoBehaviour
{
    public static bool watch = false;
    public Transform target;

    void Update()
    {
        if (watch)
        {
            transform.LookAt(target);
        }
    }
}
