using UnityEngine;

/// <summary>
/// Relays the billing plugin's callbacks into the static fields below. The menu (Check_IAB_Done)
/// polls them: a completed purchase with a verification result decides the coins there, and the
/// menu clears the fields once it has dealt with the purchase.
/// </summary>
public class SmartIAPListener : MonoBehaviour {

	/// <summary>
	/// Set to 1 when a purchase is paid; the menu sets it back to 0.
	/// </summary>
	static public int g_n_complete;
	/// <summary>
	/// Set to 1 when the store's verification answered (its text in g_str_server_verify).
	/// </summary>
	static public int g_n_post_pass;
	/// <summary>
	/// Set to 1 when the store's verification could not be reached.
	/// </summary>
	static public int g_n_post_fail;
	static public string g_str_server_verify = string.Empty;
	static public string g_item_orderID = string.Empty;
	static public string g_itm_sku = string.Empty;
	static public string g_item_purchaseTime = string.Empty;
	static public string g_item_payload = string.Empty;

	void OnEnable() {
		SmartIAP.OnPurchaseFailed += OnPurchaseFailed;
		SmartIAP.OnPurchaseCompleted += OnPurchaseCompleted;
		SmartIAP.OnPurchaseVerified += OnPurchaseVerified;
		SmartIAP.OnPurchaseVerifyFailed += OnPurchaseVerifyFailed;
	}

	void OnDisable() {
		SmartIAP.OnPurchaseFailed -= OnPurchaseFailed;
		SmartIAP.OnPurchaseCompleted -= OnPurchaseCompleted;
		SmartIAP.OnPurchaseVerified -= OnPurchaseVerified;
		SmartIAP.OnPurchaseVerifyFailed -= OnPurchaseVerifyFailed;
	}

	/// <summary>
	/// An unpaid purchase sets nothing, so the menu adds nothing.
	/// </summary>
	void OnPurchaseFailed(string sku, string err) {
		Debug.Log(GetType().ToString() + " - OnPurchaseFailed() Fired. sku: " + sku + ", Error: " + err);
	}

	void OnPurchaseCompleted(SmartIAPPurchase purchase) {
		g_item_orderID = purchase.orderId;
		g_itm_sku = purchase.sku;
		g_item_purchaseTime = purchase.purchaseTime;
		g_item_payload = purchase.payload;
		g_n_complete = 1;
	}

	void OnPurchaseVerified(SmartIAPPurchase purchase, string answer) {
		g_str_server_verify = answer;
		g_n_post_pass = 1;
	}

	void OnPurchaseVerifyFailed(SmartIAPPurchase purchase, string err) {
		g_n_post_fail = 1;
	}
}
