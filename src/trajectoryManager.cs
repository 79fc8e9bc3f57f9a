using UnityEngine;

/// <summary>
/// Keeps the last position reported by a landing target sphere and shows it with the display object.
/// </summary>
public class trajectoryManager : MonoBehaviour
{
    public GameObject displayObject;
    Vector3 currentPosition;

    public void Start()
    {
        // Starts at the manager's own position until a sphere reports.
        currentPosition = transform.position;
    }

    public void updateCurrentPosition(Vector3 a)
    {
        currentPosition = a;
    }


    void Update()
    {
        displayObject.transform.position = currentPosition;
    }
}
