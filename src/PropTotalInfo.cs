using EnumDataDef;
using UnityEngine;

/// <summary>
/// A prop notice: which prop and of what kind.
/// </summary>
public class PropTotalInfo
{
    public int ID;
    public GameOtherInfo SubMode;

    public PropTotalInfo(int id, Vector3 position, int count, GameOtherInfo subMode, int param = 0)
    {
        ID = id;
        SubMode = subMode;
    }
}
