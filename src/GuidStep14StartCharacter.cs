/*
 * Builds guide 14's click order. The arrow comes presses times, then the role button, then begin;
 * finishing sets guide group 4.
 */
using System.Collections.Generic;

/// <summary>
/// Guide 14: walk to the role with the arrow, get it, and begin.
/// </summary>
public class GuidStep14StartCharacter : GuideStepBase
{
    public GuidStep14StartCharacter(UIButton arrow, UIButtonDot roleButton, UIButton begin, int presses)
        : base(14, Steps(arrow, roleButton, begin, presses))
    {
    }

    private static List<UIButton> Steps(UIButton arrow, UIButtonDot roleButton, UIButton begin, int presses)
    {
        List<UIButton> steps = new List<UIButton>();
        // With presses 2 the order is arrow, arrow, role, begin. With 0 or fewer, only role and
        // begin remain.
        for (int i = 0; i < presses; i++)
        {
            steps.Add(arrow);
        }
        steps.Add(roleButton);
        steps.Add(begin);
        return steps;
    }

    protected override void Record(PlayerData playerData)
    {
        // The base saves after this. Index 4 lies within GuideGroup's six slots.
        playerData.GuideGroup[4] = 1;
    }
}
