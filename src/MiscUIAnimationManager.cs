/*
 * Gives each effect placed through EffectManager a new id and keeps it, so callers stop it later
 * by that id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The looping UI effects, by id.
/// </summary>
public class MiscUIAnimationManager : SingletonNoMono<MiscUIAnimationManager>
{
    private readonly Dictionary<int, GameObject> effects = new Dictionary<int, GameObject>();
    private int lastId;

    public int PlayEffect(Transform parent, string effectName)
    {
        // Ids start at 1 and rise with each call, so 0 is never issued. Stopping 0 or an already
        // stopped id does nothing.
        effects[++lastId] = MonoSingleton<EffectManager>.Instance.PlayEffect(parent, effectName, true, false);
        return lastId;
    }

    public void StopEffect(int id)
    {
        GameObject effect;
        if (effects.TryGetValue(id, out effect))
        {
            Object.Destroy(effect);
            effects.Remove(id);
        }
    }
}
