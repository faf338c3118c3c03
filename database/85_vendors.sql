-- BackOffice vendors and accounts: vendors (BLVendor / DLVendor, kept
-- also as a customer row), the chart of accounts (BLAccount / DLAccount), the tills' account
-- amounts (BLPOSAcount / DLPOSAccount), and the ledgers and month totals read from the goods
-- receipts, the sales and the account amounts (BLVendorLedger, BLMemberVendorLedgerDetaii,
-- BLPurchaseSaleTotal). Amounts: a receipt is the sum of its lines' TotalAmount, a sale its
-- PB_POSH.Total, a payment its PB_POSAcount.CurrencyAmount. Columns inside procedures carry
-- their table alias.
USE retail;

CREATE TABLE IF NOT EXISTS PB_Vendor (
  Vendor_CODE varchar(20) NOT NULL PRIMARY KEY,
  Customer_CODE varchar(20),
  Name varchar(100),
  Type varchar(10),
  AdminStore varchar(10),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_Account (
  ACCOUNT_CODE varchar(10) NOT NULL PRIMARY KEY,
  Name varchar(100),
  USECHK char(1) NOT NULL DEFAULT '1',
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_POSAcount (
  SEQ int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10),
  HDATE varchar(8) NOT NULL,
  HNO varchar(10),
  ACCOUNT_CODE varchar(10) NOT NULL,
  Customer_CODE varchar(20),
  CurrencyAmount decimal(18,2) NOT NULL DEFAULT 0,
  CurrencyAmt decimal(18,2) NOT NULL DEFAULT 0,
  HIDE char(1) NOT NULL DEFAULT '0'
);

-- The goods receipts the ledgers read; the receiving screens own them.
CREATE TABLE IF NOT EXISTS PB_PurchaseBill (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL,
  Customer_CODE varchar(20),
  PRIMARY KEY (Store_CODE, HDATE, HNO)
);
ALTER TABLE PB_PurchaseBill
  ADD COLUMN IF NOT EXISTS HIDE char(1) NOT NULL DEFAULT '0';

CREATE TABLE IF NOT EXISTS PB_PurchaseBillDetail (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL, INO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO, INO)
);
ALTER TABLE PB_PurchaseBillDetail
  ADD COLUMN IF NOT EXISTS TotalAmount varchar(30);

DELIMITER //

-- Vendors whose code, customer code or name holds the text (% for all).
CREATE OR REPLACE PROCEDURE sp_PB_Vendor_Get(IN SearchText varchar(100))
BEGIN
  DECLARE pattern varchar(110) DEFAULT CASE WHEN COALESCE(SearchText, '') IN ('', '%') THEN '%' ELSE CONCAT('%', SearchText, '%') END;
  SELECT v.Vendor_CODE, v.Customer_CODE, v.Name, v.Type, v.AdminStore, v.HIDE
    FROM PB_Vendor v
   WHERE v.Vendor_CODE LIKE pattern OR v.Customer_CODE LIKE pattern OR v.Name LIKE pattern
   ORDER BY v.Vendor_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Vendor_Insert(IN Vendor_CODE varchar(20), IN Customer_CODE varchar(20), IN Name varchar(100),
  IN Type varchar(10), IN AdminStore varchar(10), IN HIDE char(1))
BEGIN
  INSERT INTO PB_Vendor (Vendor_CODE, Customer_CODE, Name, Type, AdminStore, HIDE)
  VALUES (Vendor_CODE, COALESCE(NULLIF(Customer_CODE, ''), Vendor_CODE), Name, Type, AdminStore, COALESCE(NULLIF(HIDE, ''), '0'));
  INSERT INTO PB_Customer (Customer_CODE, Name, Type) VALUES (COALESCE(NULLIF(Customer_CODE, ''), Vendor_CODE), Name, Type)
  ON DUPLICATE KEY UPDATE Name = VALUES(Name), Type = VALUES(Type);
END //

CREATE OR REPLACE PROCEDURE sp_PB_Vendor_Update(IN Vendor_CODE varchar(20), IN Customer_CODE varchar(20), IN Name varchar(100),
  IN Type varchar(10), IN AdminStore varchar(10), IN HIDE char(1))
