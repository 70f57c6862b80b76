// Stand-in for Spine's SkeletonAnimation: keeps the name of the animation it plays; nothing is drawn.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public string AnimationName;
}
