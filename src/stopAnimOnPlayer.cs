/*
 * While an object tagged Player is inside this trigger, stops every iTween on target. The stop
 * repeats each physics step, so tweens started meanwhile are stopped too.
 */
using UnityEngine;

public class stopAnimOnPlayer : MonoBehaviour {

    public GameObject target;

    public void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Player")
        {
            iTween.Stop(target);
        }
    }

    public void OnTriggerStay(Collider col) {
        if (col.gameObject.tag == "Player")
        {
            iTween.Stop(target);
        }
    }
}
