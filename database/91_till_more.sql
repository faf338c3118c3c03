-- The till's other jobs (005): customer and price level prices, the stock check, vouchers as a
-- tender and the voucher list, the promotions search, the receipt report, and a bill kept row by
-- row (DLPOSH.SaveData: sp_PB_POSH_Insert, sp_PB_POSD/POSAC/POSTAX_Insert/_Update/_Delete).
-- MariaDB's dialect, re-runnable. Columns inside procedures carry their table alias (a bare name
-- is the parameter).
USE retail;

-- An item's price at a price level (a customer policy's ContractLevel, or the till's).
CREATE TABLE IF NOT EXISTS PB_CustomerLevelPrice (
  Item_CODE varchar(30) NOT NULL,
  PriceLevel varchar(10) NOT NULL,
  PRIMARY KEY (Item_CODE, PriceLevel)
);
ALTER TABLE PB_CustomerLevelPrice ADD COLUMN IF NOT EXISTS Price varchar(50);

-- The gift cards and vouchers the BackOffice keeps (Status O open, I issued, S sold).
CREATE TABLE IF NOT EXISTS PB_Voucher (
  Voucher_CODE varchar(40) NOT NULL PRIMARY KEY
);
ALTER TABLE PB_Voucher
  ADD COLUMN IF NOT EXISTS Store_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS Customer_CODE varchar(20),
  ADD COLUMN IF NOT EXISTS GiftCardType varchar(10),
  ADD COLUMN IF NOT EXISTS VoucherType varchar(10),
  ADD COLUMN IF NOT EXISTS Status varchar(10),
  ADD COLUMN IF NOT EXISTS ProcessType varchar(10),
  ADD COLUMN IF NOT EXISTS IssueDate varchar(10),
  ADD COLUMN IF NOT EXISTS ExpiryDate varchar(10),
  ADD COLUMN IF NOT EXISTS IssueAmount varchar(30),
  ADD COLUMN IF NOT EXISTS UseAmount varchar(30);

DELIMITER //

-- An item's price at a price level; no row when the level has none.
CREATE OR REPLACE PROCEDURE sp_PB_CustomerLevelPrice_Get(IN Item_CODE varchar(30), IN ContractLevel varchar(10))
BEGIN
  SELECT l.Price FROM PB_CustomerLevelPrice l WHERE l.Item_CODE = Item_CODE AND l.PriceLevel = ContractLevel;
END //

-- The price a customer buys an item at: the customer's own price (PB_CustomerPrice), else the item's.
CREATE OR REPLACE PROCEDURE sp_PB_CustomerLevelPrice_GetByCustomer(IN Customer_CODE varchar(20), IN Item_CODE varchar(30), IN Type varchar(10))
BEGIN
  SELECT COALESCE((SELECT c.Price FROM PB_CustomerPrice c WHERE c.Customer_CODE = Customer_CODE AND c.Item_CODE = Item_CODE
                    ORDER BY c.Store_CODE LIMIT 1), i.OutPrice) AS Price
    FROM PB_Item i WHERE i.Item_CODE = Item_CODE;
END //

-- The customer's own prices of the items (ItemCodes comma-separated): Code the item, Value the price.
CREATE OR REPLACE PROCEDURE sp_PB_POSMain_GetCustomerPrice(IN Customer_CODE varchar(20), IN ItemCodes text)
BEGIN
  SELECT c.Item_CODE AS Code, c.Price AS Value FROM PB_CustomerPrice c
   WHERE c.Customer_CODE = Customer_CODE AND FIND_IN_SET(c.Item_CODE, ItemCodes) > 0
   ORDER BY c.Store_CODE;
END //

-- An item's stock in a store: the sum of its PB_Inventory rows.
CREATE OR REPLACE PROCEDURE sp_PB_POSMain_GetItemInventoryQty(IN Store_CODE varchar(10), IN Item_CODE varchar(30))
BEGIN
  SELECT CAST(COALESCE(SUM(v.Qty), 0) AS char) AS Qty FROM PB_Inventory v
   WHERE v.Store_CODE = Store_CODE AND v.Item_CODE = Item_CODE;
END //

-- The vouchers by store, code, customer, gift card type, voucher type, status and process type
-- (LIKE patterns, '%' any) and issue / expiry dates (empty: any).
CREATE OR REPLACE PROCEDURE sp_PB_Voucher_GetAll(IN Store_CODE varchar(10), IN Voucher_CODE varchar(40), IN Customer_CODE varchar(20),
  IN GiftCardType varchar(10), IN VoucherType varchar(10), IN Status varchar(10), IN ProcessType varchar(10),
  IN IssueDateFrom varchar(10), IN IssueDateTo varchar(10), IN ExpiryDateFrom varchar(10), IN ExpiryDateTo varchar(10))
