-- Receiving (005's BLReceivingRegister through DLPurchaseOrder / DLPurchaseBill): purchase orders
-- with their lines, goods receipts (purchase bills) with their lines, and the day and month
-- receiving totals (DLDayReceivingTotal, DLMonthReceivingTotal). A receipt line moves stock
-- (PB_Inventory, 93_stock.sql) and adds to its order line's received quantity while it is closed
-- (Status 'C'). The save procedures are called with every column of the entity
-- (CDataLayerBase.AddParameters) and take those they use. Columns inside procedures carry their
-- table alias (a bare name is the parameter). Filters given empty or '%' select all.
USE retail;

CREATE TABLE IF NOT EXISTS PB_PurchaseOrder (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO)
);
ALTER TABLE PB_PurchaseOrder
  ADD COLUMN IF NOT EXISTS Customer_CODE varchar(20),
  ADD COLUMN IF NOT EXISTS PONumber varchar(30),
  ADD COLUMN IF NOT EXISTS Status char(1) NOT NULL DEFAULT 'A',
  ADD COLUMN IF NOT EXISTS HIDE char(1) NOT NULL DEFAULT '0';

CREATE TABLE IF NOT EXISTS PB_PurchaseOrderExtend (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO)
);

CREATE TABLE IF NOT EXISTS PB_PurchaseOrderDetail (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL, INO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO, INO)
);
ALTER TABLE PB_PurchaseOrderDetail
  ADD COLUMN IF NOT EXISTS Item_CODE varchar(30),
  ADD COLUMN IF NOT EXISTS ItemType varchar(10),
  ADD COLUMN IF NOT EXISTS OrderQuantity decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS InQty decimal(18,4) NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS PB_QuotationPurchaseOrder (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO)
);
ALTER TABLE PB_QuotationPurchaseOrder
  ADD COLUMN IF NOT EXISTS Status char(1) NOT NULL DEFAULT 'A';

CREATE TABLE IF NOT EXISTS PB_PurchaseBill (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO)
);
ALTER TABLE PB_PurchaseBill
  ADD COLUMN IF NOT EXISTS Customer_CODE varchar(20),
  ADD COLUMN IF NOT EXISTS Warehouse_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS PONumber varchar(30),
  ADD COLUMN IF NOT EXISTS InContractSection char(1),
  ADD COLUMN IF NOT EXISTS Status char(1) NOT NULL DEFAULT 'O',
  ADD COLUMN IF NOT EXISTS HIDE char(1) NOT NULL DEFAULT '0',
  ADD COLUMN IF NOT EXISTS Reg_Employee varchar(20),
  ADD COLUMN IF NOT EXISTS Reg_Date datetime NULL;

CREATE TABLE IF NOT EXISTS PB_PurchaseBillDetail (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL, INO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO, INO)
);
ALTER TABLE PB_PurchaseBillDetail
  ADD COLUMN IF NOT EXISTS Warehouse_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS BillNumber varchar(40),
  ADD COLUMN IF NOT EXISTS POINO varchar(40),
  ADD COLUMN IF NOT EXISTS Status char(1) NOT NULL DEFAULT 'O',
  ADD COLUMN IF NOT EXISTS Item_CODE varchar(30),
  ADD COLUMN IF NOT EXISTS ItemType varchar(10),
  ADD COLUMN IF NOT EXISTS TaxSalesH_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS Rate decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS OrderQuantity decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS OrderInQty decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS InQty decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS MemberQty decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS Price decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS CurrencyAmt decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS OutPrice decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS OutPriceRate varchar(20),
  ADD COLUMN IF NOT EXISTS Amount decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS Tax decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS TotalAmount decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS TotalOutPrice decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ProfitAmount decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ProfitRate varchar(20),
  ADD COLUMN IF NOT EXISTS TotalProfitAmount decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ExpiryAddReceiving varchar(30),
  ADD COLUMN IF NOT EXISTS Note varchar(500);

DELIMITER //

