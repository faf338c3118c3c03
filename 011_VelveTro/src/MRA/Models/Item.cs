using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// General class to represent an Invoice Item
    /// </summary>
    public class Item
    {

        /// <summary>
        /// Invoice identifier # for the invoice item (e.g. 1, 2 , 3)
        /// </summary>
        [Required]
        [JsonProperty("itemNo")]
        public string ItemNo { get; set; }


        /// <summary>
        /// Tax Code applicable to the item (valid tax code)
        /// </summary>
        [Required]
        [JsonProperty("taxCode")]
        public string TaxCode { get; set; }


        /// <summary>
        ///  ‘GBL’ – Goods, Business to Local, 'GBE'- Goods, Business to Export, 'SBL' - Service, Business to Local 'SBE' - Service,
        ///   Business to Export 'GPL'- Goods, Personal to local, 'IMP' – Import, 'GNR(GL) - Non-registered Goods to local 'SNR(SE)'- Non-registered Service
        ///   to export 'SNR(SB)'- Non-registered Service to local 'TOU(GL)'- Tourist Tax Free goods to Local 'TOU(SB)' Tourist Tax Free Service to Local
        /// </summary>
        [Required]
        [JsonProperty("nature")]
        public string Nature { get; set; }

        /// <summary>
        /// Product Tariff code given by MRA
        /// </summary>
        [JsonProperty("productCodeMra")]
        public string ProductCodeMra { get; set; }


        /// <summary>
        /// Product code own from vendor side
        /// </summary>
        [JsonProperty("productCodeOwn")]
        public string ProductCodeOwn { get; set; }


        /// <summary>
        /// Description of the item
        /// </summary>
        [Required]
        [JsonProperty("itemDesc")]
        public string ItemDesc { get; set; }

        /// <summary>
        /// Can be a decimal, 80.00 unitPrice * Quantity
        /// </summary>
        [JsonProperty("quantity")]
        public string Quantity { get; set; }

        /// <summary>
        /// Amount of item 90.00
        /// </summary>
        [JsonProperty("unitPrice")]
        public string UnitPrice { get; set; }

        /// <summary>
        /// Value of discount on the item, if applicable
        /// E.g. 25
        /// </summary>
        [JsonProperty("discount")]
        public string Discount { get; set; }

        /// <summary>
        /// Amount after discount is applied
        /// E.g. 65
        /// </summary>
        [JsonProperty("discountedValue")]
        public string DiscountedValue { get; set; }


        /// <summary>
        /// Amount for the product id without vat in currency. Formulae: discountedValue * exchangeRate
        /// </summary>
        [JsonProperty("amtWoVatCur")]
        public string AmtWoVatCur { get; set; }

        /// <summary>
        /// Amount for the product id without vat in MUR
        /// </summary>
        [JsonProperty("amtWoVatMur")]
        public string AmtWoVatMur { get; set; }

        /// <summary>
        /// Vat for the product id after discount in MUR
        /// </summary>
        [JsonProperty("vatAmt")]
        public string VatAmt { get; set; }


        /// <summary>
        /// Total amount for the product id in MUR (Amount without vat + vat)
        /// </summary>
        [Required]
        [JsonProperty("totalPrice")]
        public string TotalPrice { get; set; }
    }
}
