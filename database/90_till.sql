-- The till (005's BLPOSMainAbstract and its parts): the till's splash, items read as bill lines,
-- the bills saved in every mode (sale, quote, rental, work order, layaway, hold) with their lines,
-- payments, taxes, vouchers and rentals, and the base codes the till reads. MariaDB's dialect, re-runnable;
-- the bills' tables are 10_service_jobs.sql's, extended here with the columns the saves name.
-- Columns inside procedures carry their table alias (a bare name is the parameter).
USE retail;

ALTER TABLE PB_POSH
  ADD COLUMN IF NOT EXISTS Status varchar(10),
  ADD COLUMN IF NOT EXISTS ReturnCHK varchar(1),
  ADD COLUMN IF NOT EXISTS TenderAmount varchar(30),
  ADD COLUMN IF NOT EXISTS ChangeAmount varchar(30),
  ADD COLUMN IF NOT EXISTS Deposit varchar(30),
  ADD COLUMN IF NOT EXISTS CreditAmount varchar(30),
  ADD COLUMN IF NOT EXISTS StoreCreditPayment varchar(30),
  ADD COLUMN IF NOT EXISTS VoucherAmount varchar(30),
  ADD COLUMN IF NOT EXISTS ShipAmount varchar(30),
  ADD COLUMN IF NOT EXISTS ShipTax varchar(30),
  ADD COLUMN IF NOT EXISTS CreatePoint varchar(30),
  ADD COLUMN IF NOT EXISTS CommissionAmount varchar(30),
  ADD COLUMN IF NOT EXISTS BatchNumber varchar(40),
  ADD COLUMN IF NOT EXISTS Group_CODE varchar(20),
  ADD COLUMN IF NOT EXISTS SaleDueDate varchar(30);

ALTER TABLE PB_POSD
  ADD COLUMN IF NOT EXISTS LINK_ID varchar(40),
  ADD COLUMN IF NOT EXISTS ItemKind varchar(20),
  ADD COLUMN IF NOT EXISTS Status varchar(10),
  ADD COLUMN IF NOT EXISTS TaxSalesH_CODE varchar(10);

ALTER TABLE PB_POSAC
  ADD COLUMN IF NOT EXISTS LINK_ID varchar(40),
  ADD COLUMN IF NOT EXISTS ACCOUNT_CODE varchar(20),
  ADD COLUMN IF NOT EXISTS CurrencyBAS varchar(10),
  ADD COLUMN IF NOT EXISTS CurrencyAmount varchar(30),
  ADD COLUMN IF NOT EXISTS ApplyCurrencyRate varchar(30),
  ADD COLUMN IF NOT EXISTS Appno varchar(50),
  ADD COLUMN IF NOT EXISTS AppDate varchar(30),
  ADD COLUMN IF NOT EXISTS AppType varchar(10),
  ADD COLUMN IF NOT EXISTS AppAmount varchar(30),
  ADD COLUMN IF NOT EXISTS IDNo varchar(50),
  ADD COLUMN IF NOT EXISTS IsPaid varchar(1);

ALTER TABLE PB_POSTAX
  ADD COLUMN IF NOT EXISTS LINK_ID varchar(40),
  ADD COLUMN IF NOT EXISTS INO varchar(10),
  ADD COLUMN IF NOT EXISTS Tax_Code varchar(10),
  ADD COLUMN IF NOT EXISTS Rate varchar(20),
  ADD COLUMN IF NOT EXISTS ItemAmountSum varchar(30);

-- The vouchers a bill issues or redeems.
CREATE TABLE IF NOT EXISTS PB_VoucherEntry (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL, SerialNo varchar(10) NOT NULL,
  LINK_ID varchar(40), Voucher_CODE varchar(40), VoucherType varchar(10), GiftCardType varchar(10),
  ProcessType varchar(10), IssueAmount varchar(30), UseAmount varchar(30), ExpiryDate varchar(30),
  Customer_CODE varchar(20),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO, SerialNo)
);

-- A rental bill's lines: what is rented (the line's SNO), when it goes and comes back, its state
-- ('2' returned).
CREATE TABLE IF NOT EXISTS PB_Rental (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL, SNO varchar(10) NOT NULL,
  LINK_ID varchar(40), RentalType varchar(10), RentalDate varchar(30), ReturnDate varchar(30), Status varchar(10),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO)
);

