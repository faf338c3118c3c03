-- The management reports of 005's ReportsRepository (the ones DorriZo's get_reports serves) that
-- 50_dorrizo_jobs.sql does not hold: taxes of sales and purchases, deliveries, cancelled lines,
-- cashier outs, cash in and out, gratuities, expenses and stock. Each takes the store and the
-- days (HDATE, yyyyMMdd, both inclusive) and reads:
--   bills: PB_POSH / PB_POSD / PB_POSAC / PB_POSTAX (10_service_jobs.sql) and the payments by kind
--     of each bill (vw_PB_POSH_Paid, 50_dorrizo_jobs.sql); a returned bill or line has ReturnCHK '1',
--     a gift card sold is a line of item type I0101;
--   deliveries: PB_SHIPINFOMATION, one row per delivered bill (HNO holds the bill's BillNumber);
--   shifts: PB_WorkChange cashier outs (ProcessType '1') with the cash counted in and out;
--   cash put in or taken out of a till: PB_CashInOut (InOutType 'I' in, 'O' out);
--   expenses: PB_Expense with their accounts (PB_Account); receipts: PB_PurchaseBill(Detail) of
--   92_receiving.sql; stock: PB_Inventory.
-- Columns inside procedures carry their table alias (a bare name is the parameter).
USE retail;

ALTER TABLE PB_POSH ADD COLUMN IF NOT EXISTS ReturnCHK varchar(1);
ALTER TABLE PB_POSTAX
  ADD COLUMN IF NOT EXISTS Tax_Code varchar(10),
  ADD COLUMN IF NOT EXISTS Rate varchar(30),
  ADD COLUMN IF NOT EXISTS Tax varchar(30),
  ADD COLUMN IF NOT EXISTS ItemAmountSum varchar(30);
ALTER TABLE PB_WorkChange
  ADD COLUMN IF NOT EXISTS BeginningBalance decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS CashierOutAmount decimal(18,4) NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS PB_SHIPINFOMATION (
  HNO varchar(40) NOT NULL PRIMARY KEY
);
ALTER TABLE PB_SHIPINFOMATION
  ADD COLUMN IF NOT EXISTS Customer varchar(100),
  ADD COLUMN IF NOT EXISTS Address varchar(200),
  ADD COLUMN IF NOT EXISTS Delivery_Employee varchar(20),
  ADD COLUMN IF NOT EXISTS FinishCHK char(1) NOT NULL DEFAULT '0',
  ADD COLUMN IF NOT EXISTS ReservationTime datetime NULL,
  ADD COLUMN IF NOT EXISTS StartTime datetime NULL,
  ADD COLUMN IF NOT EXISTS FinishTime datetime NULL;

CREATE TABLE IF NOT EXISTS PB_CashInOut (
  SEQ int NOT NULL AUTO_INCREMENT PRIMARY KEY
);
ALTER TABLE PB_CashInOut
  ADD COLUMN IF NOT EXISTS Store_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS POS_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS HDATE varchar(8),
  ADD COLUMN IF NOT EXISTS InOutTime datetime NULL,
  ADD COLUMN IF NOT EXISTS InOutType char(1),
  ADD COLUMN IF NOT EXISTS AccountName varchar(100),
  ADD COLUMN IF NOT EXISTS Amount decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS Employee_CODE varchar(20),
  ADD COLUMN IF NOT EXISTS Note varchar(500);

DELIMITER //

-- Sales taxes: 1 per tax its amount, 2 per tax its code, rate, the amount it was taken on and the tax.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementSalesTaxSummary(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT COALESCE(x.Name, t.Tax_Code) AS TaxName, SUM(CAST(t.Tax AS DECIMAL(18,4))) AS TaxAmount
    FROM PB_POSTAX t LEFT JOIN PB_Tax x ON x.Tax_Code = t.Tax_Code
   WHERE t.Store_CODE = Store_CODE AND t.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY t.Tax_Code, x.Name ORDER BY t.Tax_Code;

  SELECT COALESCE(x.Name, t.Tax_Code) AS TaxName, t.Tax_Code AS TaxCode, COALESCE(x.Rate, MAX(t.Rate)) AS TaxRate,
         SUM(CAST(t.ItemAmountSum AS DECIMAL(18,4))) AS TaxableAmount, SUM(CAST(t.Tax AS DECIMAL(18,4))) AS TaxAmount
    FROM PB_POSTAX t LEFT JOIN PB_Tax x ON x.Tax_Code = t.Tax_Code
   WHERE t.Store_CODE = Store_CODE AND t.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY t.Tax_Code, x.Name, x.Rate ORDER BY t.Tax_Code;
END //

-- Sales taxes by bill: 1 each bill (receipt) and its tax, 2 each tax line of a bill.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementSalesTaxDetails(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT h.BillNumber AS ReceiptNumber, CAST(h.Tax AS DECIMAL(18,4)) AS Tax
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;

  SELECT h.SaleDate AS DateTime, h.BillNumber AS ReceiptNumber, t.Tax_Code AS ReferenceNumber,
         CAST(t.ItemAmountSum AS DECIMAL(18,4)) AS TaxableAmount, CAST(t.Tax AS DECIMAL(18,4)) AS TaxAmount
    FROM PB_POSTAX t
    JOIN PB_POSH h ON h.Store_CODE = t.Store_CODE AND h.POS_CODE = t.POS_CODE AND h.HDATE = t.HDATE AND h.BillType = t.BillType AND h.HNO = t.HNO
   WHERE t.Store_CODE = Store_CODE AND t.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY t.HDATE, t.POS_CODE, t.HNO, t.SNO;
END //

-- Taxes paid on goods received (closed receipts): 1 per tax group its tax, 2 per tax group its
-- code, rate (the sum of its taxes' rates), the amount received and the tax.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementPurchaseTaxSummary(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT COALESCE(g.Name, d.TaxSalesH_CODE) AS TaxName, SUM(d.Tax) AS TaxAmount
    FROM PB_PurchaseBillDetail d LEFT JOIN PB_TaxSalesH g ON g.TaxSalesH_CODE = d.TaxSalesH_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date AND d.Status = 'C' AND COALESCE(d.TaxSalesH_CODE, '') <> ''
   GROUP BY d.TaxSalesH_CODE, g.Name ORDER BY d.TaxSalesH_CODE;

  SELECT COALESCE(g.Name, d.TaxSalesH_CODE) AS TaxName, d.TaxSalesH_CODE AS TaxCode,
         COALESCE((SELECT SUM(CAST(x.Rate AS DECIMAL(18,4))) FROM PB_TaxSalesD s JOIN PB_Tax x ON x.Tax_Code = s.Tax_Code
                    WHERE s.TaxSalesH_CODE = d.TaxSalesH_CODE AND s.HIDE = '0'), 0) AS TaxRate,
         SUM(d.Amount) AS TaxableAmount, SUM(d.Tax) AS TaxAmount
    FROM PB_PurchaseBillDetail d LEFT JOIN PB_TaxSalesH g ON g.TaxSalesH_CODE = d.TaxSalesH_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date AND d.Status = 'C' AND COALESCE(d.TaxSalesH_CODE, '') <> ''
   GROUP BY d.TaxSalesH_CODE, g.Name ORDER BY d.TaxSalesH_CODE;
END //

-- Taxes of goods received by receipt: 1 each closed receipt (store, day and number) with its
-- vendor and total, 2 each line with the vendor's tax number, the item, its rate and tax.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementPurchaseTaxDetails(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT CONCAT(b.Store_CODE, b.HDATE, b.HNO) AS InvoiceNumber, COALESCE(c.Name, b.Customer_CODE) AS Name, SUM(d.TotalAmount) AS TotalAmount
    FROM PB_PurchaseBill b
    JOIN PB_PurchaseBillDetail d ON d.Store_CODE = b.Store_CODE AND d.HDATE = b.HDATE AND d.HNO = b.HNO AND d.Status = 'C'
    LEFT JOIN PB_Customer c ON c.Customer_CODE = b.Customer_CODE
   WHERE b.Store_CODE = Store_CODE AND b.HDATE BETWEEN Start_Date AND End_Date AND b.HIDE = '0'
   GROUP BY b.Store_CODE, b.HDATE, b.HNO, b.Customer_CODE, c.Name ORDER BY b.HDATE, b.HNO;

  SELECT DATE_FORMAT(b.Reg_Date, '%Y-%m-%d %H:%i:%s') AS DateTime, CONCAT(b.Store_CODE, b.HDATE, b.HNO) AS InvoiceNumber, c.TaxID AS TaxNumber,
         COALESCE(i.ItemName, d.Item_CODE) AS Name, d.InQty AS Quantity, d.Price,
         ROUND(100 * d.Tax / NULLIF(d.Amount, 0), 2) AS TaxRate, d.Tax AS VAT, d.TotalAmount
    FROM PB_PurchaseBillDetail d
    JOIN PB_PurchaseBill b ON b.Store_CODE = d.Store_CODE AND b.HDATE = d.HDATE AND b.HNO = d.HNO
    LEFT JOIN PB_Customer c ON c.Customer_CODE = b.Customer_CODE
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date AND d.Status = 'C' AND b.HIDE = '0'
   ORDER BY d.HDATE, d.HNO, CAST(d.INO AS UNSIGNED);
END //

-- Delivered bills (those with a PB_SHIPINFOMATION row): 1 each bill and its total, 2 each bill
-- with its parts, 3 the items they sold.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementDeliverySalesReport(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT h.HNO AS CheckNum, CAST(h.Total AS DECIMAL(18,4)) AS TotalAmount
    FROM PB_POSH h JOIN PB_SHIPINFOMATION s ON s.HNO = h.BillNumber
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;

  SELECT h.SaleDate AS DateTime, h.BillNumber AS ReceiptNumber, h.HNO AS TicketNumber, CAST(h.Amount AS DECIMAL(18,4)) AS Subtotal,
         COALESCE(CAST(h.DeliveryCharge AS DECIMAL(18,4)), 0) AS DeliveryCharge, COALESCE(CAST(h.Surcharge AS DECIMAL(18,4)), 0) AS Surcharge,
         CAST(h.Tax AS DECIMAL(18,4)) AS Tax, CAST(h.Total AS DECIMAL(18,4)) AS TotalAmount
    FROM PB_POSH h JOIN PB_SHIPINFOMATION s ON s.HNO = h.BillNumber
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;

  SELECT COALESCE(i.ItemName, d.Item_CODE) AS Name, CAST(d.SalesPrice AS DECIMAL(18,4)) AS UnitPrice,
         SUM(CAST(d.Quantity AS DECIMAL(18,4))) AS Quantity, SUM(CAST(d.Amount AS DECIMAL(18,4))) AS TotalAmount
    FROM PB_POSD d
    JOIN PB_POSH h ON h.Store_CODE = d.Store_CODE AND h.POS_CODE = d.POS_CODE AND h.HDATE = d.HDATE AND h.BillType = d.BillType AND h.HNO = d.HNO
    JOIN PB_SHIPINFOMATION s ON s.HNO = h.BillNumber
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY d.Item_CODE, i.ItemName, CAST(d.SalesPrice AS DECIMAL(18,4))
   ORDER BY Name;
END //

-- Delivered bills: 1 each bill and its total, 2 each delivery: who took it, to whom and where,
-- when it left and arrived, when the bill was made and settled.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementDeliveryDetails(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT h.HNO AS CheckNum, CAST(h.Total AS DECIMAL(18,4)) AS TotalAmount
    FROM PB_POSH h JOIN PB_SHIPINFOMATION s ON s.HNO = h.BillNumber
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;

  SELECT h.SaleDate AS DateTime, h.BillNumber AS ReceiptNumber, h.HNO AS TicketNumber, COALESCE(e.Name, s.Delivery_Employee) AS DeliveryPerson,
         s.Customer AS CustomerName, s.Address, DATE_FORMAT(s.StartTime, '%Y-%m-%d %H:%i:%s') AS DepartureDate,
         DATE_FORMAT(s.FinishTime, '%Y-%m-%d %H:%i:%s') AS ArrivalDate, h.Reg_Date AS OrderCreatedDate, h.SaleDate AS SattlementDate
    FROM PB_POSH h
    JOIN PB_SHIPINFOMATION s ON s.HNO = h.BillNumber
    LEFT JOIN PB_Employee e ON e.Employee_CODE = s.Delivery_Employee
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;
END //

-- Delivery charges: 1 each delivered bill and its charge, 2 each with its cashier and parts.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementDeliverySales(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT h.HNO AS CheckNumber, COALESCE(CAST(h.DeliveryCharge AS DECIMAL(18,4)), 0) AS DeliveryCharge
    FROM PB_POSH h JOIN PB_SHIPINFOMATION s ON s.HNO = h.BillNumber
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;

  SELECT COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, h.HNO AS CheckNumber, h.BillNumber AS TicketNumber,
         CAST(h.Amount AS DECIMAL(18,4)) AS SubTotal, COALESCE(CAST(h.DeliveryCharge AS DECIMAL(18,4)), 0) AS DeliveryCharge,
         COALESCE(CAST(h.Surcharge AS DECIMAL(18,4)), 0) AS Surcharge, CAST(h.Tax AS DECIMAL(18,4)) AS Tax, CAST(h.Total AS DECIMAL(18,4)) AS TotalAmount,
         h.SaleDate AS DateTime, h.Reg_Date AS CreationTime
    FROM PB_POSH h
    JOIN PB_SHIPINFOMATION s ON s.HNO = h.BillNumber
    LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;
END //

-- Cancelled (returned) lines: 1 per bill the amount cancelled, 2 each cancelled line.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementCancelledOrder(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT d.HNO AS CheckNumber, SUM(ABS(CAST(d.Amount AS DECIMAL(18,4)))) AS TotalAmount
    FROM PB_POSD d
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date AND d.ReturnCHK = '1'
   GROUP BY d.POS_CODE, d.HDATE, d.BillType, d.HNO ORDER BY d.HDATE, d.POS_CODE, d.HNO;

  SELECT d.HNO AS CheckNumber, COALESCE(i.ItemName, d.Item_CODE) AS ItemNumber, h.SaleDate AS CancelledDateTime, h.BillNumber AS TicketNumber,
         'Cancelled' AS Status, COALESCE(u.Name, d.POS_CODE) AS POSName, h.Table_CODE AS TableName,
         ABS(CAST(d.Quantity AS DECIMAL(18,4))) AS Quantity, CAST(d.SalesPrice AS DECIMAL(18,4)) AS Price, ABS(CAST(d.Amount AS DECIMAL(18,4))) AS TotalAmount,
         COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, '' AS Note
    FROM PB_POSD d
    JOIN PB_POSH h ON h.Store_CODE = d.Store_CODE AND h.POS_CODE = d.POS_CODE AND h.HDATE = d.HDATE AND h.BillType = d.BillType AND h.HNO = d.HNO
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
    LEFT JOIN PB_POSUnit u ON u.Store_CODE = d.Store_CODE AND u.POS_CODE = d.POS_CODE
    LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date AND d.ReturnCHK = '1'
   ORDER BY d.HDATE, d.POS_CODE, d.HNO, d.SNO;
END //

-- Tips: 1 per employee the tips, 2 each bill with a tip, 3 per employee the payments and tips.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementGratuity(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, SUM(CAST(h.TipAmount AS DECIMAL(18,4))) AS TipAmount
    FROM PB_POSH h LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date AND CAST(h.TipAmount AS DECIMAL(18,4)) <> 0
   GROUP BY h.Employee_CODE, e.Name ORDER BY EmployeeName;

  SELECT h.HNO AS CheckNumber, COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, h.BillNumber AS TicketNumber,
         CAST(h.Total AS DECIMAL(18,4)) AS PaymentAmount, CAST(h.TipAmount AS DECIMAL(18,4)) AS TipAmount, h.SaleDate AS DateTime, h.Reg_Date AS CreationDate
    FROM PB_POSH h LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date AND CAST(h.TipAmount AS DECIMAL(18,4)) <> 0
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;

  SELECT COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, SUM(CAST(h.Total AS DECIMAL(18,4))) AS PaymentAmount,
         COALESCE(SUM(CAST(h.TipAmount AS DECIMAL(18,4))), 0) AS TipAmount
    FROM PB_POSH h LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.Employee_CODE, e.Name ORDER BY EmployeeName;
END //

-- Cash put in and taken out of the tills: 1 per day the net amount (in less out), 2 each entry.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementCashInOut(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT c.HDATE AS Date, SUM(IF(c.InOutType = 'I', c.Amount, -c.Amount)) AS TotalAmount
    FROM PB_CashInOut c
   WHERE c.Store_CODE = Store_CODE AND c.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY c.HDATE ORDER BY c.HDATE;

  SELECT DATE_FORMAT(c.InOutTime, '%Y-%m-%d %H:%i:%s') AS DateTime, COALESCE(u.Name, c.POS_CODE) AS Counter, IF(c.InOutType = 'I', 'In', 'Out') AS Class,
         c.AccountName, c.Amount, COALESCE(e.Name, c.Employee_CODE) AS PlacedBy, c.Note
    FROM PB_CashInOut c
    LEFT JOIN PB_POSUnit u ON u.Store_CODE = c.Store_CODE AND u.POS_CODE = c.POS_CODE
    LEFT JOIN PB_Employee e ON e.Employee_CODE = c.Employee_CODE
   WHERE c.Store_CODE = Store_CODE AND c.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY c.InOutTime, c.SEQ;
END //

-- Cashier outs ended on the days: 0 each shift (when it began and ended, till, cashier); then one
-- row per shift in the same order: 1 the cash (begun with, taken, put in, taken out, in the
-- register, counted out, over or short), 2 the sales, 3 the payments by kind, 4 paid, refunded,
-- cancelled and on house account, 5 gift cards sold, 6 house account payments. A shift's bills
-- are its till's made (SaleDate) between its start and end.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementCashierOut(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE tmp_Shift AS
  SELECT ROW_NUMBER() OVER (ORDER BY w.EndTime, w.POS_CODE) AS Id, w.Store_CODE, w.POS_CODE, w.Employee_CODE, w.StartTime, w.EndTime,
         w.BeginningBalance, w.CashierOutAmount,
         COALESCE((SELECT SUM(IF(c.InOutType = 'I', c.Amount, 0)) FROM PB_CashInOut c
                    WHERE c.Store_CODE = w.Store_CODE AND c.POS_CODE = w.POS_CODE AND c.InOutTime BETWEEN w.StartTime AND w.EndTime), 0) AS CashIn,
         COALESCE((SELECT SUM(IF(c.InOutType = 'I', 0, c.Amount)) FROM PB_CashInOut c
                    WHERE c.Store_CODE = w.Store_CODE AND c.POS_CODE = w.POS_CODE AND c.InOutTime BETWEEN w.StartTime AND w.EndTime), 0) AS CashOut
    FROM PB_WorkChange w
   WHERE w.Store_CODE = Store_CODE AND w.ProcessType = '1' AND w.EndTime IS NOT NULL
     AND DATE_FORMAT(w.EndTime, '%Y%m%d') BETWEEN Start_Date AND End_Date;

  CREATE OR REPLACE TEMPORARY TABLE tmp_ShiftBill AS
  SELECT s.Id, CAST(h.Total AS DECIMAL(18,4)) AS Total, CAST(h.Amount AS DECIMAL(18,4)) AS Amount, CAST(h.Tax AS DECIMAL(18,4)) AS Tax,
         COALESCE(CAST(h.DiscountAmount AS DECIMAL(18,4)), 0) AS Discount, COALESCE(CAST(h.Surcharge AS DECIMAL(18,4)), 0) AS Surcharge,
         COALESCE(CAST(h.DeliveryCharge AS DECIMAL(18,4)), 0) AS DeliveryCharge, IF(h.ReturnCHK = '1', CAST(h.Total AS DECIMAL(18,4)), 0) AS Refund,
         v.Cash, v.Card, v.Cheque, v.Gift, v.HouseAccount, v.Point, v.Other,
         COALESCE((SELECT SUM(CAST(d.DiscountAmount AS DECIMAL(18,4))) FROM PB_POSD d WHERE d.Store_CODE = h.Store_CODE AND d.POS_CODE = h.POS_CODE
                      AND d.HDATE = h.HDATE AND d.BillType = h.BillType AND d.HNO = h.HNO), 0) AS ItemDiscount,
         COALESCE((SELECT SUM(ABS(CAST(d.Amount AS DECIMAL(18,4)))) FROM PB_POSD d WHERE d.Store_CODE = h.Store_CODE AND d.POS_CODE = h.POS_CODE
                      AND d.HDATE = h.HDATE AND d.BillType = h.BillType AND d.HNO = h.HNO AND d.ReturnCHK = '1'), 0) AS Void,
         (SELECT COUNT(*) FROM PB_POSD d WHERE d.Store_CODE = h.Store_CODE AND d.POS_CODE = h.POS_CODE
             AND d.HDATE = h.HDATE AND d.BillType = h.BillType AND d.HNO = h.HNO AND d.ItemType = 'I0101') AS GiftCards,
         COALESCE((SELECT SUM(CAST(d.Amount AS DECIMAL(18,4))) FROM PB_POSD d WHERE d.Store_CODE = h.Store_CODE AND d.POS_CODE = h.POS_CODE
                      AND d.HDATE = h.HDATE AND d.BillType = h.BillType AND d.HNO = h.HNO AND d.ItemType = 'I0101'), 0) AS GiftCardAmount
    FROM tmp_Shift s
    JOIN PB_POSH h ON h.Store_CODE = s.Store_CODE AND h.POS_CODE = s.POS_CODE AND h.SaleDate BETWEEN s.StartTime AND s.EndTime
    JOIN vw_PB_POSH_Paid v ON v.Store_CODE = h.Store_CODE AND v.POS_CODE = h.POS_CODE AND v.HDATE = h.HDATE AND v.BillType = h.BillType AND v.HNO = h.HNO;

  SELECT DATE_FORMAT(s.StartTime, '%Y-%m-%d %H:%i:%s') AS CashierInDateTime, DATE_FORMAT(s.EndTime, '%Y-%m-%d %H:%i:%s') AS CashierOutDateTime,
         COALESCE(u.Name, s.POS_CODE) AS Tray, COALESCE(e.Name, s.Employee_CODE) AS OperationInitiator, s.POS_CODE AS POSID
    FROM tmp_Shift s
    LEFT JOIN PB_POSUnit u ON u.Store_CODE = s.Store_CODE AND u.POS_CODE = s.POS_CODE
    LEFT JOIN PB_Employee e ON e.Employee_CODE = s.Employee_CODE
   ORDER BY s.Id;

  SELECT s.BeginningBalance, COALESCE(x.Cash, 0) AS TotalCash, s.CashIn AS CashPaymentIn, s.CashOut AS CashPaymentOut,
         s.BeginningBalance + COALESCE(x.Cash, 0) + s.CashIn - s.CashOut AS TotalCashInRegister, s.CashierOutAmount AS CashierOut,
         s.CashierOutAmount - (s.BeginningBalance + COALESCE(x.Cash, 0) + s.CashIn - s.CashOut) AS CashOverShort
    FROM tmp_Shift s LEFT JOIN (SELECT b.Id, SUM(b.Cash) AS Cash FROM tmp_ShiftBill b GROUP BY b.Id) x ON x.Id = s.Id
   ORDER BY s.Id;

  SELECT COALESCE(x.Total, 0) AS Total, COALESCE(x.SubTotal, 0) AS SubTotal, COALESCE(x.ItemDiscount, 0) AS ItemDiscount, COALESCE(x.Tax, 0) AS Tax,
         COALESCE(x.Discount, 0) AS Discount, COALESCE(x.Surcharge, 0) AS Surcharge, COALESCE(x.DeliveryCharge, 0) AS DeliveryCharge
    FROM tmp_Shift s
    LEFT JOIN (SELECT b.Id, SUM(b.Total) AS Total, SUM(b.Amount) AS SubTotal, SUM(b.ItemDiscount) AS ItemDiscount, SUM(b.Tax) AS Tax,
                      SUM(b.Discount) AS Discount, SUM(b.Surcharge) AS Surcharge, SUM(b.DeliveryCharge) AS DeliveryCharge
                 FROM tmp_ShiftBill b GROUP BY b.Id) x ON x.Id = s.Id
   ORDER BY s.Id;

  SELECT COALESCE(x.Cash + x.Card + x.Cheque + x.Gift + x.HouseAccount + x.Point + x.Other, 0) AS TenderedTotal, COALESCE(x.Cash, 0) AS Cash,
         COALESCE(x.Card, 0) AS Card, COALESCE(x.Cheque, 0) AS Cheque, COALESCE(x.Gift, 0) AS Gift, COALESCE(x.HouseAccount, 0) AS HouseAccount,
         COALESCE(x.Point, 0) AS Point
    FROM tmp_Shift s
    LEFT JOIN (SELECT b.Id, SUM(b.Cash) AS Cash, SUM(b.Card) AS Card, SUM(b.Cheque) AS Cheque, SUM(b.Gift) AS Gift, SUM(b.HouseAccount) AS HouseAccount,
                      SUM(b.Point) AS Point, SUM(b.Other) AS Other
                 FROM tmp_ShiftBill b GROUP BY b.Id) x ON x.Id = s.Id
   ORDER BY s.Id;

  SELECT COALESCE(x.Paid, 0) AS PaidTotal, COALESCE(x.Refund, 0) AS RefundTotal, COALESCE(x.Void, 0) AS VoidTotal, COALESCE(x.HouseAccount, 0) AS HouseAccountTotal
    FROM tmp_Shift s
    LEFT JOIN (SELECT b.Id, SUM(b.Cash + b.Card + b.Cheque + b.Gift + b.HouseAccount + b.Point + b.Other) AS Paid, SUM(b.Refund) AS Refund,
                      SUM(b.Void) AS Void, SUM(b.HouseAccount) AS HouseAccount
                 FROM tmp_ShiftBill b GROUP BY b.Id) x ON x.Id = s.Id
   ORDER BY s.Id;

  SELECT COALESCE(x.GiftCards, 0) AS GiftCardActiviation, 0 AS GiftCardRecharge, COALESCE(x.GiftCardAmount, 0) AS GiftCardSales
    FROM tmp_Shift s
    LEFT JOIN (SELECT b.Id, SUM(b.GiftCards) AS GiftCards, SUM(b.GiftCardAmount) AS GiftCardAmount FROM tmp_ShiftBill b GROUP BY b.Id) x ON x.Id = s.Id
   ORDER BY s.Id;

  SELECT COALESCE(x.HouseAccount, 0) AS HouseAccountAmount
    FROM tmp_Shift s LEFT JOIN (SELECT b.Id, SUM(b.HouseAccount) AS HouseAccount FROM tmp_ShiftBill b GROUP BY b.Id) x ON x.Id = s.Id
   ORDER BY s.Id;

  DROP TEMPORARY TABLE IF EXISTS tmp_ShiftBill;
  DROP TEMPORARY TABLE IF EXISTS tmp_Shift;
END //

-- The stock of the store's items (read twice by the caller): category, item, quantity, unit, memo.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementInventoryStatusReport(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT COALESCE(c.Name, i.CategoryCode, '') AS Category, COALESCE(i.ItemName, v.Item_CODE) AS Item, SUM(v.Qty) AS Quantity, '' AS Unit, '' AS Memo
    FROM PB_Inventory v
    LEFT JOIN PB_Item i ON i.Item_CODE = v.Item_CODE
    LEFT JOIN PB_ItemCategory c ON c.CategoryCode = i.CategoryCode
   WHERE v.Store_CODE = Store_CODE
   GROUP BY v.Item_CODE, i.ItemName, i.CategoryCode, c.Name
   ORDER BY Category, Item;
END //

-- The store's expenses of the days (read twice by the caller), with their accounts' names.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementExpensesReport(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT x.PayTime, COALESCE(a.Name, x.ACCOUNT_CODE) AS AccountName, x.InvoiceNumber, x.Tax, x.TotalAmount, x.Amount,
         COALESCE(e.Name, x.PlacedBy) AS PlacedBy, x.Notes
    FROM PB_Expense x
    LEFT JOIN PB_Account a ON a.ACCOUNT_CODE = x.ACCOUNT_CODE
    LEFT JOIN PB_Employee e ON e.Employee_CODE = x.PlacedBy
   WHERE x.Store_CODE = Store_CODE AND x.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY x.HDATE, x.PayTime, x.SEQ;
END //

DELIMITER ;
