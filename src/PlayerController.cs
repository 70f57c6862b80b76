/*
 * Exposes the player through a static Instance set in Start and forwards movement to the attached
 * SpineboyController. Entering a trigger named "BG" makes the camera follow that background's
 * screen.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
    public static PlayerController Instance;
    private SpineboyController spineboyController;

    void Start()
    {
        Instance = this;
        spineboyController = GetComponent<SpineboyController>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "BG")
        {
            Singleton<CameraFollowScreen>.I.FollowTargetScreen(col.transform);
        }
    }

    public void GoToPosition(Vector3 p_vec)
    {
        spineboyController.GoTo(p_vec);
    }

    public SpineboyController GetSpineboyController()
    {
        return spineboyController;
    }
}
