using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the gift panels share: their elements, click latches, reward timer and effects.
/// </summary>
public class GiftControlObject
{
    public UIImage GiftBG;
    public UIButton SureBtn;
    public UIButton CancelBtn;
    public UIImage BGTitle;
    public UIImage PayInfo;
    public UIImage AdInfo;
    public UIImage ButtonInfo;
    public UIImage InfoDetail;
    public UIImage InfoDetail_small;
    public UIText TXTID;
    public UIImage LinquBtnSpace;
    public Transform EffectTf;
    public Transform EffectTf2;
    public Transform EffectTf3;
    public Transform EffectTf_Btn;
    public Transform EffectTf_Bg;

    public PackagePaymentInfo ppInfo;
    public bool SureClick;
    public bool ButtonClickLock;
    public Dictionary<int, int> propDictionary;
    /// <summary>The timer that ends the reward display.</summary>
    public Timer ShowTime;
    /// <summary>How long the reward shows before the panel moves on, in seconds.</summary>
    public float showTime = 1f;
    public int EffectTfID;
    public int EffectTfID3;
    public Vector3 org_pos = new Vector3(0f, -260f, 0f);
    public Vector3 small_pos = new Vector3(0f, -160f, 0f);

    private readonly List<int> effectIds = new List<int>();

    /// <summary>
    /// A reused panel starts clean: no pending reward timer or latches; ppInfo stays, and StartEffect
    /// replaces the effects.
    /// </summary>
    public void Init(UIBoxBase panel)
    {
        ShowTime = null;
        propDictionary = null;
        SureClick = false;
        ButtonClickLock = false;
    }

    public void StartEffect()
    {
        StopEffect();
        EffectTfID = MiscUIAnimationManager.Instance.PlayEffect(EffectTf, "UI_gift_light");
        effectIds.Add(EffectTfID);
        effectIds.Add(MiscUIAnimationManager.Instance.PlayEffect(EffectTf2, "UI_gift_star"));
        effectIds.Add(MiscUIAnimationManager.Instance.PlayEffect(EffectTf_Btn, "UI_gift_button"));
        effectIds.Add(MiscUIAnimationManager.Instance.PlayEffect(EffectTf_Bg, "UI_gift_bg"));
    }

    public void StopEffect()
    {
        foreach (int id in effectIds)
        {
            MiscUIAnimationManager.Instance.StopEffect(id);
        }
        effectIds.Clear();
        MiscUIAnimationManager.Instance.StopEffect(EffectTfID3);
    }

    /// <summary>The reward effect; its id.</summary>
    public int PlayGetEffect()
    {
        return MiscUIAnimationManager.Instance.PlayEffect(EffectTf3, "UI_gift_get");
    }

    /// <summary>
    /// PackageType 0 shows the price and the button's label; any other shows the plain button space.
    /// </summary>
    public void PayInfoWithButtonControl()
    {
        bool priced = SingletonNoMono<SystemCaller>.Instance.PackageType() == 0;
        PayInfo.gameObject.SetActive(priced);
        ButtonInfo.gameObject.SetActive(priced);
        LinquBtnSpace.gameObject.SetActive(!priced);
    }

    /// <summary>
    /// Called every frame: moves the reward timer on unscaled time, since the panels pause play.
    /// </summary>
    public void TimeControl()
    {
        if (ShowTime != null)
        {
            ShowTime.Tick(Time.unscaledDeltaTime);
        }
    }
}
