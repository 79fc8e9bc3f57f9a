using UnityEngine;

/// <summary>
/// While the player is inside this trigger, calls lockOut with message on the guiAction found by
/// tag, repeating every physics step. On exit it clears isLocked and calls showEmpty.
/// </summary>
public class tutorialTrigger : MonoBehaviour {
  
    public string message;

    public GameObject guiAction;

    public void Start()
    {
        // Overwrites any value set in the Inspector, so the scene needs an object tagged guiaction
        // that carries a guiAction component.
        guiAction = GameObject.FindGameObjectWithTag("guiaction");
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            guiAction.GetComponent<guiAction>().lockOut(message);
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.tag == "Player")
        {
            guiAction.GetComponent<guiAction>().lockOut(message);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            guiAction.GetComponent<guiAction>().isLocked = false;
            guiAction.GetComponent<guiAction>().showEmpty();
        }
    }
}
