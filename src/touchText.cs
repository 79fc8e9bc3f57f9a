using UnityEngine;

/// <summary>
/// Makes this object a button that fires on release, using the mouse or the first touch. Each
/// frame, Update polls input through checkDevice. While a press is held, checkHover raycasts from
/// the press point and sets hover, tinting the object red or white. On the first frame with no
/// press, if hover is still set from the last held frame, Trigger runs once and the flags reset.
/// Subclasses override Trigger to act.
/// </summary>
public class touchText : MonoBehaviour
{
    GameObject empty;

    bool isTouchScreen;
    Vector3 touchPos;
    public bool hover;
    bool noTouch;
    public bool enableRayCast;
    bool aTouch;
    public bool isEnabled;

    void OnMouseUp()
    {
        noTouch = true;
    }

    void OnMouseDown()
    {
        noTouch = false;
    }

    GameObject ScreenToWorld(Vector2 screenPos)
    {
        
        //Creates a ray from the user's click position
        Ray ray = Camera.main.ScreenPointToRay(screenPos);
        

        //Sees what's being hit
        RaycastHit hit;
        // Uses the default range and layers and returns the first collider hit, or null when
        // nothing is hit. It needs a camera tagged MainCamera.
        if (Physics.Raycast(ray, out hit))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    void checkDevice()
    {
        // Every platform except Android uses the left mouse button. On Android only the first
        // touch counts.
        if (Application.platform != RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Mouse0))
            {
                touchPos = Input.mousePosition;
                aTouch = true; noTouch = false;
                enableRayCast = true;
            }
            else
            {
                aTouch = false;
                enableRayCast = false;
            }

        }
        else
        {
            if (Input.touchCount > 0)
            {
                touchPos = Input.touches[0].position;
                aTouch = true; enableRayCast = true;
            }
            else
            {
                noTouch = true;
                aTouch = false; enableRayCast = false;
            }
        }

    
    }

    void checkHover()
    {
        // A raycast that hits nothing, like one that hits another object, ends the hover.
        if (ScreenToWorld(touchPos))
        {
            // The hit is matched by name, so another object with the same name also counts as a
            // hover on this one.
            if (ScreenToWorld(touchPos).name == gameObject.name)
            {
                hover = true;
                visualPressed();
            }
            else
            {
                hover = false;
                visualUnPressed();
            }
        }
        else
        {
            hover = false;
            visualUnPressed();
        }
    }

    void Update()
    {
        checkDevice();
            // Raycasts run only while a press is held, so on the release frame hover keeps the
            // value from the last held frame.
            if (enableRayCast)
            {
                checkHover();
            }
            // Example: a press over the button in frame 1 sets hover true. The release in frame 2
            // leaves aTouch false, so Trigger fires once and hover is cleared. Dragging off the
            // button before releasing sets hover false, and nothing fires.
            if (hover == true && aTouch == false)
            {
                Trigger();
                enableRayCast = false;
                hover = false;
                
                visualUnPressed();
            }
        
    }


    void checkForClick()
    {
        if (noTouch && (ScreenToWorld(touchPos).name == gameObject.name))
        {
            Trigger();
        }
    }

    public void visualPressed() {
        if (GetComponent<Renderer>())
        {
            GetComponent<Renderer>().material.color = Color.red;
        }
    }

    public void visualUnPressed() {
        if (GetComponent<Renderer>())
        {
            GetComponent<Renderer>().material.color = Color.white;
        }
    }

    /// <summary>
    /// An empty hook that subclasses such as textLoadLevel override.
    /// </summary>
    public virtual void Trigger()
    {
    }
}
