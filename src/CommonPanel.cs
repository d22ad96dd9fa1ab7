/// <summary>
/// A UI page that adds no members to UIBoxBase.
/// </summary>
public class CommonPanel : UIBoxBase
{
}