-- Items as the till sells them: price, cost, sales tax code, unit; a store's own price
-- (PB_StoreItem, 83_items.sql) comes before the item's.
ALTER TABLE PB_Item
  ADD COLUMN IF NOT EXISTS OutPrice varchar(30),
  ADD COLUMN IF NOT EXISTS InPrice varchar(30),
  ADD COLUMN IF NOT EXISTS OutRateBracket varchar(10),
  ADD COLUMN IF NOT EXISTS UnitCodeName varchar(50),
  ADD COLUMN IF NOT EXISTS RentalSection varchar(1),
  ADD COLUMN IF NOT EXISTS SaleInBackOfficeOnly varchar(1),
  ADD COLUMN IF NOT EXISTS HIDE char(1) NOT NULL DEFAULT '0';

-- The promotions the till's splash reads (its devices, shortcuts and point settings: 95_devices.sql,
-- 83_items.sql, 61_daemon_sync.sql).
CREATE TABLE IF NOT EXISTS PB_Promotion (
  PromotionCode varchar(20) NOT NULL,
  Store_CODE varchar(10) NOT NULL,
  Item_CODE varchar(30) NOT NULL DEFAULT '',
  PromotionName varchar(100), Memo varchar(200), NotificationSection varchar(10),
  StartDate varchar(10), EndDate varchar(10),
  DiscountType varchar(10), DiscountValue varchar(30), MinQuantity varchar(30), SaleQuantity varchar(30),
  USECHK char(1) NOT NULL DEFAULT '1',
  HIDE char(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (PromotionCode, Store_CODE, Item_CODE)
);
ALTER TABLE PB_Promotion CHANGE COLUMN IF EXISTS Promotion_CODE PromotionCode varchar(20) NOT NULL;

DELIMITER //

-- What the till caches at start, table by table as BLPOSSplash.Load_Data reads them:
--  1-3 BASH, BASF, BASD; 4-9 Store, CustomerPolicy (stores), WareHouse, POSUnit, POSDevice (this
--  till), StoreLogo; 10-17 the employee, EmployeeLogin, CustomerPolicy (employee), RolePolicy
--  (the employee's role), RoleMenuControl, POSWorkDisplay (the employee's, then those for every
--  employee, '*', and for every employee of the store, '**'); 18-23 TaxSalesH, TaxSalesD, Tax,
--  TaxSheet, TaxLocation, TaxLocationAlias; 24-25 the till's last cashier out (PB_WorkChange
--  ProcessType '1') and last day end ('2'); 26-28 ReceiptPrintSetting (this till), ReceiptFormat,
--  ReportFormat; 29 POSShortCut; 30 the store's running promotions; 31-32 CategoryItem,
--  ItemCategory; 33 PointSetting; 34 MenuManager.
CREATE OR REPLACE PROCEDURE sp_PB_POSSplash_GetAll(IN EmployeeCode varchar(20), IN POS_CODE varchar(10))
BEGIN
  DECLARE store varchar(10);
  DECLARE role varchar(10);
  SELECT e.Store_CODE, e.RoleID INTO store, role FROM PB_Employee e WHERE e.Employee_CODE = EmployeeCode;

  SELECT h.* FROM PB_BASH h ORDER BY h.BASH_CODE;
  SELECT f.* FROM PB_BASF f ORDER BY f.BASH_CODE, f.FieldName;
  SELECT d.* FROM PB_BASD d ORDER BY d.BAS_CODE;

  SELECT s.* FROM PB_Store s ORDER BY s.Store_CODE;
  SELECT c.* FROM PB_CustomerPolicy c WHERE c.Store_CODE IS NOT NULL AND c.Employee_CODE IS NULL;
  SELECT w.* FROM PB_WareHouse w ORDER BY w.Store_CODE, w.WareHouse_CODE;
  SELECT p.* FROM PB_POSUnit p ORDER BY p.Store_CODE, p.POS_CODE;
  SELECT v.* FROM PB_POSDevice v WHERE v.Store_CODE = store AND v.POS_CODE = POS_CODE;
  SELECT g.* FROM PB_StoreLogo g;

  SELECT e.* FROM PB_Employee e WHERE e.Employee_CODE = EmployeeCode;
  SELECT l.Employee_CODE, l.LoginID, l.MSRCode FROM PB_EmployeeLogin l WHERE l.Employee_CODE = EmployeeCode;
  SELECT c.* FROM PB_CustomerPolicy c WHERE c.Employee_CODE = EmployeeCode;
  SELECT r.* FROM PB_RolePolicy r WHERE r.RoleID = role;
  SELECT m.* FROM PB_RoleMenuControl m WHERE m.RoleID = role;
  SELECT w.* FROM PB_POSWorkDisplay w WHERE w.Employee_CODE = EmployeeCode;
  SELECT w.* FROM PB_POSWorkDisplay w WHERE w.Employee_CODE = '*';
  SELECT w.* FROM PB_POSWorkDisplay w WHERE w.Employee_CODE = '**';

  SELECT t.* FROM PB_TaxSalesH t;
  SELECT t.* FROM PB_TaxSalesD t WHERE t.HIDE = '0';
  SELECT t.* FROM PB_Tax t;
  SELECT t.* FROM PB_TaxSheet t ORDER BY t.Tax_Code, CAST(t.UpperBracket AS decimal(18,3));
  SELECT t.* FROM PB_TaxLocation t;
  SELECT t.* FROM PB_TaxLocationAlias t;

  SELECT w.* FROM PB_WorkChange w WHERE w.Store_CODE = store AND w.POS_CODE = POS_CODE AND w.ProcessType = '1'
   ORDER BY w.EndTime DESC LIMIT 1;
  SELECT w.* FROM PB_WorkChange w WHERE w.Store_CODE = store AND w.POS_CODE = POS_CODE AND w.ProcessType = '2'
   ORDER BY w.EndTime DESC LIMIT 1;

  SELECT r.* FROM PB_ReceiptPrintSetting r WHERE r.Store_CODE = store AND r.POS_CODE = POS_CODE ORDER BY r.BillType, r.INO;
  SELECT f.* FROM PB_ReceiptFormat f ORDER BY f.ReceiptCode, f.SNO;
  SELECT f.* FROM PB_ReportFormat f;

  SELECT s.* FROM PB_POSShortCut s ORDER BY s.ShortCutCode;

  SELECT p.* FROM PB_Promotion p
   WHERE p.Store_CODE = store AND p.USECHK = '1' AND p.HIDE = '0'
     AND DATE_FORMAT(CURDATE(), '%Y-%m-%d') BETWEEN p.StartDate AND p.EndDate
   ORDER BY p.PromotionCode, p.Item_CODE;

  SELECT c.* FROM PB_CategoryItem c;
  SELECT c.* FROM PB_ItemCategory c ORDER BY c.CategoryCode;

  SELECT p.* FROM PB_PointSetting p;

  SELECT m.MenuID, m.ParentMenuID, COALESCE(e.English, m.TitleName) AS TitleName, m.HIDE
    FROM PB_MenuManager m LEFT JOIN PB_LanguagePack e ON e.LanguageCode = m.MenuID
   ORDER BY m.MenuID;
