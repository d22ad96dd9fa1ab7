using System;

/// <summary>
/// The tasks: the page it is given shows.
/// </summary>
public class TaskPanel : UIBoxBase
{
    public override void SetStateData(object data, UIBoxBase box = null)
    {
        foreach (TaskState page in Enum.GetValues(typeof(TaskState)))
        {
            transform.Find(page.ToString()).gameObject.SetActive(page.Equals(data));
        }
    }
}
