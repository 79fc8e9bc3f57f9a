using UnityEngine;

/// <summary>
/// On start, moves this object along the iTween path named goprison over timeToTravel seconds,
/// easing in and out.
/// </summary>
public class transportAnimate : MonoBehaviour {

    public float timeToTravel = 20f;

    void Start() {
        iTween.MoveTo(gameObject, iTween.Hash(
            "path", iTweenPath.GetPath("goprison"),
            "time", timeToTravel,
            "easetype", iTween.EaseType.easeInOutSine)
            );
    }
}
