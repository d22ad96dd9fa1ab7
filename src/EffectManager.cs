using UnityEngine;

/// <summary>
/// Places effect prefabs: under a transform, or at its position in the level.
/// </summary>
public class EffectManager : MonoSingleton<EffectManager>
{
    /// <summary>
    /// Places the effect; loop marks an effect that runs until it is stopped (placeholder effects have
    /// no length of their own).
    /// </summary>
    public GameObject PlayEffect(Transform parent, string effectName, bool loop, bool worldSpace)
    {
        GameObject effect = Object.Instantiate(Resources.Load<GameObject>("Effect/" + effectName));
        effect.name = effectName;
        if (worldSpace)
        {
            effect.transform.position = parent.position;
        }
        else
        {
            effect.transform.SetParent(parent);
        }
        return effect;
    }
}
