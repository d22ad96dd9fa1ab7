using DG.Tweening;
using UnityEngine;

/// <summary>
/// GameObject 上使用DoTween 动画的特效封装类
/// </summary>
public class MiscUIDOAnimation
{
    private static string BtnId;

    public MiscUIDOAnimation()
    {
    }

    public static void BtnDownAnimation(GameObject go)
    {
        MiscUIDOAnimation.BtnId = "1001";
        // The press snaps the scale down to 0.7 here so the tween below can grow it back to full
        // size in 0.1 seconds.
        go.transform.localScale = new Vector3(0.7f, 0.7f);
        go.transform.DOScale(Vector3.one, 0.1f)
            .SetId<Tweener>(MiscUIDOAnimation.BtnId)
            .OnComplete<Tweener>(new TweenCallback(MiscUIDOAnimation.HideTween));
    }

    private static void HideTween()
    {
        // This kills every tween tagged with the shared id, so presses that overlap on different
        // buttons stop each other's tweens.
        DOTween.Kill(MiscUIDOAnimation.BtnId, false);
    }
}
