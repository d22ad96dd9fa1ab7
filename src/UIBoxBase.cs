using DG.Tweening;
using UnityEngine;

/// <summary>
/// The base of the UI panels: made once by its state, then shown and hidden.
/// </summary>
public class UIBoxBase : MonoBehaviour
{
    public bool pIsShow;

    public void Create()
    {
        OnCreate();
    }

    protected virtual void OnCreate()
    {
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    public virtual void SetStateData(object data, UIBoxBase box = null)
    {
    }

    public virtual void PlayShowAnimation()
    {
        transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        transform.DOScale(Vector3.one, 0.2f);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        pIsShow = true;
        OnShow();
        PlayShowAnimation();
    }

    /// <summary>
    /// OnHide runs last, so a panel that its own OnHide shows again stays shown.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        pIsShow = false;
        OnHide();
    }

    public T GetElement<T>(string path) where T : Component
    {
        return transform.Find(path).GetComponent<T>();
    }

    /// <summary>
    /// The element of that name beside the template (the template itself when it has that name);
    /// a copy of the template under that name when there is none yet.
    /// </summary>
    public T AddElement<T>(GameObject template, string name) where T : Component
    {
        Transform parent = template.transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name == name)
            {
                return parent.GetChild(i).GetComponent<T>();
            }
        }
        GameObject go = Object.Instantiate(template);
        go.name = name;
        go.transform.SetParent(parent);
        return go.GetComponent<T>();
    }

    public T ShowPanel<T>(object data = null) where T : UIBoxBase
    {
        T panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<T>(data);
        panel.Show();
        return panel;
    }

    public void HidePanel<T>() where T : UIBoxBase
    {
        T panel = GameStateManager.Instance.pCurrentGS.GetUIPage<T>();
        if (panel && panel.pIsShow)
        {
            panel.Hide();
        }
    }
}