-- An order with its terms and lines (DLPurchaseOrder.GetData reads the three in this order).
CREATE OR REPLACE PROCEDURE sp_PB_PurchaseOrder_Get(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10))
BEGIN
  SELECT o.* FROM PB_PurchaseOrder o WHERE o.Store_CODE = Store_CODE AND o.HDATE = HDATE AND o.HNO = HNO;
  SELECT x.* FROM PB_PurchaseOrderExtend x WHERE x.Store_CODE = Store_CODE AND x.HDATE = HDATE AND x.HNO = HNO;
  SELECT d.* FROM PB_PurchaseOrderDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO
   ORDER BY CAST(d.INO AS UNSIGNED);
END //

CREATE OR REPLACE PROCEDURE sp_PB_PurchaseOrder_StatusUpdate(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN Status varchar(1))
BEGIN
  UPDATE PB_PurchaseOrder o SET o.Status = Status WHERE o.Store_CODE = Store_CODE AND o.HDATE = HDATE AND o.HNO = HNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_QuotationPurchaseOrder_StatusUpdate(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN Status varchar(1))
BEGIN
  UPDATE PB_QuotationPurchaseOrder q SET q.Status = Status WHERE q.Store_CODE = Store_CODE AND q.HDATE = HDATE AND q.HNO = HNO;
END //

-- The price each item was last received at from the vendor (the items' codes comma-separated).
CREATE OR REPLACE PROCEDURE sp_PB_CustomerRecentePrice_Search(IN Store_CODE varchar(10), IN Customer_CODE varchar(20), IN Item_CODE varchar(30),
  IN LanguageField varchar(20), IN ItemCount varchar(10), IN ItemParam text)
BEGIN
  SELECT b.Store_CODE, b.Customer_CODE, d.Item_CODE, d.Price AS InPrice
    FROM PB_PurchaseBillDetail d
    JOIN PB_PurchaseBill b ON b.Store_CODE = d.Store_CODE AND b.HDATE = d.HDATE AND b.HNO = d.HNO
   WHERE b.Store_CODE = Store_CODE AND b.Customer_CODE = Customer_CODE AND b.HIDE = '0'
     AND FIND_IN_SET(d.Item_CODE, ItemParam) > 0
   ORDER BY d.HDATE, d.HNO, CAST(d.INO AS UNSIGNED);
END //

-- Adds a receipt line's quantity (Sign 1) to the stock of its store and warehouse and to its
-- order line's received quantity, or takes it back (Sign -1).
CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBillDetail_Apply(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN INO varchar(10), IN Sign int)
BEGIN
  INSERT INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty)
  SELECT d.Store_CODE, COALESCE(d.Warehouse_CODE, ''), d.Item_CODE, Sign * d.InQty
    FROM PB_PurchaseBillDetail d
   WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = INO
  ON DUPLICATE KEY UPDATE Qty = PB_Inventory.Qty + VALUES(Qty);

  UPDATE PB_PurchaseOrderDetail o
    JOIN PB_PurchaseBillDetail d ON d.POINO = CONCAT('P', o.Store_CODE, o.HDATE, o.HNO, o.INO)
     SET o.InQty = o.InQty + Sign * d.InQty
   WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = INO;
END //

-- A new receipt takes the next number of its store and day (HNO is handed back); its lines,
-- saved next in the same transaction, take it from @PurchaseBill_HNO.
CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBill_Insert(IN Store_CODE varchar(10), IN HDATE varchar(8), INOUT HNO varchar(10), IN Customer_CODE varchar(20),
  IN Warehouse_CODE varchar(10), IN PONumber varchar(30), IN InContractSection varchar(1), IN Status varchar(1), IN HIDE varchar(1), IN Reg_Employee varchar(20))
