/*
 * On first contact, and on every physics step while contact lasts, copies this object's Rigidbody
 * velocity onto any touching body that has a Rigidbody.
 */
using UnityEngine;

public class stickVelocity : MonoBehaviour {
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.GetComponent<Rigidbody>())
        {
            // This object needs its own Rigidbody, or the velocity read here fails.
            col.gameObject.GetComponent<Rigidbody>().velocity = gameObject.rigidbody.velocity;
        }
    }

    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.GetComponent<Rigidbody>())
        {
            col.gameObject.GetComponent<Rigidbody>().velocity = gameObject.rigidbody.velocity;
        }
    }

}
