// Stand-in for the SmartIAP plugin (in-app billing): no store. Every purchase answers unpaid; only a
// test's own call (PayPending) completes the pending purchase as paid, and then the game's own
// checks decide what it gets. Its events reach the game through the project's SmartIAPListener.
using System;

/// <summary>A completed purchase as the store reports it.</summary>
public class SmartIAPPurchase
{
    public string orderId;
    public string sku;
    /// <summary>Milliseconds since 1970 (UTC), as text.</summary>
    public string purchaseTime;
    public string payload;
}

public class SmartIAP
{
    static SmartIAP instance;

    /// <summary>The purchase of that sku was not paid (the error says why).</summary>
    public static event Action<string, string> OnPurchaseFailed;
    /// <summary>A purchase was paid.</summary>
    public static event Action<SmartIAPPurchase> OnPurchaseCompleted;
    /// <summary>The store's verification of a paid purchase answered with that text.</summary>
    public static event Action<SmartIAPPurchase, string> OnPurchaseVerified;
    /// <summary>The store's verification of a paid purchase could not be reached (the error says why).</summary>
    public static event Action<SmartIAPPurchase, string> OnPurchaseVerifyFailed;

    public static SmartIAP Instance()
    {
        if (instance == null) instance = new SmartIAP();
        return instance;
    }

    /// <summary>The sku last asked for and not yet paid; null when none.</summary>
    public static string PendingSku { get; private set; }

    /// <summary>Asks to buy the sku: it answers unpaid.</summary>
    public void Purchase(string sku)
    {
        PendingSku = sku;
        if (OnPurchaseFailed != null) OnPurchaseFailed(sku, "unpaid");
    }

    /// <summary>
    /// For tests only: the pending purchase is paid under orderId, and the store's verification
    /// answers verifyAnswer (or cannot be reached when it is null). False when nothing is pending.
    /// </summary>
    public static bool PayPending(string orderId, string verifyAnswer)
    {
        if (PendingSku == null) return false;
        SmartIAPPurchase p = new SmartIAPPurchase();
        p.orderId = orderId;
        p.sku = PendingSku;
        p.purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
        p.payload = string.Empty;
        PendingSku = null;
        if (OnPurchaseCompleted != null) OnPurchaseCompleted(p);
        if (verifyAnswer != null)
        {
            if (OnPurchaseVerified != null) OnPurchaseVerified(p, verifyAnswer);
        }
        else if (OnPurchaseVerifyFailed != null) OnPurchaseVerifyFailed(p, "couldn't connect to host");
        return true;
    }
}
