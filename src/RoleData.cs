/// <summary>
/// A role row: its changer's model and its price (costType is a PropData id; 0 = gift package only).
/// </summary>
public class RoleData
{
    public int changerId;
    public int costType;
    public int costValue;
}
