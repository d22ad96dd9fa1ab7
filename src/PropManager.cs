/*
 * Keeps the IProp listeners and passes each prop notice to all of them, after logging its ID and
 * SubMode.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands prop notices to the registered listeners.
/// </summary>
public class PropManager : MonoSingleton<PropManager>
{
    private readonly List<IProp> listeners = new List<IProp>();

    public void RegisterNotify(IProp listener)
    {
        // A second registration is ignored, so a listener gets each notice once.
        if (!listeners.Contains(listener))
        {
            listeners.Add(listener);
        }
    }

    public void UnRegisterNotify(IProp listener)
    {
        listeners.Remove(listener);
    }

    public void PropDetailItem(PropTotalInfo info)
    {
        Debug.Log(string.Format("prop: {0} {1}", info.ID, info.SubMode));
        // Loops over a copy, so a listener may register or unregister during a notice.
        foreach (IProp listener in listeners.ToArray())
        {
            listener.PropDetailInfo(info);
        }
    }
}