END //

-- An item of the store as a bill line reads it (DLPOSMain): the store's price before the item's.
CREATE OR REPLACE PROCEDURE sp_PB_POSMain_GetItem(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN Customer_CODE varchar(20))
BEGIN
  SELECT i.Item_CODE, i.ItemName, i.ItemType, i.Barcode, i.IsService, i.UnitCodeName, i.InPrice, i.OutRateBracket,
         i.RentalSection, i.SaleInBackOfficeOnly, COALESCE(s.OutPrice, i.OutPrice) AS OutPrice
    FROM PB_Item i LEFT JOIN PB_StoreItem s ON s.Store_CODE = Store_CODE AND s.Item_CODE = i.Item_CODE
   WHERE i.Item_CODE = Item_CODE AND i.HIDE = '0';
END //

-- A bill of the till, saved with its rows in one batch (DLPOSH.GetSaveParam): the bill first; a
-- saved bill saved again (its keys, HNO and LINK_ID; a new bill comes without HNO) keeps its HNO
-- and bill number and loses its rows, which the batch sends again; any other is new and takes the
-- next HNO of its till, day and bill type. The rows after it find the bill by the HNO the save
-- gave it (@PB_POSH_HNO: the batch runs on one connection).
CREATE OR REPLACE PROCEDURE sp_PB_POSH_Save(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN LINK_ID varchar(40), INOUT HNO varchar(20), INOUT BillNumber varchar(40),
  IN Customer_CODE varchar(20), IN SaleDate varchar(30), IN Reg_Employee varchar(20), IN Status varchar(10),
  IN ReturnCHK varchar(1), IN Amount varchar(30), IN Tax varchar(30), IN Total varchar(30), IN DiscountAmount varchar(30),
  IN TenderAmount varchar(30), IN ChangeAmount varchar(30), IN Deposit varchar(30), IN CreditAmount varchar(30),
  IN StoreCreditPayment varchar(30), IN VoucherAmount varchar(30), IN ShipAmount varchar(30), IN ShipTax varchar(30),
  IN CreatePoint varchar(30), IN CommissionAmount varchar(30), IN BatchNumber varchar(40), IN Group_CODE varchar(20),
  IN SaleDueDate varchar(30))
