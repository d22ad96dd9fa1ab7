using System;
using UnityEngine;

/// <summary>
/// A message with a confirm button, and a cancel button for a question.
/// </summary>
public class TipPanel : UIBoxBase
{
    /// <summary>Runs on confirm; set after the tip is shown, so each show starts without one.</summary>
    public Action<GameObject> OnTipConfirm;

    protected override void OnCreate()
    {
        GetElement<UIButton>("ConfirmBtn").OnBindEventClick(ButtonClick);
        GetElement<UIButton>("CancelBtn").OnBindEventClick(ButtonClick);
    }

    public override void SetStateData(object data, UIBoxBase box = null)
    {
        TipData tip = (TipData)data;
        GetElement<UIText>("Text").SetText(tip.text);
        GetElement<UIButton>("CancelBtn").gameObject.SetActive(tip.type == TipType.ConfirmCancle);
    }

    protected override void OnShow()
    {
        OnTipConfirm = null;
    }

    void ButtonClick(GameObject go)
    {
        Action<GameObject> confirm = OnTipConfirm;
        Hide();
        if (go.name.Equals("ConfirmBtn") && confirm != null)
        {
            confirm(go);
        }
    }
}
