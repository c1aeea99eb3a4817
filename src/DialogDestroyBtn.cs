/*
 * Destroys its own GameObject, children included, when DestroyGO is called.
 */
using UnityEngine;

public class DialogDestroyBtn : MonoBehaviour
{
    public void DestroyGO()
    {
        Destroy(gameObject);
    }
}
