using System.Collections.Generic;

/// <summary>
/// The pets: the ones unlocked and the current one (0 = none).
/// </summary>
public class PetDataHandle
{
    public List<int> UnlockedPets = new List<int>();
    public int curPetId;

    /// <summary>Pet ids run from 50001 to 50999.</summary>
    public static bool IsPetId(int id)
    {
        return id > 50000 && id < 51000;
    }

    public bool CheckPetUnlock(int id)
    {
        return UnlockedPets.Contains(id);
    }
}