BEGIN
  DECLARE saved varchar(10);
  SELECT h.HNO INTO saved FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType
     AND h.HNO = HNO AND h.LINK_ID = LINK_ID
   LIMIT 1;
  IF saved IS NULL THEN
    SELECT CAST(COALESCE(MAX(CAST(h.HNO AS UNSIGNED)), 0) + 1 AS char) INTO HNO FROM PB_POSH h
     WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType;
    SET BillNumber = CONCAT(Store_CODE, POS_CODE, HDATE, BillType, LPAD(HNO, 4, '0'));
    INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, LINK_ID, Reg_Date)
    VALUES (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, LINK_ID, DATE_FORMAT(NOW(), '%Y-%m-%d %H:%i:%s'));
  ELSE
    SET HNO = saved;
    SELECT h.BillNumber INTO BillNumber FROM PB_POSH h
     WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = saved;
    DELETE d FROM PB_POSD d WHERE d.Store_CODE = Store_CODE AND d.POS_CODE = POS_CODE AND d.HDATE = HDATE AND d.BillType = BillType AND d.HNO = saved;
    DELETE a FROM PB_POSAC a WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE = HDATE AND a.BillType = BillType AND a.HNO = saved;
    DELETE t FROM PB_POSTAX t WHERE t.Store_CODE = Store_CODE AND t.POS_CODE = POS_CODE AND t.HDATE = HDATE AND t.BillType = BillType AND t.HNO = saved;
    DELETE v FROM PB_VoucherEntry v WHERE v.Store_CODE = Store_CODE AND v.POS_CODE = POS_CODE AND v.HDATE = HDATE AND v.BillType = BillType AND v.HNO = saved;
  END IF;
  UPDATE PB_POSH h
     SET h.Customer_CODE = Customer_CODE, h.SaleDate = SaleDate, h.Reg_Employee = Reg_Employee, h.Status = Status,
         h.ReturnCHK = ReturnCHK, h.Amount = Amount, h.Tax = Tax, h.Total = Total, h.DiscountAmount = DiscountAmount,
         h.TenderAmount = TenderAmount, h.ChangeAmount = ChangeAmount, h.Deposit = Deposit, h.CreditAmount = CreditAmount,
         h.StoreCreditPayment = StoreCreditPayment, h.VoucherAmount = VoucherAmount, h.ShipAmount = ShipAmount,
         h.ShipTax = ShipTax, h.CreatePoint = CreatePoint, h.CommissionAmount = CommissionAmount,
         h.BatchNumber = BatchNumber, h.Group_CODE = Group_CODE, h.SaleDueDate = SaleDueDate
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = HNO;
  SET @PB_POSH_HNO = HNO;
END //

