// Stand-ins for the DOTween (DG.Tweening) and iTween plug-ins: each move runs frame by frame to
// its target over the given time in the frame loop of Engine.cs.
using UnityEngine;
using UnityStandIn;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Engine.Move(target, endValue, duration, true);
        }
    }
}

public class iTween : MonoBehaviour
{
    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Engine.Move(target.transform, position, time, false);
    }
}