BEGIN
  SET HDATE = COALESCE(NULLIF(HDATE, ''), DATE_FORMAT(NOW(), '%Y%m%d'));
  SELECT LPAD(COALESCE(MAX(CAST(b.HNO AS UNSIGNED)), 0) + 1, 6, '0') INTO HNO
    FROM PB_PurchaseBill b WHERE b.Store_CODE = Store_CODE AND b.HDATE = HDATE;
  INSERT INTO PB_PurchaseBill (Store_CODE, HDATE, HNO, Customer_CODE, Warehouse_CODE, PONumber, InContractSection, Status, HIDE, Reg_Employee, Reg_Date)
  VALUES (Store_CODE, HDATE, HNO, Customer_CODE, Warehouse_CODE, PONumber, InContractSection, COALESCE(NULLIF(Status, ''), 'O'),
          COALESCE(NULLIF(HIDE, ''), '0'), Reg_Employee, NOW());
  SET @PurchaseBill_HDATE = HDATE, @PurchaseBill_HNO = HNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBill_Update(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN Customer_CODE varchar(20),
  IN Warehouse_CODE varchar(10), IN PONumber varchar(30), IN InContractSection varchar(1), IN Status varchar(1), IN HIDE varchar(1))
BEGIN
  UPDATE PB_PurchaseBill b
     SET b.Customer_CODE = Customer_CODE, b.Warehouse_CODE = Warehouse_CODE, b.PONumber = PONumber, b.InContractSection = InContractSection,
         b.Status = COALESCE(NULLIF(Status, ''), b.Status), b.HIDE = COALESCE(NULLIF(HIDE, ''), b.HIDE)
   WHERE b.Store_CODE = Store_CODE AND b.HDATE = HDATE AND b.HNO = HNO;
  SET @PurchaseBill_HDATE = HDATE, @PurchaseBill_HNO = HNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBill_Delete(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10))
BEGIN
  DECLARE done int DEFAULT 0;
  DECLARE line varchar(10);
  DECLARE c CURSOR FOR SELECT d.INO FROM PB_PurchaseBillDetail d
                        WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.Status = 'C';
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  OPEN c;
  l: LOOP
    FETCH c INTO line;
    IF done THEN LEAVE l; END IF;
    CALL sp_PB_PurchaseBillDetail_Apply(Store_CODE, HDATE, HNO, line, -1);
  END LOOP;
  CLOSE c;
  DELETE d FROM PB_PurchaseBillDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO;
  DELETE b FROM PB_PurchaseBill b WHERE b.Store_CODE = Store_CODE AND b.HDATE = HDATE AND b.HNO = HNO;
END //

-- Opens ('O') or closes ('C') a receipt with its lines; lines closing move their stock in, lines
-- reopening take it back.
CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBill_StatusUpdate(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN Status varchar(1))
BEGIN
  DECLARE done int DEFAULT 0;
  DECLARE line varchar(10);
  DECLARE c CURSOR FOR SELECT d.INO FROM PB_PurchaseBillDetail d
                        WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.Status <> Status;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  OPEN c;
  l: LOOP
    FETCH c INTO line;
    IF done THEN LEAVE l; END IF;
    IF Status = 'C' THEN
      UPDATE PB_PurchaseBillDetail d SET d.Status = 'C' WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = line;
      CALL sp_PB_PurchaseBillDetail_Apply(Store_CODE, HDATE, HNO, line, 1);
    ELSE
      CALL sp_PB_PurchaseBillDetail_Apply(Store_CODE, HDATE, HNO, line, -1);
      UPDATE PB_PurchaseBillDetail d SET d.Status = Status WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = line;
    END IF;
  END LOOP;
  CLOSE c;
  UPDATE PB_PurchaseBill b SET b.Status = Status WHERE b.Store_CODE = Store_CODE AND b.HDATE = HDATE AND b.HNO = HNO;
END //

-- A receipt with its lines (DLPurchaseBill.GetData), the lines with their items' names.
CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBill_Get(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10))
BEGIN
  SELECT b.*, w.Name AS WarehouseName
    FROM PB_PurchaseBill b
    LEFT JOIN PB_WareHouse w ON w.Store_CODE = b.Store_CODE AND w.WareHouse_CODE = b.Warehouse_CODE
   WHERE b.Store_CODE = Store_CODE AND b.HDATE = HDATE AND b.HNO = HNO;
  SELECT d.*, i.ItemName, i.Barcode
    FROM PB_PurchaseBillDetail d
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO
   ORDER BY CAST(d.INO AS UNSIGNED);
