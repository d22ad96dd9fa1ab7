using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A game state: it owns the UI pages made while it is current.
/// </summary>
public class GameStateBase
{
    private readonly Dictionary<Type, UIBoxBase> pages = new Dictionary<Type, UIBoxBase>();

    public virtual void Enter()
    {
    }

    public void Leave()
    {
        foreach (UIBoxBase page in new List<UIBoxBase>(pages.Values))
        {
            if (page.pIsShow)
            {
                page.Hide();
            }
        }
        foreach (UIBoxBase page in pages.Values)
        {
            UnityEngine.Object.Destroy(page.gameObject);
        }
        pages.Clear();
    }

    /// <summary>
    /// The state's page of type T, made once from its prefab; data, when given, goes to SetStateData.
    /// </summary>
    public T CreateAndGetUIPage<T>(object data = null) where T : UIBoxBase
    {
        T page = GetUIPage<T>();
        if (!page)
        {
            UIAttribute attribute = (UIAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(UIAttribute));
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(attribute != null ? attribute.path : "UI/" + typeof(T).Name));
            go.name = typeof(T).Name;
            go.transform.SetParent(GameStateManager.Instance.UIRoot);
            go.SetActive(false);
            page = go.GetComponent<T>();
            pages[typeof(T)] = page;
            page.Create();
        }
        if (data != null)
        {
            page.SetStateData(data);
        }
        return page;
    }

    public T GetUIPage<T>() where T : UIBoxBase
    {
        UIBoxBase page;
        pages.TryGetValue(typeof(T), out page);
        return page as T;
    }
}
