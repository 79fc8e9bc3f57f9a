/*
 * Sets isActive while a collider tagged tagLookingFor is in this trigger; enter and stay set it,
 * and exit of any matching collider clears it.
 */
using UnityEngine;

public class activeOnTagEnterTrigger : MonoBehaviour
{

    public bool isActive = false;
	public string tagLookingFor = string.Empty;

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == this.tagLookingFor)
            this.isActive = true;
    }

    void OnTriggerStay(Collider col)
    {
        if (col.tag == this.tagLookingFor)
            this.isActive = true;

    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == this.tagLookingFor)
            this.isActive = false;


    }
}