END //

-- A new line takes its receipt's day and number when it has none (a receipt saved with it) and the
-- next line number; a closed line moves its stock in.
CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBillDetail_Insert(IN Store_CODE varchar(10), IN Warehouse_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10),
  IN POINO varchar(40), IN Status varchar(1), IN Item_CODE varchar(30), IN ItemType varchar(10), IN TaxSalesH_CODE varchar(10), IN Rate varchar(30),
  IN OrderQuantity varchar(30), IN OrderInQty varchar(30), IN InQty varchar(30), IN MemberQty varchar(30), IN Price varchar(30), IN CurrencyAmt varchar(30),
  IN OutPrice varchar(30), IN OutPriceRate varchar(20), IN Amount varchar(30), IN Tax varchar(30), IN TotalAmount varchar(30), IN TotalOutPrice varchar(30),
  IN ProfitAmount varchar(30), IN ProfitRate varchar(20), IN TotalProfitAmount varchar(30), IN ExpiryAddReceiving varchar(30), IN Note varchar(500))
BEGIN
  DECLARE line varchar(10);
  IF COALESCE(HNO, '') = '' THEN
    SET HDATE = @PurchaseBill_HDATE, HNO = @PurchaseBill_HNO;
  END IF;
  SELECT COALESCE(MAX(CAST(d.INO AS UNSIGNED)), 0) + 1 INTO line
    FROM PB_PurchaseBillDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO;
  INSERT INTO PB_PurchaseBillDetail (Store_CODE, HDATE, HNO, INO, Warehouse_CODE, BillNumber, POINO, Status, Item_CODE, ItemType, TaxSalesH_CODE, Rate,
    OrderQuantity, OrderInQty, InQty, MemberQty, Price, CurrencyAmt, OutPrice, OutPriceRate, Amount, Tax, TotalAmount, TotalOutPrice,
    ProfitAmount, ProfitRate, TotalProfitAmount, ExpiryAddReceiving, Note)
  VALUES (Store_CODE, HDATE, HNO, line, Warehouse_CODE, CONCAT(Store_CODE, HDATE, HNO, line), POINO, COALESCE(NULLIF(Status, ''), 'O'), Item_CODE, ItemType,
    TaxSalesH_CODE, COALESCE(NULLIF(REPLACE(Rate, ',', ''), ''), 0), COALESCE(NULLIF(REPLACE(OrderQuantity, ',', ''), ''), 0),
    COALESCE(NULLIF(REPLACE(OrderInQty, ',', ''), ''), 0), COALESCE(NULLIF(REPLACE(InQty, ',', ''), ''), 0), COALESCE(NULLIF(REPLACE(MemberQty, ',', ''), ''), 0),
    COALESCE(NULLIF(REPLACE(Price, ',', ''), ''), 0), COALESCE(NULLIF(REPLACE(CurrencyAmt, ',', ''), ''), 0), COALESCE(NULLIF(REPLACE(OutPrice, ',', ''), ''), 0),
    OutPriceRate, COALESCE(NULLIF(REPLACE(Amount, ',', ''), ''), 0), COALESCE(NULLIF(REPLACE(Tax, ',', ''), ''), 0),
    COALESCE(NULLIF(REPLACE(TotalAmount, ',', ''), ''), 0), COALESCE(NULLIF(REPLACE(TotalOutPrice, ',', ''), ''), 0),
    COALESCE(NULLIF(REPLACE(ProfitAmount, ',', ''), ''), 0), ProfitRate, COALESCE(NULLIF(REPLACE(TotalProfitAmount, ',', ''), ''), 0), ExpiryAddReceiving, Note);
  IF COALESCE(Status, '') = 'C' THEN
    CALL sp_PB_PurchaseBillDetail_Apply(Store_CODE, HDATE, HNO, line, 1);
  END IF;
END //