-- A line of the bill the batch saved last (by the HNO its save gave it).
CREATE OR REPLACE PROCEDURE sp_PB_POSD_Save(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN LINK_ID varchar(40), IN SNO varchar(10), IN Item_CODE varchar(30), IN ItemType varchar(10),
  IN ItemKind varchar(20), IN Status varchar(10), IN ReturnCHK varchar(1), IN Quantity varchar(30), IN DefaultPrice varchar(30),
  IN SalesPrice varchar(30), IN SalesFullPrice varchar(30), IN Amount varchar(30), IN Tax varchar(30),
  IN DiscountAmount varchar(30), IN Cost varchar(30), IN TaxSalesH_CODE varchar(10))
BEGIN
  INSERT INTO PB_POSD (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, Item_CODE, ItemType, ItemKind, Status, ReturnCHK,
    Quantity, DefaultPrice, SalesPrice, SalesFullPrice, Amount, Tax, DiscountAmount, Cost, TaxSalesH_CODE)
  SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO, SNO, LINK_ID, Item_CODE, ItemType, ItemKind, Status, ReturnCHK,
    Quantity, DefaultPrice, SalesPrice, SalesFullPrice, Amount, Tax, DiscountAmount, Cost, TaxSalesH_CODE
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = @PB_POSH_HNO;
END //

-- A payment of the bill the batch saved last (by the HNO its save gave it).
CREATE OR REPLACE PROCEDURE sp_PB_POSAC_Save(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN LINK_ID varchar(40), IN SNO varchar(10), IN PaymentType varchar(20), IN PayAmount varchar(30),
  IN ACCOUNT_CODE varchar(20), IN CurrencyBAS varchar(10), IN CurrencyAmount varchar(30), IN ApplyCurrencyRate varchar(30),
  IN Appno varchar(50), IN AppDate varchar(30), IN AppType varchar(10), IN AppAmount varchar(30), IN IDNo varchar(50),
  IN IsPaid varchar(1))
BEGIN
  INSERT INTO PB_POSAC (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, PaymentType, PayAmount, ACCOUNT_CODE,
    CurrencyBAS, CurrencyAmount, ApplyCurrencyRate, Appno, AppDate, AppType, AppAmount, IDNo, IsPaid)
  SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO, SNO, LINK_ID, PaymentType, PayAmount, ACCOUNT_CODE,
    CurrencyBAS, CurrencyAmount, ApplyCurrencyRate, Appno, AppDate, AppType, AppAmount, IDNo, IsPaid
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = @PB_POSH_HNO;
END //

-- A tax of a line of the bill the batch saved last (by the HNO its save gave it).
CREATE OR REPLACE PROCEDURE sp_PB_POSTAX_Save(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN LINK_ID varchar(40), IN SNO varchar(10), IN INO varchar(10), IN Tax_Code varchar(10),
  IN Rate varchar(20), IN ItemAmountSum varchar(30))
BEGIN
  INSERT INTO PB_POSTAX (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, INO, Tax_Code, Rate, ItemAmountSum)
  SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO, SNO, LINK_ID, INO, Tax_Code, Rate, ItemAmountSum
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = @PB_POSH_HNO;
END //

-- A voucher the bill the batch saved last (by the HNO its save gave it) issues or redeems.
CREATE OR REPLACE PROCEDURE sp_PB_VoucherEntry_Save(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN LINK_ID varchar(40), IN SerialNo varchar(10), IN Voucher_CODE varchar(40), IN VoucherType varchar(10),
  IN GiftCardType varchar(10), IN ProcessType varchar(10), IN IssueAmount varchar(30), IN UseAmount varchar(30),
  IN ExpiryDate varchar(30), IN Customer_CODE varchar(20))
BEGIN
  INSERT INTO PB_VoucherEntry (Store_CODE, POS_CODE, HDATE, BillType, HNO, SerialNo, LINK_ID, Voucher_CODE, VoucherType,
    GiftCardType, ProcessType, IssueAmount, UseAmount, ExpiryDate, Customer_CODE)
  SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO, SerialNo, LINK_ID, Voucher_CODE, VoucherType,
    GiftCardType, ProcessType, IssueAmount, UseAmount, ExpiryDate, Customer_CODE
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = @PB_POSH_HNO;
END //

-- A rental line of the bill the batch saved last (by the HNO its save gave it).
CREATE OR REPLACE PROCEDURE sp_PB_Rental_Save(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN LINK_ID varchar(40), IN SNO varchar(10), IN RentalType varchar(10), IN RentalDate varchar(30),
  IN ReturnDate varchar(30), IN Status varchar(10))
