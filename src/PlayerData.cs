using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's props, offered goods, guides and flags.
/// </summary>
public class PlayerData
{
    private static Transform uiCamera;

    /// <summary>Prop id to amount.</summary>
    public Dictionary<int, int> Props = new Dictionary<int, int>();
    /// <summary>The goods still offered.</summary>
    public List<int> GoodsIDList = new List<int> { 65, 66, 67 };
    public int[] DailyNum;
    public bool IsThirdPassFirstWin;
    public List<int> FinishedGuides = new List<int>();
    public int[] GuideGroup = new int[6];
    public int SuperQiangBought;

    /// <summary>The UI camera's transform; not saved.</summary>
    [JsonIgnore]
    public Transform UICameraTrans
    {
        get
        {
            if (!uiCamera)
            {
                uiCamera = new GameObject("UICamera").transform;
            }
            return uiCamera;
        }
    }

    /// <summary>
    /// A RoleData id unlocks that role (whatever the amount), a pet id that pet; any other id adds
    /// the amount to that prop.
    /// </summary>
    public void AllAdd(int id, int amount)
    {
        if (ConfigDataT<RoleData>.dataMap.ContainsKey(id))
        {
            RoleDataHandle roles = DataCenter.Instance.RoleDataHandle;
            if (!roles.CheckRoleUnlock(id))
            {
                roles.RoleStateDic[id] = 1;
            }
        }
        else if (PetDataHandle.IsPetId(id))
        {
            PetDataHandle pets = DataCenter.Instance.PetDataHandle;
            if (!pets.CheckPetUnlock(id))
            {
                pets.UnlockedPets.Add(id);
            }
        }
        else
        {
            int have;
            Props.TryGetValue(id, out have);
            Props[id] = have + amount;
        }
    }

    /// <summary>
    /// Takes the amount of a prop; false, and nothing taken, when the player has less.
    /// </summary>
    public bool MinusProp(int id, int amount)
    {
        int have;
        Props.TryGetValue(id, out have);
        if (have < amount)
        {
            return false;
        }
        Props[id] = have - amount;
        return true;
    }

    /// <summary>
    /// Whether the activity of that index runs, as the activity server last answered.
    /// </summary>
    public bool ActivityIndexControl(int index)
    {
        return MonoSingleton<ActivityOnlineCtl>.Instance.RunningActivities.Contains(index);
    }
}
