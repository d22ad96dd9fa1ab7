/// <summary>
/// A prop row: the name in a price tip and the name on its own.
/// </summary>
public class PropData
{
    public string tips;
    public string name;
}
