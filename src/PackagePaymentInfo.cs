/// <summary>
/// The pack a gift panel offers: its shop row, what it orders, and whether the revive panel follows.
/// </summary>
public class PackagePaymentInfo
{
    public int ShopID;
    public EIAPAction payAction;
    /// <summary>1: the revive panel follows the pack.</summary>
    public int JumpFlag;
}
