using System;
using UnityEngine;

namespace SollaRix.Scripts
{
    /// <summary>
    /// One crystal pack of the shop: the store product id, the texts and icon shown, the crystals
    /// it gives, and the price in the settings (used for statistics and shown until the store
    /// tells its own).
    /// </summary>
    [Serializable]
    public sealed class CrystalPackDescription
    {
        [SerializeField] private string id;
        [SerializeField] private string title;
        [SerializeField] private string description;
        [SerializeField] private string iconSpriteName;
        [SerializeField] private int amount;
        [SerializeField] private string price;
        [SerializeField] private string currency;

        private string storePrice;

        public CrystalPackDescription()
        {
        }

        public CrystalPackDescription(string id, string title, string description, string iconSpriteName, int amount, string price, string currency)
        {
            this.id = id;
            this.title = title;
            this.description = description;
            this.iconSpriteName = iconSpriteName;
            this.amount = amount;
            this.price = price;
            this.currency = currency;
        }

        public string Id { get { return id; } }
        public string Title { get { return title; } }
        public string Desciption { get { return description; } }
        public string IconSpriteName { get { return iconSpriteName; } }
        public int Amount { get { return amount; } }

        /// <summary>
        /// Price as a plain number, e.g. "4.99", in Currency.
        /// </summary>
        public string Price { get { return price; } }
        public string Currency { get { return currency; } }

        /// <summary>
        /// The store's localized price once known, otherwise e.g. "4.99 USD".
        /// </summary>
        public string FormattedPrice
        {
            get { return string.IsNullOrEmpty(storePrice) ? string.Format("{0} {1}", price, currency) : storePrice; }
        }

        internal string StorePrice
        {
            set { storePrice = value; }
        }
    }
}
