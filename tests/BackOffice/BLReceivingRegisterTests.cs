using Retail.BusinessLayer;
using Retail.Object;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>The goods receipt screen's business class: a purchase order taken into a new receipt.</summary>
    public class BLReceivingRegisterTests
    {
        [Fact]
        public void AnOrderBecomesAnOpenReceiptOfWhatIsStillToCome()
        {
            var bl = new BLReceivingRegister(false);
            bl.SetStoreCode("0001");
            bl.PurchaseBillNew();
            bl.PurchaseBill.HDATE = "20261213";

            var order = new PurchaseOrder { Store_CODE = "0001", Customer_CODE = "V001", PONumber = "P000120261201000007", Status = "A" };
            order.PurchaseOrderDetailList.Add(new PurchaseOrderDetail { INO = "1", Item_CODE = "A1", ItemType = "I0100", OrderQuantity = "10", InQty = "4" });
            order.PurchaseOrderDetailList.Add(new PurchaseOrderDetail { INO = "2", Item_CODE = "A2", ItemType = "I0100", OrderQuantity = "3", InQty = "5" });
            order.PurchaseOrderDetailList.Add(new PurchaseOrderDetail { INO = "3", Item_CODE = "S1", ItemType = "I0101", OrderQuantity = "2", InQty = "0" });

            PurchaseBill bill = bl.ChangeOrderToBill(order);

            Assert.Equal("O", bill.Status);
            Assert.Equal("V001", bill.Customer_CODE);
            Assert.Equal(E_RowState.Added, bill.RowState);
            Assert.Equal(3, bill.PurchaseBillDetailList.Count);
            PurchaseBillDetail first = bill.PurchaseBillDetailList[0];
            Assert.Equal("P000120261201000007" + "1", first.POINO);
            Assert.Equal("20261213", first.HDATE);
            Assert.Equal("", first.INO);
            Assert.Equal("6", first.InQty);
            Assert.Equal("4", first.OrderInQty);
            Assert.Equal(E_RowState.Added, first.RowState);
            Assert.Equal("0", bill.PurchaseBillDetailList[1].InQty);
            Assert.Equal("0", bill.PurchaseBillDetailList[2].InQty);
        }
    }
}
