/*
 * Sets up Unity IAP with one non-consumable product and handles buying it, restoring it on Apple
 * platforms and recording it in save data. Start begins initialization only while the static store
 * controller is unset; the OnInitialized callback fills it in. Until both store references are
 * set, buy and restore calls only log and return. ProcessPurchase sets the local remove-ads flag
 * and saves. RemoveAdsIsBought instead checks the store product for a receipt.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class Purchaser : MonoBehaviour, IStoreListener
{


    public static string PRODUCT_REMOVEADS = "removeads";

    /// <summary>
    /// Static so every instance and the static RemoveAdsIsBought share one initialized store.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;


    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }

    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(PRODUCT_REMOVEADS, ProductType.NonConsumable);
       

        // Initialization finishes asynchronously, through OnInitialized or OnInitializeFailed on
        // this object.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyRemoveAds()
    {
        BuyProductID(PRODUCT_REMOVEADS);
    }

    void BuyProductID(string productId)
    {

        if (IsInitialized())
        {
           
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {

                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                 // The outcome arrives later through ProcessPurchase or OnPurchaseFailed.
                 m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {

            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases()
    {
        
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

      
        // Restoring is only tried on iPhone and macOS players. Restored purchases come back
        // through ProcessPurchase; this callback only reports the result.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            
            apple.RestoreTransactions((result) => {
                
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        
        Debug.Log("OnInitialized: PASS");
        
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
     
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Ordinal comparison matches the id character for character, case-sensitive and
        // independent of culture.
        if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_REMOVEADS, StringComparison.Ordinal))
        {
            Debug.Log("You removed ads");
            SettingLogic.Instance.Data.RemoveAdsBoughtLocalSave = true;
            SettingLogic.Instance.Save();


        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned for unknown products too, telling the store the purchase needs no
        // further delivery.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }

    /// <summary>
    /// Returns false before initialization finishes, even if the flag in save data is set. After
    /// that, it returns true only when the store reports a receipt.
    /// </summary>
    public static bool RemoveAdsIsBought()
    {
        if (m_StoreController == null)
        {
            return false;
        }
        Product product = m_StoreController.products.WithID(PRODUCT_REMOVEADS);
        if (product != null && product.hasReceipt)
        {
           return true;
        }
        return false;
    }



}