BEGIN
  UPDATE PB_Vendor v
     SET v.Name = Name, v.Type = Type, v.AdminStore = AdminStore, v.HIDE = COALESCE(NULLIF(HIDE, ''), v.HIDE)
   WHERE v.Vendor_CODE = Vendor_CODE;
  UPDATE PB_Customer c JOIN PB_Vendor v ON v.Customer_CODE = c.Customer_CODE
     SET c.Name = Name, c.Type = Type
   WHERE v.Vendor_CODE = Vendor_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Vendor_Delete(IN Vendor_CODE varchar(20), IN Customer_CODE varchar(20), IN Name varchar(100),
  IN Type varchar(10), IN AdminStore varchar(10), IN HIDE char(1))
BEGIN
  DELETE v FROM PB_Vendor v WHERE v.Vendor_CODE = Vendor_CODE;
END //

-- Accounts whose code or name holds the text (% for all).
CREATE OR REPLACE PROCEDURE sp_PB_Account_Get(IN SearchText varchar(100))
BEGIN
  DECLARE pattern varchar(110) DEFAULT CASE WHEN COALESCE(SearchText, '') IN ('', '%') THEN '%' ELSE CONCAT('%', SearchText, '%') END;
  SELECT a.ACCOUNT_CODE, a.Name, a.USECHK, a.HIDE
    FROM PB_Account a
   WHERE a.ACCOUNT_CODE LIKE pattern OR a.Name LIKE pattern
   ORDER BY a.ACCOUNT_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Account_Insert(IN ACCOUNT_CODE varchar(10), IN Name varchar(100), IN USECHK char(1), IN HIDE char(1))
BEGIN
  INSERT INTO PB_Account (ACCOUNT_CODE, Name, USECHK, HIDE)
  VALUES (ACCOUNT_CODE, Name, COALESCE(NULLIF(USECHK, ''), '1'), COALESCE(NULLIF(HIDE, ''), '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_Account_Update(IN ACCOUNT_CODE varchar(10), IN Name varchar(100), IN USECHK char(1), IN HIDE char(1))
BEGIN
  UPDATE PB_Account a
     SET a.Name = Name, a.USECHK = COALESCE(NULLIF(USECHK, ''), a.USECHK), a.HIDE = COALESCE(NULLIF(HIDE, ''), a.HIDE)
   WHERE a.ACCOUNT_CODE = ACCOUNT_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Account_Delete(IN ACCOUNT_CODE varchar(10), IN Name varchar(100), IN USECHK char(1), IN HIDE char(1))
BEGIN
  DELETE a FROM PB_Account a WHERE a.ACCOUNT_CODE = ACCOUNT_CODE;
END //

-- The customers matching the code with their balance as of StartDate: the account amounts of
-- the payment kind (an account code's first digit; '0' any) up to that day, in the store (null any).
CREATE OR REPLACE PROCEDURE sp_PB_POSAcount_GetCustomer(IN Customer_CODE varchar(20), IN PaymentGubun varchar(10), IN StartDate varchar(8), IN Store_CODE varchar(10))
BEGIN
  SELECT c.Customer_CODE, c.Name, c.Type, c.TaxID, c.Address,
         COALESCE((SELECT SUM(a.CurrencyAmount) FROM PB_POSAcount a
                    WHERE a.Customer_CODE = c.Customer_CODE AND a.HIDE = '0' AND a.HDATE <= StartDate
                      AND a.Store_CODE LIKE COALESCE(Store_CODE, '%')
                      AND (COALESCE(PaymentGubun, '0') = '0' OR a.ACCOUNT_CODE LIKE CONCAT(PaymentGubun, '%'))), 0) AS BalanceOutIn
    FROM PB_Customer c
   WHERE c.Customer_CODE LIKE Customer_CODE
   ORDER BY c.Customer_CODE;
END //

-- A till's account amounts between two dates (HNO % for any): every account in use with its
-- total, the amounts entered, and the customers they name.
CREATE OR REPLACE PROCEDURE sp_PB_POSAcount_Get(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(8), IN EndDate varchar(8), IN HNO varchar(10))
BEGIN
  SELECT Store_CODE AS Store_CODE, POS_CODE AS POS_CODE, t.ACCOUNT_CODE,
         COALESCE(SUM(a.CurrencyAmount), 0) AS CurrencyAmount, COALESCE(SUM(a.CurrencyAmt), 0) AS CurrencyAmt, t.HIDE
    FROM PB_Account t
    LEFT JOIN PB_POSAcount a ON a.ACCOUNT_CODE = t.ACCOUNT_CODE AND a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE
         AND a.HDATE BETWEEN StartDate AND EndDate AND COALESCE(a.HNO, '') LIKE COALESCE(HNO, '%') AND a.HIDE = '0'
   WHERE t.USECHK = '1'
   GROUP BY t.ACCOUNT_CODE, t.HIDE
   ORDER BY t.ACCOUNT_CODE;
  SELECT a.Store_CODE, a.POS_CODE, a.HDATE, a.HNO, a.ACCOUNT_CODE, a.Customer_CODE, a.CurrencyAmount, a.CurrencyAmt, a.HIDE
    FROM PB_POSAcount a
   WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE BETWEEN StartDate AND EndDate
     AND COALESCE(a.HNO, '') LIKE COALESCE(HNO, '%') AND a.HIDE = '0'
   ORDER BY a.HDATE, a.SEQ;
  SELECT DISTINCT c.Customer_CODE, c.Name, c.Type, c.TaxID, c.Address
    FROM PB_Customer c JOIN PB_POSAcount a ON a.Customer_CODE = c.Customer_CODE
   WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE BETWEEN StartDate AND EndDate
     AND COALESCE(a.HNO, '') LIKE COALESCE(HNO, '%') AND a.HIDE = '0';
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSAcount_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10),
  IN ACCOUNT_CODE varchar(10), IN Customer_CODE varchar(20), IN CurrencyAmount decimal(18,2), IN CurrencyAmt decimal(18,2), IN HIDE char(1))
BEGIN
  INSERT INTO PB_POSAcount (Store_CODE, POS_CODE, HDATE, HNO, ACCOUNT_CODE, Customer_CODE, CurrencyAmount, CurrencyAmt, HIDE)
  VALUES (Store_CODE, POS_CODE, HDATE, HNO, ACCOUNT_CODE, Customer_CODE, COALESCE(CurrencyAmount, 0), COALESCE(CurrencyAmt, 0), COALESCE(NULLIF(HIDE, ''), '0'));
END //

-- An amount is named by its till, day, bill number and account.
CREATE OR REPLACE PROCEDURE sp_PB_POSAcount_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10),
  IN ACCOUNT_CODE varchar(10), IN Customer_CODE varchar(20), IN CurrencyAmount decimal(18,2), IN CurrencyAmt decimal(18,2), IN HIDE char(1))
