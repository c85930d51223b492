// Stand-in for the billing service (not rebuilt): every purchase answers unpaid unless a test supplies a paid answer.
using System;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}

public static class PELDERIXInAppPurchases
{
    /// <summary>Set only by tests (null by default): when it returns true for a sku, that purchase answers paid.</summary>
    public static Func<string, bool> TestPaidAnswer;

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        if (TestPaidAnswer != null && TestPaidAnswer(sku)) listener.PurchaseSuccessful(sku);
        else listener.PurchaseFailed(sku);
    }
}
