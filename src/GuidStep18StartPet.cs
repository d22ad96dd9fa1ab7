/*
 * Guide 18 waits for one press of the pet button, then marks guide group 5.
 */
using System.Collections.Generic;

/// <summary>
/// Guide 18: open the pets.
/// </summary>
public class GuidStep18StartPet : GuideStepBase
{
    public GuidStep18StartPet(UIButton petButton)
        : base(18, new List<UIButton> { petButton })
    {
    }

    protected override void Record(PlayerData playerData)
    {
        // Index 5 is the last of GuideGroup's six slots.
        playerData.GuideGroup[5] = 1;
    }
}
