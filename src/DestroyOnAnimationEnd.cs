/*
 * Removes the parent GameObject, which takes this object and its siblings with it.
 */
using UnityEngine;

public class DestroyOnAnimationEnd : MonoBehaviour
{
    public void DestroyAnimationParent()
    {
        Destroy(gameObject.transform.parent.gameObject);
    }
}
