// Stand-in for the Unibill in-app billing plug-in (not here; billing: it answers UNPAID). Initialise reads
// the inventory file Resources/unibillInventory.json ({"items":[{"id","name","price"}]}) and raises
// onBillerReady. initiatePurchase answers onPurchaseFailed (unpaid) unless a test's own call to
// SetPaidForTest has set that product paid; then onPurchaseCompleteEvent is raised and the product's
// purchase count rises. restoreTransactions answers on the next frame: it re-raises onPurchaseCompleteEvent
// for every product the store account owns, then onTransactionsRestored(true); clearTransactions forgets the
// local receipts (the store account keeps them, as a store does).
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public enum UnibillState { SUCCESS, CRITICAL_ERROR }

public class PurchasableItem
{
	internal PurchasableItem (string id, string name, string price, bool available)
	{
		Id = id;
		this.name = name;
		localizedPriceString = price;
		AvailableToPurchase = available;
	}

	public string Id { get; private set; }
	public string name { get; private set; }
	public string localizedPriceString { get; private set; }
	public bool AvailableToPurchase { get; private set; }
}

public class PurchaseEvent
{
	internal PurchaseEvent (PurchasableItem item, string receipt)
	{
		PurchasedItem = item;
		Receipt = receipt;
	}

	public PurchasableItem PurchasedItem { get; private set; }
	public string Receipt { get; private set; }
}

public class PurchaseFailedEvent
{
	internal PurchaseFailedEvent (PurchasableItem item, string reason)
	{
		PurchasedItem = item;
		Reason = reason;
	}

	public PurchasableItem PurchasedItem { get; private set; }
	public string Reason { get; private set; }
}

public static class Unibiller
{
	const string InventoryPath = "unibillInventory.json";

	static PurchasableItem[] items = new PurchasableItem[0];
	static readonly Dictionary<string, int> receipts = new Dictionary<string, int> ();
	static readonly HashSet<string> storeAccount = new HashSet<string> ();
	static readonly HashSet<string> paidForTest = new HashSet<string> ();

	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseDeferred;

	public static PurchasableItem[] AllPurchasableItems { get { return (PurchasableItem[])items.Clone (); } }

	public static void Initialise ()
	{
		UnibillState state = UnibillState.SUCCESS;
		try {
			items = ReadInventory ();
			Debug.Log ("[Unibill] ready with " + items.Length + " products");
		} catch (Exception e) {
			items = new PurchasableItem[0];
			state = UnibillState.CRITICAL_ERROR;
			Debug.LogError ("[Unibill] cannot read the inventory: " + e.Message);
		}
		if (onBillerReady != null) onBillerReady (state);
	}

	static PurchasableItem[] ReadInventory ()
	{
		TextAsset file = Resources.Load (InventoryPath) as TextAsset;
		if (file == null) throw new InvalidOperationException ("Resources/" + InventoryPath + " not found");
		List<PurchasableItem> list = new List<PurchasableItem> ();
		using (JsonDocument doc = JsonDocument.Parse (file.text)) {
			foreach (JsonElement item in doc.RootElement.GetProperty ("items").EnumerateArray ())
				list.Add (new PurchasableItem (item.GetProperty ("id").GetString (), item.GetProperty ("name").GetString (), item.GetProperty ("price").GetString (), true));
		}
		return list.ToArray ();
	}

	static PurchasableItem ItemById (string id) { return Array.Find (items, i => i.Id == id); }

	public static int GetPurchaseCount (PurchasableItem item) { return item == null ? 0 : GetPurchaseCount (item.Id); }

	public static int GetPurchaseCount (string id) { return id != null && receipts.TryGetValue (id, out int n) ? n : 0; }

	public static void initiatePurchase (string id, string developerPayload)
	{
		PurchasableItem item = ItemById (id);
		if (item == null) {
			Debug.Log ("[Unibill] purchase of unknown product " + id + " failed");
			if (onPurchaseFailed != null) onPurchaseFailed (new PurchaseFailedEvent (new PurchasableItem (id, id, "", false), "UNKNOWN_PRODUCT: " + id + " is not in the inventory"));
			return;
		}
		if (!paidForTest.Contains (id)) {
			Debug.Log ("[Unibill] purchase of " + id + " not paid");
			if (onPurchaseFailed != null) onPurchaseFailed (new PurchaseFailedEvent (item, "UNPAID: the store took no payment for " + id));
			return;
		}
		storeAccount.Add (id);
		Complete (item, false);
	}

	static void Complete (PurchasableItem item, bool restored)
	{
		if (!restored || GetPurchaseCount (item.Id) == 0) receipts[item.Id] = GetPurchaseCount (item.Id) + 1;
		Debug.Log ("[Unibill] purchase of " + item.Id + (restored ? " restored" : " complete"));
		if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent (new PurchaseEvent (item, "test-receipt:" + item.Id + ":" + receipts[item.Id]));
	}

	/// <summary>The store answers a restore later, as a store does: on the next frame.</summary>
	public static void restoreTransactions ()
	{
		Debug.Log ("[Unibill] restoring " + storeAccount.Count + " owned products");
		new GameObject ("[Unibill]").AddComponent<UnibillRestoreAnswer> ();
	}

	internal static void AnswerRestore ()
	{
		foreach (string id in new List<string> (storeAccount)) {
			PurchasableItem item = ItemById (id);
			if (item != null) Complete (item, true);
		}
		if (onTransactionsRestored != null) onTransactionsRestored (true);
	}

	public static void clearTransactions ()
	{
		receipts.Clear ();
		Debug.Log ("[Unibill] local transactions cleared");
	}

	/// <summary>FOR TESTS ONLY: the store will take payment for this product, so initiatePurchase of it
	/// completes. Nothing else lets a purchase pass.</summary>
	public static void SetPaidForTest (string id) { paidForTest.Add (id); }

	/// <summary>For hosts and tests: a fresh device and store account (no handlers, items, receipts or paid products).</summary>
	public static void Reset ()
	{
		onBillerReady = null;
		onTransactionsRestored = null;
		onPurchaseCompleteEvent = null;
		onPurchaseFailed = null;
		onPurchaseDeferred = null;
		items = new PurchasableItem[0];
		receipts.Clear ();
		storeAccount.Clear ();
		paidForTest.Clear ();
	}
}

/// <summary>Brings the store's answer to a restore on the frame after it was asked.</summary>
internal sealed class UnibillRestoreAnswer : MonoBehaviour
{
	void Update ()
	{
		Destroy (gameObject);
		Unibiller.AnswerRestore ();
	}
}