BEGIN
  SELECT v.* FROM PB_Voucher v
   WHERE COALESCE(v.Store_CODE, '') LIKE Store_CODE AND v.Voucher_CODE LIKE Voucher_CODE
     AND COALESCE(v.Customer_CODE, '') LIKE Customer_CODE AND COALESCE(v.GiftCardType, '') LIKE GiftCardType
     AND COALESCE(v.VoucherType, '') LIKE VoucherType AND COALESCE(v.Status, '') LIKE Status
     AND COALESCE(v.ProcessType, '') LIKE ProcessType
     AND (COALESCE(IssueDateFrom, '') = '' OR v.IssueDate >= IssueDateFrom)
     AND (COALESCE(IssueDateTo, '') = '' OR v.IssueDate <= IssueDateTo)
     AND (COALESCE(ExpiryDateFrom, '') = '' OR v.ExpiryDate >= ExpiryDateFrom)
     AND (COALESCE(ExpiryDateTo, '') = '' OR v.ExpiryDate <= ExpiryDateTo)
   ORDER BY v.Voucher_CODE;
END //

-- A new voucher code of the till: prefix + till + one past the highest number of that head in the
-- vouchers and the bills' voucher entries (8 digits).
CREATE OR REPLACE PROCEDURE sp_PB_Voucher_GetNewVoucherCode(IN POSCode varchar(10), IN Prefix varchar(10))
BEGIN
  DECLARE head varchar(20) DEFAULT CONCAT(COALESCE(Prefix, ''), POSCode);
  SELECT CONCAT(head, LPAD(COALESCE(MAX(CAST(SUBSTRING(c.Code, LENGTH(head) + 1) AS UNSIGNED)), 0) + 1, 8, '0')) AS VoucherCODEIssue
    FROM (SELECT v.Voucher_CODE AS Code FROM PB_Voucher v WHERE v.Voucher_CODE LIKE CONCAT(head, '%')
          UNION ALL
          SELECT e.Voucher_CODE FROM PB_VoucherEntry e WHERE e.Voucher_CODE LIKE CONCAT(head, '%')) c;
END //

-- The promotions of a store and code (LIKE, '%' any) running at some time between the two dates
-- (yyyy-MM-dd), by use and hide flags.
CREATE OR REPLACE PROCEDURE sp_PB_Promotion_Search(IN Store_CODE varchar(10), IN PromotionCode varchar(20),
  IN StartDate varchar(10), IN EndDate varchar(10), IN USECHK varchar(1), IN HIDE varchar(1))
BEGIN
  SELECT p.* FROM PB_Promotion p
   WHERE p.Store_CODE = Store_CODE AND p.PromotionCode LIKE PromotionCode AND p.USECHK = USECHK AND p.HIDE = HIDE
     AND p.StartDate <= EndDate AND p.EndDate >= StartDate
   ORDER BY p.PromotionCode, p.Item_CODE;
END //

-- A bill kept row by row (DLPOSH.SaveData, each row by its RowState), by its keys.
CREATE OR REPLACE PROCEDURE sp_PB_POSH_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN BillNumber varchar(40), IN LINK_ID varchar(40),
  IN Customer_CODE varchar(20), IN SaleDate varchar(30), IN Reg_Employee varchar(20), IN Status varchar(10),
  IN ReturnCHK varchar(1), IN Amount varchar(30), IN Tax varchar(30), IN Total varchar(30), IN DiscountAmount varchar(30),
  IN TenderAmount varchar(30), IN ChangeAmount varchar(30), IN Deposit varchar(30))
BEGIN
  INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, LINK_ID, Customer_CODE, SaleDate, Reg_Date,
    Reg_Employee, Status, ReturnCHK, Amount, Tax, Total, DiscountAmount, TenderAmount, ChangeAmount, Deposit)
  VALUES (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, LINK_ID, Customer_CODE, SaleDate,
    DATE_FORMAT(NOW(), '%Y-%m-%d %H:%i:%s'), Reg_Employee, Status, ReturnCHK, Amount, Tax, Total, DiscountAmount,
    TenderAmount, ChangeAmount, Deposit);
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSD_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10), IN LINK_ID varchar(40), IN Item_CODE varchar(30),
  IN ItemType varchar(10), IN Status varchar(10), IN ReturnCHK varchar(1), IN Quantity varchar(30), IN DefaultPrice varchar(30),
  IN SalesPrice varchar(30), IN SalesFullPrice varchar(30), IN Amount varchar(30), IN Tax varchar(30),
  IN DiscountAmount varchar(30), IN Cost varchar(30))
BEGIN
  INSERT INTO PB_POSD (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, Item_CODE, ItemType, Status, ReturnCHK,
    Quantity, DefaultPrice, SalesPrice, SalesFullPrice, Amount, Tax, DiscountAmount, Cost)
  VALUES (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, Item_CODE, ItemType, Status, ReturnCHK,
    Quantity, DefaultPrice, SalesPrice, SalesFullPrice, Amount, Tax, DiscountAmount, Cost);
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSD_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10), IN Item_CODE varchar(30), IN Status varchar(10),
  IN ReturnCHK varchar(1), IN Quantity varchar(30), IN DefaultPrice varchar(30), IN SalesPrice varchar(30),
  IN SalesFullPrice varchar(30), IN Amount varchar(30), IN Tax varchar(30), IN DiscountAmount varchar(30), IN Cost varchar(30))
