// Stand-in for UPSSClient, the client of the Vietnamese product-registration service (UPSS)
// that the till asks whether an item's barcode may be sold. That service is not here: the
// client cannot be created, and the caller (BLPOSItem.CheckUPSS) then turns the check off.
using System;

namespace UPSSClient
{
    public class DataTrans
    {
        public DataTrans()
        {
            throw new NotSupportedException("The UPSS product-registration service is not available.");
        }

        /// <summary>The service's verdict on a barcode ("1..." rejects the item).</summary>
        public string Check_Product(string barcode)
        {
            throw new NotSupportedException("The UPSS product-registration service is not available.");
        }
    }
}
