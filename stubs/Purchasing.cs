// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service, not the real one: the store
// knows the builder's products, and every purchase it is asked for is answered unpaid. Only a
// test's own call to CompletePurchase completes one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreExtension { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
        public string receipt;
        public bool hasReceipt { get { return receipt != null; } }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Unity IAP initializes asynchronously and can report failure through OnInitializeFailed.
        /// This stub calls OnInitialized at once, before Initialize returns, and passes the store
        /// as both controller and extension provider.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new LocalStore(listener);
            foreach (var definition in builder.products) store.products.all.Add(new Product { definition = definition });
            listener.OnInitialized(store, store);
        }
    }

    public class LocalStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener listener;
        internal LocalStore(IStoreListener listener) { this.listener = listener; }

        public ProductCollection products { get; } = new ProductCollection();

        /// <summary>
        /// Every purchase fails with PaymentDeclined and no store dialog is shown, where Unity IAP
        /// would start a real payment.
        /// </summary>
        public void InitiatePurchase(Product product)
        {
            Console.WriteLine("Store: " + product.definition.id + " is not paid");
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        // For tests alone: the purchase goes through and the product holds a receipt.
        public void CompletePurchase(string id)
        {
            var product = products.WithID(id);
            product.receipt = "test receipt";
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IStoreExtension { return this is T extension ? extension : default; }

        /// <summary>
        /// Reports success at once without restoring anything, where Unity's Apple extension asks
        /// the store first.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback) { callback(true); }
    }
}
