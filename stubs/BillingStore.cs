// Stand-in for the app store's billing service: it takes no money and answers unpaid. Only a test's
// own call sets Paid.
using UnityEngine;

public static class BillingStore
{
    public static bool Paid;

    /// <summary>Asks the store to charge for an item; true when it was paid.</summary>
    public static bool Pay(int item)
    {
        Debug.Log("billing: item " + item + (Paid ? " paid" : " unpaid"));
        return Paid;
    }
}
