/*
 * Reports where it lands. On its first collision the sphere passes its position to the
 * trajectoryManager and destroys itself, and it never collides with the player.
 */
using UnityEngine;

public class targetSphere : MonoBehaviour {
    private GameObject Player;
    private trajectoryManager trajectoryManagerComp;
    private GameObject[] cubes;

    void Start()
    {
        trajectoryManagerComp = GameObject.FindGameObjectWithTag("trajectoryManager").GetComponent<trajectoryManager>();
        Player = GameObject.FindGameObjectWithTag("Player");
        // Needs colliders on both this object and the Player. It runs in Start, so the player is
        // ignored from the first frame.
        Physics.IgnoreCollision(collider, Player.collider);
    }

    void OnCollisionEnter()
    {
        trajectoryManagerComp.updateCurrentPosition(transform.position);
        
        // Being destroyed here means each sphere reports at most once.
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
