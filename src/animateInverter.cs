/*
 * Loops forever: tweens this object toward its animateToTargetLoose target, waits waitTime
 * seconds, then jumps it back to where it started.
 */
using UnityEngine;
using System.Collections;

public class animateInverter : MonoBehaviour
{

    public float waitTime = 5f;

    public Vector3 originPos;

    // Use this for initialization
    void Start()
    {
        this.originPos = this.transform.position;
        StartCoroutine("animate");
    }

    public IEnumerator animate()
    {
		while (true)
		{
        this.gameObject.GetComponent<animateToTargetLoose>().animateToTheTarget();

        yield return new WaitForSeconds(waitTime);
        // The jump back happens whether or not the tween has finished.
        this.transform.position = this.originPos;
		}
    }
}