BEGIN
  UPDATE PB_POSD d
     SET d.Item_CODE = Item_CODE, d.Status = Status, d.ReturnCHK = ReturnCHK, d.Quantity = Quantity, d.DefaultPrice = DefaultPrice,
         d.SalesPrice = SalesPrice, d.SalesFullPrice = SalesFullPrice, d.Amount = Amount, d.Tax = Tax,
         d.DiscountAmount = DiscountAmount, d.Cost = Cost
   WHERE d.Store_CODE = Store_CODE AND d.POS_CODE = POS_CODE AND d.HDATE = HDATE AND d.BillType = BillType AND d.HNO = HNO AND d.SNO = SNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSD_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10))
BEGIN
  DELETE d FROM PB_POSD d
   WHERE d.Store_CODE = Store_CODE AND d.POS_CODE = POS_CODE AND d.HDATE = HDATE AND d.BillType = BillType AND d.HNO = HNO AND d.SNO = SNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSAC_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10), IN LINK_ID varchar(40), IN PaymentType varchar(20),
  IN PayAmount varchar(30), IN ACCOUNT_CODE varchar(20), IN CurrencyBAS varchar(10), IN CurrencyAmount varchar(30),
  IN ApplyCurrencyRate varchar(30), IN Appno varchar(50), IN AppDate varchar(30), IN AppType varchar(10),
  IN AppAmount varchar(30), IN IDNo varchar(50), IN IsPaid varchar(1))
BEGIN
  INSERT INTO PB_POSAC (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, PaymentType, PayAmount, ACCOUNT_CODE,
    CurrencyBAS, CurrencyAmount, ApplyCurrencyRate, Appno, AppDate, AppType, AppAmount, IDNo, IsPaid)
  VALUES (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, PaymentType, PayAmount, ACCOUNT_CODE,
    CurrencyBAS, CurrencyAmount, ApplyCurrencyRate, Appno, AppDate, AppType, AppAmount, IDNo, IsPaid);
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSAC_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10), IN PaymentType varchar(20), IN PayAmount varchar(30),
  IN ACCOUNT_CODE varchar(20), IN CurrencyAmount varchar(30), IN Appno varchar(50), IN IDNo varchar(50), IN IsPaid varchar(1))
BEGIN
  UPDATE PB_POSAC a
     SET a.PaymentType = PaymentType, a.PayAmount = PayAmount, a.ACCOUNT_CODE = ACCOUNT_CODE, a.CurrencyAmount = CurrencyAmount,
         a.Appno = Appno, a.IDNo = IDNo, a.IsPaid = IsPaid
   WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE = HDATE AND a.BillType = BillType AND a.HNO = HNO AND a.SNO = SNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSAC_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10))
BEGIN
  DELETE a FROM PB_POSAC a
   WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE = HDATE AND a.BillType = BillType AND a.HNO = HNO AND a.SNO = SNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSTAX_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10), IN LINK_ID varchar(40), IN INO varchar(10),
  IN Tax_Code varchar(10), IN Rate varchar(20), IN ItemAmountSum varchar(30))
BEGIN
  INSERT INTO PB_POSTAX (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, INO, Tax_Code, Rate, ItemAmountSum)
  VALUES (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, LINK_ID, INO, Tax_Code, Rate, ItemAmountSum);
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSTAX_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10), IN INO varchar(10), IN Tax_Code varchar(10),
  IN Rate varchar(20), IN ItemAmountSum varchar(30))
BEGIN
  UPDATE PB_POSTAX t SET t.INO = INO, t.Tax_Code = Tax_Code, t.Rate = Rate, t.ItemAmountSum = ItemAmountSum
   WHERE t.Store_CODE = Store_CODE AND t.POS_CODE = POS_CODE AND t.HDATE = HDATE AND t.BillType = BillType AND t.HNO = HNO AND t.SNO = SNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSTAX_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO varchar(10))
BEGIN
  DELETE t FROM PB_POSTAX t
   WHERE t.Store_CODE = Store_CODE AND t.POS_CODE = POS_CODE AND t.HDATE = HDATE AND t.BillType = BillType AND t.HNO = HNO AND t.SNO = SNO;
END //

DELIMITER ;

-- A0194 return vouchers: Field7 '0' they do not expire (else Field8 days), Field10 the gift card
-- type of one ('1' a return payment, P), Field11 '1' the till makes it itself ('0' asks its form).
-- A0196 Field2: gift cards typed in the input box ('1' on, then the prefix); '0' off, no prefix.
-- A0145 Field1 / A0135 Field1: a member card's head and length typed in the input box; none, 0.
INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Field1, Field7, Field8, Field10, Field11) VALUES
  ('A02', 'A0194', 'Return voucher', NULL, '0', '0', '1', '1'),
  ('A02', 'A0135', 'Member card length', '0', NULL, NULL, NULL, NULL),
  ('A02', 'A0145', 'Member card head', '', NULL, NULL, NULL, NULL);
UPDATE PB_BASD SET Field2 = '0' WHERE BAS_CODE = 'A0196' AND Field2 IS NULL;
