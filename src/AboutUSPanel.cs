/*
 * Builds an "about us" panel that shows the game name, developer, telephone, version and
 * statement. OnCreate wires the close button and caches the text elements. Each OnShow then
 * toggles the company and telephone rows, plays an open sound and refills every text from
 * SystemCaller. ShowInfo writes through the fields cached in OnCreate, so it must run after
 * creation.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 关于我们信息界面
/// </summary>
public class AboutUSPanel : UIBoxBase {
    private UIText GameName;  //游戏名称
    private UIText Company; //公司名称
    private UIText Telephone; //公司电话

    private UIText Version;   //游戏版本

    private UIText StateMents; //游戏声明

    public AboutUSPanel() { }

    protected override void OnCreate()
    {
        base.OnCreate();
        // The click handler receives the clicked object and acts on its name, not on which button
        // was bound.
        GetElement<UIButton>("Close").OnBindEventClick(ButtonClick);
        GameName = GetElement<UIText>("GameInfoList/GameName");
        Company = GetElement<UIText>("GameInfoList/Company");
        Telephone = GetElement<UIText>("GameInfoList/Telephone");
        Version = GetElement<UIText>("GameInfoList/Version");
        StateMents = GetElement<UIText>("StateMents");
    }

    protected override void OnShow()
    {
        base.OnShow();
        //点击后 展示关于我们
        if (SingletonNoMono<SystemCaller>.Instance.AboutInfoSimple_Function() == 1)
        {
            // Only a result of exactly 1 shows the company and telephone rows; any other value
            // hides them.
            ShowMore(true);
        }
        else
        {
            ShowMore(false);
        }
        AudioManager.Instance.PlayAudio("UI_common_open", DataCenter.Instance.PlayerData.UICameraTrans, false, false, EnumDataDef.AudioType.Sound);
        ShowInfo();
    }

    /// <summary>
    /// 当简易版关于我们
    /// </summary>
    public void ShowMore(bool flag)
    {
        // Rows are found by path on every call, and each label row (CP, Tel) is toggled together
        // with its value text.
        GetElement<UIText>("GameInfoList/CP").gameObject.SetActive(flag);
        GetElement<UIText>("GameInfoList/Company").gameObject.SetActive(flag);
        GetElement<UIText>("GameInfoList/Tel").gameObject.SetActive(flag);
        GetElement<UIText>("GameInfoList/Telephone").gameObject.SetActive(flag);
    }

    /// <summary>
    /// 显示关于我们信息
    /// </summary>
    public void ShowInfo()
    {
        // The texts are refetched on each show, so changed values appear the next time the panel
        // opens.
        GameName.SetText(SingletonNoMono<SystemCaller>.Instance.GameName_Function());
        Company.SetText(SingletonNoMono<SystemCaller>.Instance.Developers_Function());
        Telephone.SetText(SingletonNoMono<SystemCaller>.Instance.PhoneNum_Function());
        Version.SetText(SingletonNoMono<SystemCaller>.Instance.Version_Function());
        StateMents.SetText(SingletonNoMono<SystemCaller>.Instance.StateMent_Function());
    }

    public void ButtonClick(GameObject go)
    {
        // A clicked object with any other name does nothing.
        if (go.name.Equals("Close"))
        {
            AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans, false, false, EnumDataDef.AudioType.Sound);
            Hide();
        }
    }
}
