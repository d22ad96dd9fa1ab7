/*
 * Guide 11 waits for one press of the role button, then adds 11 to the finished guides.
 */
using System.Collections.Generic;

/// <summary>
/// Guide 11: press the role button.
/// </summary>
public class GuidStep11StartCharacter : GuideStepBase
{
    public GuidStep11StartCharacter(UIButtonDot roleButton)
        : base(11, new List<UIButton> { roleButton })
    {
    }

    protected override void Record(PlayerData playerData)
    {
        // The base saves the player data after this runs.
        playerData.FinishedGuides.Add(11);
    }
}
