using System.Collections.Generic;

/// <summary>
/// The roles: each RoleData role's level (0 = locked) and the current role.
/// </summary>
public class RoleDataHandle
{
    public const int MaxLevel = 5;

    public Dictionary<int, int> RoleStateDic = new Dictionary<int, int>();
    public int curRoleID = 1101;

    public RoleDataHandle()
    {
        foreach (int id in ConfigDataT<RoleData>.dataMap.Keys)
        {
            RoleStateDic[id] = id == curRoleID ? 1 : 0;
        }
    }

    public bool CheckRoleUnlock(int id)
    {
        int level;
        return RoleStateDic.TryGetValue(id, out level) && level > 0;
    }

    public bool CheckIsLevelMax(int id)
    {
        int level;
        return RoleStateDic.TryGetValue(id, out level) && level >= MaxLevel;
    }
}
