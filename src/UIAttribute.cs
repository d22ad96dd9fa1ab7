using System;

/// <summary>
/// The prefab path of a panel.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class UIAttribute : Attribute
{
    public string path;

    public UIAttribute(string path)
    {
        this.path = path;
    }
}
