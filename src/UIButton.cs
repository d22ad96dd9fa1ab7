using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A button: a press plays the press tween, a click tells every bound handler.
/// </summary>
public class UIButton : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    private Action<GameObject> onClick;

    public void OnBindEventClick(Action<GameObject> handler)
    {
        onClick += handler;
    }

    public void SetPosition(Vector3 position)
    {
        transform.localPosition = position;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        MiscUIDOAnimation.BtnDownAnimation(gameObject);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