-- A changed line: its old quantity leaves the stock, the new one comes in (while closed).
CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBillDetail_Update(IN Store_CODE varchar(10), IN Warehouse_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10),
  IN INO varchar(10), IN Status varchar(1), IN Item_CODE varchar(30), IN TaxSalesH_CODE varchar(10), IN Rate varchar(30), IN InQty varchar(30),
  IN MemberQty varchar(30), IN Price varchar(30), IN CurrencyAmt varchar(30), IN OutPrice varchar(30), IN OutPriceRate varchar(20), IN Amount varchar(30),
  IN Tax varchar(30), IN TotalAmount varchar(30), IN TotalOutPrice varchar(30), IN ProfitAmount varchar(30), IN ProfitRate varchar(20),
  IN TotalProfitAmount varchar(30), IN ExpiryAddReceiving varchar(30), IN Note varchar(500))
BEGIN
  IF EXISTS (SELECT 1 FROM PB_PurchaseBillDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = INO AND d.Status = 'C') THEN
    CALL sp_PB_PurchaseBillDetail_Apply(Store_CODE, HDATE, HNO, INO, -1);
  END IF;
  UPDATE PB_PurchaseBillDetail d
     SET d.Warehouse_CODE = Warehouse_CODE, d.Status = COALESCE(NULLIF(Status, ''), d.Status), d.Item_CODE = Item_CODE, d.TaxSalesH_CODE = TaxSalesH_CODE,
         d.Rate = COALESCE(NULLIF(REPLACE(Rate, ',', ''), ''), 0), d.InQty = COALESCE(NULLIF(REPLACE(InQty, ',', ''), ''), 0),
         d.MemberQty = COALESCE(NULLIF(REPLACE(MemberQty, ',', ''), ''), 0), d.Price = COALESCE(NULLIF(REPLACE(Price, ',', ''), ''), 0),
         d.CurrencyAmt = COALESCE(NULLIF(REPLACE(CurrencyAmt, ',', ''), ''), 0), d.OutPrice = COALESCE(NULLIF(REPLACE(OutPrice, ',', ''), ''), 0),
         d.OutPriceRate = OutPriceRate, d.Amount = COALESCE(NULLIF(REPLACE(Amount, ',', ''), ''), 0), d.Tax = COALESCE(NULLIF(REPLACE(Tax, ',', ''), ''), 0),
         d.TotalAmount = COALESCE(NULLIF(REPLACE(TotalAmount, ',', ''), ''), 0), d.TotalOutPrice = COALESCE(NULLIF(REPLACE(TotalOutPrice, ',', ''), ''), 0),
         d.ProfitAmount = COALESCE(NULLIF(REPLACE(ProfitAmount, ',', ''), ''), 0), d.ProfitRate = ProfitRate,
         d.TotalProfitAmount = COALESCE(NULLIF(REPLACE(TotalProfitAmount, ',', ''), ''), 0), d.ExpiryAddReceiving = ExpiryAddReceiving, d.Note = Note
   WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = INO;
  IF EXISTS (SELECT 1 FROM PB_PurchaseBillDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = INO AND d.Status = 'C') THEN
    CALL sp_PB_PurchaseBillDetail_Apply(Store_CODE, HDATE, HNO, INO, 1);
  END IF;
END //

CREATE OR REPLACE PROCEDURE sp_PB_PurchaseBillDetail_Delete(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN INO varchar(10))
BEGIN
  IF EXISTS (SELECT 1 FROM PB_PurchaseBillDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = INO AND d.Status = 'C') THEN
    CALL sp_PB_PurchaseBillDetail_Apply(Store_CODE, HDATE, HNO, INO, -1);
  END IF;
  DELETE d FROM PB_PurchaseBillDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.INO = INO;
END //

-- Goods received (closed receipts) by day and vendor: quantity, amounts and the profit rate in
-- percent on the sale price, or on the cost when base code A0122's Field10 is '1'.
CREATE OR REPLACE PROCEDURE sp_PB_DayReceivingTotal_Get(IN Store_CODE varchar(10), IN StartDate varchar(8), IN EndDate varchar(8),
  IN Customer_CODE varchar(20), IN LargeCategory varchar(32), IN Item_CODE varchar(30))
