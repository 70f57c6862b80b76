using UnityEngine;

/// <summary>
/// On the camera: moves it over a room's screen, keeping its own depth.
/// </summary>
public class CameraFollowScreen : MonoBehaviour
{
    public void FollowTargetScreen(Transform p_target)
    {
        transform.position = new Vector3(p_target.position.x, p_target.position.y, transform.position.z);
    }
}
