using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A guide: it points at its buttons in order, moves on as each is clicked, and records itself in
/// the player's data when the last one is.
/// </summary>
public abstract class GuideStepBase
{
    private readonly int guideId;
    private readonly List<UIButton> steps;
    private int next;

    protected GuideStepBase(int guideId, List<UIButton> steps)
    {
        this.guideId = guideId;
        this.steps = steps;
    }

    /// <summary>The button that the guide points at now; null when it is done.</summary>
    public UIButton Target
    {
        get { return next < steps.Count ? steps[next] : null; }
    }

    public void Begin()
    {
        for (int i = 0; i < steps.Count; i++)
        {
            if (steps.IndexOf(steps[i]) == i)
            {
                steps[i].OnBindEventClick(OnClick);
            }
        }
        Point();
    }

    protected abstract void Record(PlayerData playerData);

    private void OnClick(GameObject go)
    {
        if (Target == null || go != Target.gameObject)
        {
            return;
        }
        next++;
        if (Target == null)
        {
            PlayerData playerData = DataCenter.Instance.PlayerData;
            Record(playerData);
            DataCenter.Instance.PlayerData = playerData;
        }
        Point();
    }

    private void Point()
    {
        Debug.Log(Target != null ? string.Format("guide {0}: press {1}", guideId, Target.name) : string.Format("guide {0}: done", guideId));
    }
}
