using System;

/// <summary>
/// The shop: the page it is given shows.
/// </summary>
public class ShopPanel : UIBoxBase
{
    public override void SetStateData(object data, UIBoxBase box = null)
    {
        foreach (ShopPage page in Enum.GetValues(typeof(ShopPage)))
        {
            transform.Find(page.ToString()).gameObject.SetActive(page.Equals(data));
        }
    }
}
