/*
 * Keeps the stack of bought food under this object: it empties on enable, is trimmed once it
 * passes 50 items, and is re-spaced in depth after each addition.
 */
using UnityEngine;

public class HolderKorpa : MonoBehaviour
{
	
	
    void OnEnable()
    {
        if (transform.childCount > 0)
        {
            for (int j = transform.childCount - 1; j > -1; j--)
            {
                Destroy(transform.GetChild(j).gameObject);
            }
        }
    }
    public void DodataHrana()
    {
        // Destroy is deferred to the end of the frame, so the loop below still visits the removed
        // last child. Spacing is index × 0.03, e.g. child 3 at z 0.09.
        if (transform.childCount > 50)
        {
            Destroy(transform.GetChild(transform.childCount - 1).gameObject);
        }
        for (int deca = 0; deca < transform.childCount; deca++)
        {
            Transform dete = transform.GetChild(deca);
            dete.localPosition = new Vector3(dete.localPosition.x, dete.localPosition.y, deca * 0.03f);
        }
    }

}
