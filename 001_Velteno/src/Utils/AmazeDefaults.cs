/*
 * Persists values in Xamarin.Forms Application.Current.Properties, with typed reads that fall back
 * to a default or null when a key is absent or the read fails. A purchase is kept under three
 * keys: the product ID itself maps to true, and the product ID plus the PID and PTN suffixes map
 * to the purchase ID and token. The purchase getters return values only while that product flag
 * reads true. Each write or removal awaits SavePropertiesAsync so the change is persisted.
 */
using Plugin.InAppBilling.Abstractions;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class AmazeDefaults
    {
        const string PID = "-PID";

        const string PTN = "-PTN";
        /// <summary>
        /// Returns defaultValue when the key is missing or when the lookup or cast throws, for
        /// example when the stored value is not a bool.
        /// </summary>
        public static bool GetBool(string key, bool defaultValue = false)
        {
            try
            {
                return Application.Current.Properties.ContainsKey(key) ? (bool)Application.Current.Properties[key] : defaultValue;
            }
            catch (Exception ex)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns null for a missing key or when the cast throws, so a stored non-string value
        /// also reads as null.
        /// </summary>
        public static  string GetString(string key)
        {
            try
            {
                return Application.Current.Properties.ContainsKey(key) ? (string)Application.Current.Properties[key] : null;
            }
            catch(Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The flag check comes first, so a stale ID entry is hidden once the flag is gone; for
        /// product "gold" the ID is read from key "gold-PID".
        /// </summary>
        public static string GetPurchaseID(string _productId)
        {
            if (!GetBool(_productId))
                return null;
            return Application.Current.Properties.ContainsKey(_productId + PID) ? (string)Application.Current.Properties[_productId + PID] : null;
        }
        /// <summary>
        /// Same gating as GetPurchaseID, reading key "gold-PTN" for product "gold".
        /// </summary>
        public static string GetPurchaseToken(string _productId)
        {
            if (!GetBool(_productId))
                return null;
            return Application.Current.Properties.ContainsKey(_productId + PTN) ? (string)Application.Current.Properties[_productId + PTN] : null;
        }

        /// <summary>
        /// Writes nothing unless Id and ProductId are both non-empty; PurchaseToken is stored as
        /// given, even if null.
        /// </summary>
        public static async System.Threading.Tasks.Task Save(InAppBillingPurchase _purchase)
        {
            if (_purchase != null && !string.IsNullOrEmpty(_purchase.Id)&& !string.IsNullOrEmpty(_purchase.ProductId))
            {
                Application.Current.Properties[_purchase.ProductId] = true;
                Application.Current.Properties[_purchase.ProductId + PID] = _purchase.Id;
                Application.Current.Properties[_purchase.ProductId + PTN] = _purchase.PurchaseToken;
                await Application.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// A non-empty _productId takes precedence over _purchase.ProductId; if neither gives a
        /// key, nothing is removed and nothing is saved.
        /// </summary>
        public static async System.Threading.Tasks.Task Remove(string _productId = null, InAppBillingPurchase _purchase = null)
        {
            string _key = null;
            if (!string.IsNullOrEmpty(_productId))
                _key = _productId;
            else if (_purchase!=null&&!string.IsNullOrEmpty(_purchase.ProductId))
                _key = _purchase.ProductId;
            if (!string.IsNullOrEmpty(_key))
            {
                Application.Current.Properties.Remove(_key);
                Application.Current.Properties.Remove(_key + PID);
                await Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Overwrites any existing value under key and persists at once.
        /// </summary>
        public static async System.Threading.Tasks.Task Save(string key, object value)
        {
            Application.Current.Properties[key] = value;
            await Application.Current.SavePropertiesAsync();
        }
        public static async System.Threading.Tasks.Task Remove(string key)
        {
            Application.Current.Properties.Remove(key);
            await Application.Current.SavePropertiesAsync();
        }
    }
}
