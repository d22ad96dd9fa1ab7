using System.Collections.Generic;

/// <summary>
/// Orders items through the billing store and tells the registered listeners how it went.
/// </summary>
public class PurchaseManager : SingletonNoMono<PurchaseManager>
{
    private readonly List<IPurchase> listeners = new List<IPurchase>();

    public void RegisterNotify(IPurchase listener)
    {
        if (!listeners.Contains(listener))
        {
            listeners.Add(listener);
        }
    }

    public void UnRegisterNotify(IPurchase listener)
    {
        listeners.Remove(listener);
    }

    public void OrderItem(int type)
    {
        bool paid = BillingStore.Pay(type);
        foreach (IPurchase listener in listeners.ToArray())
        {
            if (paid)
            {
                listener.onPurchaseSuccessed(type);
            }
            else
            {
                listener.onPurchaseFailed();
            }
        }
    }
}
