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
        BtnId = "1001";
        // The press snaps the scale down to 0.7 here so the tween below can grow it back to full
        // size in 0.1 seconds.
        go.transform.localScale = new Vector3(0.7f, 0.7f);
        go.transform.DOScale(Vector3.one, 0.1f)
            .SetId(BtnId)
            .OnComplete(HideTween);
    }

    private static void HideTween()
    {
        // This completes and kills every tween tagged with the shared id, so a press that overlaps
        // another ends at full size rather than stopping shrunk.
        DOTween.Kill(BtnId, true);
    }
}
