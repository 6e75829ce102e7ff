/*
 * Keeps a ground flag for the dragon's feet. A trigger entry from an object tagged Ground sets it,
 * an exit clears it, and isGrounded returns it.
 */
using UnityEngine;

public class DragonGrounded : MonoBehaviour
{
    private bool grounded;

    public bool isGrounded()
    {
        return grounded;
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Ground")
        {
            grounded = true;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Ground")
        {
            grounded = false;
        }
    }
}
