/*
 * Forwards store purchase outcomes to Upsight tracking. Each of three messenger events maps to one
 * resolution, Buy, Cancel or Failure, and is reported with the item's Id and a quantity of 1.
 * Listeners are added in Awake and removed in OnDestroy, so they stay active even while the
 * component is disabled.
 */
using UnityEngine;

public class UpsiteIAPReporter : MonoBehaviour
{
    void Awake()
    {
        Messenger<PurchasableItem>.AddListener("StoreItemPurchased", OnStoreItemPurchased);
        Messenger<PurchasableItem>.AddListener("StoreItemCancelled", OnStoreItemCancelled);
        Messenger<PurchasableItem>.AddListener("StoreItemFailed", OnStoreItemFailed);
    }

    void OnDestroy()
    {
        Messenger<PurchasableItem>.RemoveListener("StoreItemPurchased", OnStoreItemPurchased);
        Messenger<PurchasableItem>.RemoveListener("StoreItemCancelled", OnStoreItemCancelled);
        Messenger<PurchasableItem>.RemoveListener("StoreItemFailed", OnStoreItemFailed);
    }

    private void OnStoreItemPurchased(PurchasableItem item)
    {
        Upsight.trackInAppPurchase(item.Id, 1, UpsightIosPurchaseResolution.Buy);
    }

    private void OnStoreItemCancelled(PurchasableItem item)
    {
        Upsight.trackInAppPurchase(item.Id, 1, UpsightIosPurchaseResolution.Cancel);
    }

    private void OnStoreItemFailed(PurchasableItem item)
    {
        Upsight.trackInAppPurchase(item.Id, 1, UpsightIosPurchaseResolution.Failure);
    }
}