BEGIN
  UPDATE PB_POSAcount a
     SET a.Customer_CODE = Customer_CODE, a.CurrencyAmount = COALESCE(CurrencyAmount, 0), a.CurrencyAmt = COALESCE(CurrencyAmt, 0),
         a.HIDE = COALESCE(NULLIF(HIDE, ''), a.HIDE)
   WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE = HDATE AND COALESCE(a.HNO, '') = COALESCE(HNO, '') AND a.ACCOUNT_CODE = ACCOUNT_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSAcount_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10),
  IN ACCOUNT_CODE varchar(10), IN Customer_CODE varchar(20), IN CurrencyAmount decimal(18,2), IN CurrencyAmt decimal(18,2), IN HIDE char(1))
BEGIN
  DELETE a FROM PB_POSAcount a
   WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE = HDATE AND COALESCE(a.HNO, '') = COALESCE(HNO, '') AND a.ACCOUNT_CODE = ACCOUNT_CODE;
END //

-- A vendor's (customer code, % for all) ledger in a store between two dates, one row a vendor:
-- what was received from it, what was paid to it, and the balance left.
CREATE OR REPLACE PROCEDURE sp_PB_VendorLedger_Get(IN Store_CODE varchar(10), IN Customer_CODE varchar(20), IN StartDate varchar(8), IN EndDate varchar(8))
BEGIN
  SELECT v.Customer_CODE, v.Name, SUM(x.PurchaseAmount) AS PurchaseAmount, SUM(x.PaymentAmount) AS PaymentAmount,
         SUM(x.PurchaseAmount) - SUM(x.PaymentAmount) AS Balance
    FROM PB_Vendor v
    JOIN (SELECT b.Customer_CODE, CAST(COALESCE(d.TotalAmount, '0') AS decimal(18,2)) AS PurchaseAmount, 0 AS PaymentAmount
            FROM PB_PurchaseBill b
            JOIN PB_PurchaseBillDetail d ON d.Store_CODE = b.Store_CODE AND d.HDATE = b.HDATE AND d.HNO = b.HNO
           WHERE b.Store_CODE LIKE Store_CODE AND b.HDATE BETWEEN StartDate AND EndDate AND b.HIDE = '0'
          UNION ALL
          SELECT a.Customer_CODE, 0, a.CurrencyAmount
            FROM PB_POSAcount a
           WHERE a.Store_CODE LIKE Store_CODE AND a.HDATE BETWEEN StartDate AND EndDate AND a.HIDE = '0') x
      ON x.Customer_CODE = v.Customer_CODE
   WHERE v.Customer_CODE LIKE Customer_CODE
   GROUP BY v.Customer_CODE, v.Name
   ORDER BY v.Customer_CODE;
