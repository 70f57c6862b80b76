/*
 * A doorway pinned to the left or right edge of the camera view; when a 2D collider enters it, the
 * screen fades to black and that object is moved to the room of the portal named in portalTo. The
 * camera switch, animation and floor reset and the teleport all run in the callback handed to
 * AutoFade.FadeInOut.
 */
using UnityEngine;

public class RoomPortal : EMonoBehaviour
{
    public enum Position
    {
        LeftEdge,
        RightEdge
    }

    public Position edgePosition;
    public Transform portalTo;

    private float dist;
    private float leftBorder;
    private float rightBorder;
    public float inset = 1f;

    void Start()
    {
        // Distance along z from camera to portal, so the viewport edges below are projected at the
        // portal's depth.
        dist = (transform.position - Camera.main.transform.position).z;

        leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).x;
        rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, dist)).x;

        if (edgePosition == Position.LeftEdge)
        {
            transform.localPosition = new Vector3(leftBorder + inset, transform.localPosition.y, transform.localPosition.z); 
        }
        else
        {
            transform.localPosition = new Vector3(rightBorder - inset, transform.localPosition.y, transform.localPosition.z);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (portalTo != null)
        {
            AutoFade.FadeInOut(0.5f, 0.5f, Color.black,
                () => { OnFadeOut(col.transform); }
            );
        }
    }

    private void OnFadeOut(Transform obj)
    {
        GGTween.RemoveTweens(PlayerController.Instance.gameObject);

        Singleton<CameraFollowScreen>.I.FollowTargetScreen(portalTo.parent.FindChild("BG").transform);

        PlayerController.Instance.GetSpineboyController().SetAnimation(0);
        // The int cast applies to y before dividing, so integer division follows: y 30 gives 30 /
        // 12 = 2, and y -6 gives 0.
        PlayerController.Instance.GetSpineboyController().SetFloor((int)portalTo.parent.position.y / 12);

        // Places the object 4.42 units below the destination portal's y, keeping its own z.
        obj.position = new Vector3(portalTo.transform.position.x, portalTo.position.y - 4.42f, obj.position.z);
    }
}
