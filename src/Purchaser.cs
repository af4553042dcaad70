/*
 * Connects the game to the store for a single non-consumable "noads" product, and turns ads off
 * once it is bought. Awake publishes the instance in p, and Start asks the store to initialize. A
 * purchase can start only after OnInitialized has stored the controller; the store's answer then
 * arrives through ProcessPurchase or OnPurchaseFailed.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
	public static Purchaser p;
	public static string kProductIDNoAds = "noads";

	private IStoreController storeController;

	void Awake ()
	{
		p = this;
	}

	void Start ()
	{
		// The store knows one product: the no-ads purchase, bought once and kept.
		UnityPurchasing.Initialize (this, ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ())
			.AddProduct (kProductIDNoAds, ProductType.NonConsumable));
	}

	public void BuyNoAds ()
	{
		// Before the store has called OnInitialized, a press is only logged and nothing is bought.
		if (storeController == null) {
			Debug.Log ("BuyNoAds: the store is not ready");
			return;
		}
		storeController.InitiatePurchase (kProductIDNoAds);
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
	}

	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("Purchasing failed to initialize: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		if (args.purchasedProduct.definition.id == kProductIDNoAds) {
			DataSave.Ads = false;
		}
		// Complete is returned for every product, even one that is not "noads", which changes
		// nothing.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason reason)
	{
		Debug.Log ("Purchase of " + product.definition.id + " failed: " + reason);
	}
}