BEGIN
  REPLACE INTO PB_Rental (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, RentalType, RentalDate, ReturnDate, Status)
  SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO, SNO, LINK_ID, RentalType, RentalDate, ReturnDate, Status
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = @PB_POSH_HNO;
END //

-- A saved bill's state and amounts (DLPOSH.sp_POSH_Update).
CREATE OR REPLACE PROCEDURE sp_PB_POSH_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN LINK_ID varchar(40), IN HNO varchar(20), IN Status varchar(10), IN Total varchar(30),
  IN Deposit varchar(30), IN ChangeAmount varchar(30), IN ShipAmount varchar(30))
BEGIN
  UPDATE PB_POSH h
     SET h.Status = Status, h.Total = Total, h.Deposit = Deposit, h.ChangeAmount = ChangeAmount, h.ShipAmount = ShipAmount
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = HNO;
END //

-- Removes a bill with its rows (a save that failed halfway): by its HNO, else by its LINK_ID.
CREATE OR REPLACE PROCEDURE sp_PB_POSH_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN LINK_ID varchar(40), IN HNO varchar(20), IN DeleteType varchar(10))
BEGIN
  DECLARE bill varchar(10);
  SELECT h.HNO INTO bill FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType
     AND ((COALESCE(HNO, '') <> '' AND h.HNO = HNO) OR (COALESCE(HNO, '') = '' AND h.LINK_ID = LINK_ID))
   LIMIT 1;
  DELETE d FROM PB_POSD d WHERE d.Store_CODE = Store_CODE AND d.POS_CODE = POS_CODE AND d.HDATE = HDATE AND d.BillType = BillType AND d.HNO = bill;
  DELETE a FROM PB_POSAC a WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE = HDATE AND a.BillType = BillType AND a.HNO = bill;
  DELETE t FROM PB_POSTAX t WHERE t.Store_CODE = Store_CODE AND t.POS_CODE = POS_CODE AND t.HDATE = HDATE AND t.BillType = BillType AND t.HNO = bill;
  DELETE v FROM PB_VoucherEntry v WHERE v.Store_CODE = Store_CODE AND v.POS_CODE = POS_CODE AND v.HDATE = HDATE AND v.BillType = BillType AND v.HNO = bill;
  DELETE h FROM PB_POSH h WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = bill;
END //

-- How many were sold under each promotion of the store (the lines of its saved bills).
CREATE OR REPLACE PROCEDURE sp_PB_Promotion_SaleQuantity(IN Store_CODE varchar(10))
BEGIN
  SELECT p.PromotionCode, CAST(COALESCE(SUM(CAST(d.Quantity AS decimal(18,3))), 0) AS char) AS SaleQuantity
    FROM PB_Promotion p
    LEFT JOIN PB_POSD d ON d.Store_CODE = p.Store_CODE AND d.Item_CODE = p.Item_CODE AND d.HDATE BETWEEN REPLACE(p.StartDate, '-', '') AND REPLACE(p.EndDate, '-', '')
   WHERE p.Store_CODE = Store_CODE
   GROUP BY p.PromotionCode;
END //

DELIMITER ;

-- The base codes the till reads. A02: A0154 / A0156 a work order's / rental's least deposit
-- (Field1 percent, Field2 '0' no least), A0158 employee change on, A0159 the work end (0 shift,
-- 1 week, 2 month), A0160 the hour a business day ends, A0162 '1' one line an item (a scan adds to it),
-- A0180 employee change check, A0202 till options (Field1 UPSS items, Field2, Field6 discount
-- of a discounted bill, Field8 stock check), A0133 reason codes asked (Field1 returns, Field2
-- credit, Field7 voids, Field8 cancels), A0147 / A0148 / A0192 / A0193 member points (kind, on,
-- after item discount, after tax), A0152 days a quote holds, A0198 the refund days check (Field1
-- '1' on, Field2 the days).
INSERT IGNORE INTO PB_BASH (BASH_CODE, Name) VALUES ('PF', 'Payment types');
INSERT IGNORE INTO PB_BASF (BASH_CODE, FieldName, Caption) VALUES
  ('PF', 'Field1', 'Limit'), ('PF', 'Field6', 'Tender key'), ('PF', 'Field7', 'In use');

INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Name_basd, Field1, Field2, Field6, Field7, Field8) VALUES
  ('A02', 'A0133', 'Reason codes', NULL, '0', '0', NULL, '0', '0'),
  ('A02', 'A0147', 'Member points', NULL, '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0148', 'Points on', NULL, '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0152', 'Quote days', NULL, '30', NULL, NULL, NULL, NULL),
  ('A02', 'A0154', 'Work order deposit', NULL, '0', '0', NULL, NULL, NULL),
  ('A02', 'A0156', 'Rental deposit', NULL, '0', '0', NULL, NULL, NULL),
  ('A02', 'A0158', 'Employee change', NULL, '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0159', 'Work end', NULL, '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0160', 'Day end hour', NULL, '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0162', 'Item quantity display', NULL, '1', NULL, NULL, NULL, NULL),
  ('A02', 'A0180', 'Employee change check', NULL, '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0192', 'Points after item discount', NULL, '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0193', 'Points after tax', NULL, '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0198', 'Refund days check', NULL, '0', '0', NULL, NULL, NULL),
  ('A02', 'A0202', 'Till options', NULL, '0', '0', '1', NULL, '0');
-- The tenders (PF), each a payment type's code (POSAC.UnitCodePaymentType): Field1 the paying limit
-- (999999999: none reached), Field6 the tender key, Field7 in use; the first commit names cash
-- PF100 and card PF102.
INSERT INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Name_basd, Field1, Field2, Field6, Field7, Field8) VALUES
  ('PF', 'PF100', 'Cash', NULL, '999999999', NULL, '100423', '1', NULL),
  ('PF', 'PF101', 'Check', NULL, '999999999', NULL, '100424', '1', NULL),
  ('PF', 'PF102', 'Credit card', NULL, '999999999', NULL, '100426', '1', NULL),
  ('PF', 'PF103', 'Debit card', NULL, '999999999', NULL, '100425', '1', NULL),
  ('PF', 'PF104', 'Gift card', NULL, '999999999', NULL, '100428', '1', NULL),
  ('PF', 'PF105', 'Store credit', NULL, '999999999', NULL, '100429', '1', NULL),
  ('PF', 'PF106', 'Point', NULL, '999999999', NULL, '100430', '1', NULL),
  ('PF', 'PF107', 'Credit', NULL, '999999999', NULL, '100431', '1', NULL),
  ('PF', 'PF108', 'Bank transfer', NULL, '999999999', NULL, '100480', '1', NULL),
  ('PF', 'PF109', 'Card keyed in', NULL, '999999999', NULL, '100520', '1', NULL),
  ('PF', 'PF110', 'Extra', NULL, '999999999', NULL, '100521', '1', NULL)
  ON DUPLICATE KEY UPDATE Field1 = VALUES(Field1);

-- The settings the till's keys read without a check, at their plainest: A0166 Field5 '0' (the
-- till close backs up the database only when asked), A0119 Field2 '0' (no batch prompt), A0142 /
-- A0143 '0' (a scale item's weight stays as weighed, no rounding), A0206 Field1 '0' (a refund's
-- split tender is the sale's); the currencies' decimals (CA Field7) 2; store 1000's cash drawer
-- password empty (the drawer opens without one).
INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Field1, Field2, Field3, Field4, Field5, Field6) VALUES
  ('A02', 'A0119', 'Batch prompt', '0', '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0142', 'Scale', '0', NULL, NULL, NULL, NULL, '0'),
  ('A02', 'A0143', 'Scale quantity', '0', '0', '0', '0', NULL, NULL),
  ('A02', 'A0166', 'Till close', '0', NULL, NULL, NULL, '0', NULL),
  ('A02', 'A0206', 'Refund split tender', '0', NULL, NULL, NULL, NULL, NULL);
UPDATE PB_BASD SET Field7 = '2' WHERE BASH_CODE = 'CA' AND Field7 IS NULL;
UPDATE PB_Store SET CashDrawPWD = '' WHERE Store_CODE = '1000' AND CashDrawPWD IS NULL;
