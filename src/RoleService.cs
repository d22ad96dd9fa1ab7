using UnityEngine;

/// <summary>
/// The role that runs the level.
/// </summary>
public class RoleService : SingletonNoMono<RoleService>
{
    private Role runningRole;

    /// <summary>The running role; made for the current role when there is none.</summary>
    public Role GetRunningRole()
    {
        if (!runningRole)
        {
            int id = DataCenter.Instance.RoleDataHandle.curRoleID;
            GameObject go = Object.Instantiate(Resources.Load<GameObject>("Role/" + id));
            go.name = "Role" + id;
            runningRole = go.GetComponent<Role>();
            runningRole.GetItemBox = go.transform.Find("GetItemBox").GetComponent<BoxCollider>();
            runningRole.AnimController = go.GetComponent<AnimController>();
        }
        return runningRole;
    }
}