BEGIN
  DECLARE onCost int DEFAULT (SELECT COUNT(*) FROM PB_BASD a WHERE a.BAS_CODE = 'A0122' AND a.Field10 = '1');
  SELECT d.HDATE, b.Customer_CODE, c.Name AS CustomerName, COUNT(DISTINCT d.HNO) AS BillCount, SUM(d.InQty) AS InQty,
         SUM(d.Amount) AS Amount, SUM(d.Tax) AS Tax, SUM(d.TotalAmount) AS TotalAmount, SUM(d.TotalOutPrice) AS TotalOutPrice,
         SUM(d.TotalProfitAmount) AS TotalProfitAmount,
         ROUND(100 * SUM(d.TotalProfitAmount) / NULLIF(IF(onCost > 0, SUM(d.Price * d.InQty), SUM(d.TotalOutPrice)), 0), 1) AS ProfitRate
    FROM PB_PurchaseBillDetail d
    JOIN PB_PurchaseBill b ON b.Store_CODE = d.Store_CODE AND b.HDATE = d.HDATE AND b.HNO = d.HNO
    LEFT JOIN PB_Customer c ON c.Customer_CODE = b.Customer_CODE
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN StartDate AND EndDate AND d.Status = 'C' AND b.HIDE = '0'
     AND (COALESCE(Customer_CODE, '') IN ('', '%') OR b.Customer_CODE = Customer_CODE)
     AND (COALESCE(LargeCategory, '') IN ('', '%') OR i.LargeCategory = LargeCategory)
     AND (COALESCE(Item_CODE, '') IN ('', '%') OR d.Item_CODE = Item_CODE)
   GROUP BY d.HDATE, b.Customer_CODE, c.Name
   ORDER BY d.HDATE, b.Customer_CODE;
END //

-- Goods received (closed receipts) in each month of a year by vendor (vendor group: PB_Customer.Type).
CREATE OR REPLACE PROCEDURE sp_PB_MonthReceivingTotal_Get(IN YYYY varchar(4), IN Store_CODE varchar(10), IN Customer_CODE varchar(20), IN CustomerGroupCode varchar(10))
BEGIN
  DECLARE onCost int DEFAULT (SELECT COUNT(*) FROM PB_BASD a WHERE a.BAS_CODE = 'A0122' AND a.Field10 = '1');
  SELECT LEFT(d.HDATE, 6) AS YYYYMM, b.Customer_CODE, c.Name AS CustomerName, COUNT(DISTINCT d.HDATE, d.HNO) AS BillCount, SUM(d.InQty) AS InQty,
         SUM(d.Amount) AS Amount, SUM(d.Tax) AS Tax, SUM(d.TotalAmount) AS TotalAmount, SUM(d.TotalOutPrice) AS TotalOutPrice,
         SUM(d.TotalProfitAmount) AS TotalProfitAmount,
         ROUND(100 * SUM(d.TotalProfitAmount) / NULLIF(IF(onCost > 0, SUM(d.Price * d.InQty), SUM(d.TotalOutPrice)), 0), 1) AS ProfitRate
    FROM PB_PurchaseBillDetail d
    JOIN PB_PurchaseBill b ON b.Store_CODE = d.Store_CODE AND b.HDATE = d.HDATE AND b.HNO = d.HNO
    LEFT JOIN PB_Customer c ON c.Customer_CODE = b.Customer_CODE
   WHERE LEFT(d.HDATE, 4) = YYYY AND d.Status = 'C' AND b.HIDE = '0'
     AND (COALESCE(Store_CODE, '') IN ('', '%') OR d.Store_CODE = Store_CODE)
     AND (COALESCE(Customer_CODE, '') IN ('', '%') OR b.Customer_CODE = Customer_CODE)
     AND (COALESCE(CustomerGroupCode, '') IN ('', '%') OR c.Type = CustomerGroupCode)
   GROUP BY LEFT(d.HDATE, 6), b.Customer_CODE, c.Name
   ORDER BY YYYYMM, b.Customer_CODE;
END //

DELIMITER ;

-- A0122: the receipts' profit rate, Field10 '1' on the cost, otherwise on the sale price.
INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Field10) VALUES ('A01', 'A0122', 'Receiving profit rate basis', '0');