END //

-- A member's or vendor's ledger lines in a store between two dates, by day: its sales ('S'),
-- its goods receipts ('P') and its account amounts ('A'), each with its bill number and amount.
CREATE OR REPLACE PROCEDURE sp_PB_MemberVendorLedgerDetail_Get(IN Store_CODE varchar(10), IN Member_CODE varchar(20), IN StartDate varchar(8), IN EndDate varchar(8))
BEGIN
  SELECT x.HDATE, x.Section, x.HNO, x.Amount
    FROM (SELECT h.HDATE, 'S' AS Section, h.HNO, CAST(COALESCE(h.Total, '0') AS decimal(18,2)) AS Amount
            FROM PB_POSH h
           WHERE h.Customer_CODE = Member_CODE AND h.Store_CODE LIKE Store_CODE AND h.HDATE BETWEEN StartDate AND EndDate
          UNION ALL
          SELECT b.HDATE, 'P', b.HNO, SUM(CAST(COALESCE(d.TotalAmount, '0') AS decimal(18,2)))
            FROM PB_PurchaseBill b
            JOIN PB_PurchaseBillDetail d ON d.Store_CODE = b.Store_CODE AND d.HDATE = b.HDATE AND d.HNO = b.HNO
           WHERE b.Customer_CODE = Member_CODE AND b.Store_CODE LIKE Store_CODE AND b.HDATE BETWEEN StartDate AND EndDate AND b.HIDE = '0'
           GROUP BY b.Store_CODE, b.HDATE, b.HNO
          UNION ALL
          SELECT a.HDATE, 'A', a.HNO, a.CurrencyAmount
            FROM PB_POSAcount a
           WHERE a.Customer_CODE = Member_CODE AND a.Store_CODE LIKE Store_CODE AND a.HDATE BETWEEN StartDate AND EndDate AND a.HIDE = '0') x
   ORDER BY x.HDATE, x.Section, x.HNO;
END //

-- What was bought from and sold to each customer (code, % for all) in a store in a month.
CREATE OR REPLACE PROCEDURE sp_PB_PurchaseSaleTotal_Get(IN Store_CODE varchar(10), IN Customer_CODE varchar(20), IN YYYYMM varchar(6))
BEGIN
  SELECT x.Customer_CODE, COALESCE(MAX(c.Name), MAX(m.Name)) AS Name, SUM(x.PurchaseAmount) AS PurchaseAmount, SUM(x.SaleAmount) AS SaleAmount
    FROM (SELECT b.Customer_CODE, CAST(COALESCE(d.TotalAmount, '0') AS decimal(18,2)) AS PurchaseAmount, 0 AS SaleAmount
            FROM PB_PurchaseBill b
            JOIN PB_PurchaseBillDetail d ON d.Store_CODE = b.Store_CODE AND d.HDATE = b.HDATE AND d.HNO = b.HNO
           WHERE b.Store_CODE LIKE Store_CODE AND b.HDATE LIKE CONCAT(YYYYMM, '%') AND b.HIDE = '0'
          UNION ALL
          SELECT h.Customer_CODE, 0, CAST(COALESCE(h.Total, '0') AS decimal(18,2))
            FROM PB_POSH h
           WHERE h.Store_CODE LIKE Store_CODE AND h.HDATE LIKE CONCAT(YYYYMM, '%')) x
    LEFT JOIN PB_Customer c ON c.Customer_CODE = x.Customer_CODE
    LEFT JOIN PB_Member m ON m.Member_CODE = x.Customer_CODE
   WHERE x.Customer_CODE LIKE Customer_CODE
   GROUP BY x.Customer_CODE
   ORDER BY x.Customer_CODE;
END //

DELIMITER ;
