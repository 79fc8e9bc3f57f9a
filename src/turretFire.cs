using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives a turret that sweeps between two points, or spins, while nothing is seen, then turns
/// toward a reported object and repeatedly tells it to die. Sightings come from outside:
/// foundObject and noObjectFound set foundTarget and objectSeen, and Start broadcasts the ray
/// distance into turretTop's hierarchy. Update chooses the mode each frame. canIdle goes false on
/// lock-on, and idleEnableTimer restores it waitBeforeIdle seconds after the target is lost.
/// isShooting makes sure Update starts only one shootAtTarget at a time.
/// </summary>
public class turretFire : MonoBehaviour {

    // Turret fire is kinda wasteful now, bunch of unused variables.

    public bool
        justRotate,
        foundTarget,
        isShooting,
        ignoreVerticalPos = false,
        allowMove = true,
        canIdle = true;
    private bool allowLookAt = true;

    public GameObject
        Player,
        objectSeen,
        turretTop;

    public rayFindManager rayFindManager;
    public float
        waitBeforeIdle = 2.5f,
        lookRotations,
        justRotateSpeed = 20f,
        rayDistance = 10f,
        bulletForce = 1f,
        timeBetweenShots = 0.5f,
        lookRotationSpeed = 1f ,
        idleRotationSpeed = 1f,
        lockOnRotationSpeed = 15f;

    public Transform point1, point2;
    public Transform barrel;
    public GameObject bullet;

    public Transform currentPointRotatingTowards = null;
    Quaternion targetRotation;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        setRayDistance();
    }

    public void setRayDistance()
    {
        // DontRequireReceiver lets objects without a setRayDistance method be skipped without an
        // error.
        turretTop.BroadcastMessage("setRayDistance", rayDistance, SendMessageOptions.DontRequireReceiver);
    }



    private Vector3 vr;
    void turnToTarget(GameObject objToTurn, Vector3 target) {

        Vector3 travelToPosition = target;

        if (ignoreVerticalPos)
        {
            // Keeping the target at the turret's own height makes the turn a pure yaw, with no
            // pitch.
            travelToPosition = new Vector3(travelToPosition.x, objToTurn.transform.position.y, travelToPosition.z);
        }

        
        targetRotation = Quaternion.LookRotation(travelToPosition - objToTurn.transform.position);

        // The lerp factor is deltaTime times speed, so each frame covers a fraction of the
        // remaining turn. For example, at 60 fps and speed 15, a quarter.
        objToTurn.transform.rotation = Quaternion.Lerp(objToTurn.transform.rotation, targetRotation, Time.deltaTime * lookRotationSpeed);

    }

    void idle() {
        // Stays set until Update starts a new shooting run and clears it.
        ignoreVerticalPos = true;

            lookRotationSpeed = idleRotationSpeed;
            // currentPointRotatingTowards must be assigned before the first idle frame, or this
            // line throws.
            turnToTarget(turretTop,currentPointRotatingTowards.transform.position);
            // Compares only the y components of the two quaternions, not an angle. Once they
            // differ by less than 0.005, the sweep heads for the other point.
            float dist = targetRotation.y - turretTop.transform.rotation.y;

            if (dist < 0)
            {
                dist = -dist;
            }
            if (dist < 0.005f)
            {
                flipPointToLookAt();
            }
    }

    void lookAtTarget() {
        if (allowLookAt) {
            lookRotationSpeed = lockOnRotationSpeed;
            turnToTarget(turretTop ,objectSeen.transform.position);
            checkIfNeedToFlip();
        }
    }

    void checkIfNeedToFlip() { 
    }

    void flipPointToLookAt()
    {
        // The else branch also catches null, so an unset point becomes point1.
        if (currentPointRotatingTowards == point1)
        {
            currentPointRotatingTowards = point2;
        }
        else
        {
            currentPointRotatingTowards = point1;
        }
    }

    public void foundObject(GameObject a) {
        foundTarget = true;
        objectSeen = a;
    }

    public void noObjectFound(){
        foundTarget = false;

        
    }


    IEnumerator shootAtTarget(){
        // The wait comes before each shot, so the first shot lands timeBetweenShots after lock-on
        // (0.5 s by default). shoot checks the target again after the wait.
        while (objectSeen && foundTarget)
        {
            yield return new WaitForSeconds(timeBetweenShots);
            shoot(objectSeen);
        }
        // Clearing this lets Update start a fresh run on the next lock-on.
        isShooting = false;
    }

    public void hitNowWait()
    {
         allowMove = false;
         // Update skips lock-on and shooting until allowMove returns after 0.25 s.
         StartCoroutine("reenableMove");
    }

    public IEnumerator reenableMove()
    {
        yield return new WaitForSeconds(0.25f);
        allowMove = true;
    }

    public void shoot(GameObject targetObj)
    {
        if (objectSeen && foundTarget)
        {
            // Only reenableMove or idleEnableTimer sets allowMove back to true. Until then Update
            // stops calling lookAtTarget while this coroutine keeps firing.
            allowMove = false;

            // With a parent, every component in the parent's hierarchy receives die. With default
            // options, a hierarchy with no die method logs an error.
            if (targetObj.transform.parent)
            {
                targetObj.transform.parent.BroadcastMessage("die");
            }
            else
            {
                targetObj.transform.BroadcastMessage("die");
            }
        }
    }

    void rotateIdle()
    {

        // Keeps only the y and w parts of the rotation, removing tilt before the spin.
        turretTop.transform.rotation = new Quaternion(0, turretTop.transform.rotation.y, 0, turretTop.transform.rotation.w);

        // Example: at 20 degrees per second and 60 fps, each frame adds about 0.33 degrees.
        turretTop.transform.Rotate(Vector3.up * Time.deltaTime * justRotateSpeed);
    }


    IEnumerator idleEnableTimer()
    {
        yield return new WaitForSeconds(waitBeforeIdle);
        canIdle = true;
        allowLookAt = true;
        allowMove = true;
    }

    void Update()
    {
        
        if (canIdle == true) {
            if (!foundTarget && !justRotate)
            {
                idle();
            }
            else if (!foundTarget && justRotate)
            {
                rotateIdle();
            }
        }
        else if (canIdle == false && !foundTarget)
        {
            // After waitBeforeIdle seconds (2.5 by default), the timer turns idling, look-at and
            // movement back on.
            StartCoroutine("idleEnableTimer");          // enable canIdle until x seconds after turrect has found target
        }
        
        
        if (foundTarget && allowMove)
        {
            // Blocks idling until the target is lost and idleEnableTimer restores it.
            canIdle = false;
            lookAtTarget();
            
                if (!isShooting)
                {
                    ignoreVerticalPos = false;
                    isShooting = true;
                    StartCoroutine("shootAtTarget");
                }

        }
    }
}
