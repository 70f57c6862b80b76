using UnityEngine;

/// <summary>
/// On the player: walks it along its floor with GGTween and plays its Spine animations by index.
/// </summary>
public class SpineboyController : MonoBehaviour
{
    /// <summary>
    /// 0 idle, 1 walk.
    /// </summary>
    public string[] m_animations = { "idle", "walk" };
    public float m_speed = 4f;
    /// <summary>
    /// World y of floor 0; floor n lies at n * 12 above it, a screen's height.
    /// </summary>
    public float m_groundOffset;

    private int m_floor;

    /// <summary>
    /// Walks at constant speed to p_target's x on the current floor, then idles.
    /// </summary>
    public void GoTo(Vector3 p_target)
    {
        Vector3 end = new Vector3(p_target.x, m_floor * 12f + m_groundOffset, p_target.z);
        SetAnimation(1);
        GGTween.TransformPosition(gameObject, end, Mathf.Abs(end.x - transform.position.x) / m_speed, TweenType.Linear, () => { SetAnimation(0); });
    }

    public void SetAnimation(int p_index)
    {
        GetComponent<SkeletonAnimation>().AnimationName = m_animations[p_index];
    }

    public void SetFloor(int p_floor)
    {
        m_floor = p_floor;
    }
}
