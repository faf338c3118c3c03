-- BackOffice lockers, reservations, subscriptions, notices, expenses and free set-up keys:
-- BLLockerH / DLLockerH (and the lockers, DLLockerD), BLReservation,
-- BLSubscription, BLNotice, BLExpenseManagement / DLExpense (rows of a DataTable: the save
-- procedures take every column sp_PB_Expense_Get returns), BLFreeSetKey. The other save
-- procedures take every column property of the entity (DLBase.SaveEntities). Columns inside
-- procedures carry their table alias.
USE retail;

CREATE TABLE IF NOT EXISTS PB_LockerH (
  LockerH_Code varchar(10) NOT NULL PRIMARY KEY,
  LockerH_Store_CODE varchar(10) NOT NULL,
  Name varchar(100)
);

CREATE TABLE IF NOT EXISTS PB_LockerD (
  LockerD_Code varchar(10) NOT NULL PRIMARY KEY,
  LockerH_Code varchar(10) NOT NULL,
  Item_CODE varchar(30),
  AdminStore varchar(10)
);

CREATE TABLE IF NOT EXISTS PB_Reservation (
  Item_CODE varchar(30) NOT NULL PRIMARY KEY,
  ItemName varchar(200),
  LargeCategoryCode varchar(20),
  AdminStore varchar(10),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_Subscription (
  Item_CODE varchar(30) NOT NULL PRIMARY KEY,
  ItemName varchar(200),
  LargeCategoryCode varchar(20),
  AdminStore varchar(10)
);

CREATE TABLE IF NOT EXISTS PB_NOTICE (
  HDATE varchar(8) NOT NULL,
  INO varchar(10) NOT NULL,
  Title varchar(200),
  Contents text,
  PRIMARY KEY (HDATE, INO)
);

-- Expenses paid out of a store, with the account they are booked to (the columns of the
-- management expenses report: pay time, account, invoice number, amounts, who placed it, notes).
CREATE TABLE IF NOT EXISTS PB_Expense (
  SEQ int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Store_CODE varchar(10),
  HDATE varchar(8) NOT NULL,
  PayTime varchar(30),
  ACCOUNT_CODE varchar(10),
  InvoiceNumber varchar(50),
  Amount decimal(18,2) DEFAULT 0,
  Tax decimal(18,2) DEFAULT 0,
  TotalAmount decimal(18,2) DEFAULT 0,
  PlacedBy varchar(20),
  Notes varchar(500)
);

CREATE TABLE IF NOT EXISTS PB_FreeSetKey (
  FreeSetCode varchar(20) NOT NULL PRIMARY KEY,
  Name varchar(100)
);

DELIMITER //

-- The locker groups of a store (% for any) holding the locker (% for any); the till sees only
-- the groups that have lockers.
CREATE OR REPLACE PROCEDURE sp_PB_LockerH_Get(IN Store_CODE varchar(10), IN LockerH_Code varchar(10), IN LockerD_Code varchar(10), IN IsFromPOS tinyint)
BEGIN
  SELECT h.LockerH_Code, h.LockerH_Store_CODE, h.Name
    FROM PB_LockerH h
   WHERE h.LockerH_Store_CODE LIKE Store_CODE AND h.LockerH_Code LIKE LockerH_Code
     AND ((LockerD_Code = '%' AND IsFromPOS = 0)
          OR EXISTS (SELECT 1 FROM PB_LockerD d WHERE d.LockerH_Code = h.LockerH_Code AND d.LockerD_Code LIKE LockerD_Code))
   ORDER BY h.LockerH_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_LockerH_Insert(IN LockerH_Code varchar(10), IN LockerH_Store_CODE varchar(10), IN Name varchar(100))
BEGIN
  INSERT INTO PB_LockerH (LockerH_Code, LockerH_Store_CODE, Name) VALUES (LockerH_Code, LockerH_Store_CODE, Name);
END //

CREATE OR REPLACE PROCEDURE sp_PB_LockerH_Update(IN LockerH_Code varchar(10), IN LockerH_Store_CODE varchar(10), IN Name varchar(100))
BEGIN
  UPDATE PB_LockerH h SET h.LockerH_Store_CODE = LockerH_Store_CODE, h.Name = Name WHERE h.LockerH_Code = LockerH_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_LockerH_Delete(IN LockerH_Code varchar(10), IN LockerH_Store_CODE varchar(10), IN Name varchar(100))
BEGIN
  DELETE h FROM PB_LockerH h WHERE h.LockerH_Code = LockerH_Code;
  DELETE d FROM PB_LockerD d WHERE d.LockerH_Code = LockerH_Code;
END //

-- The lockers of a store (% for any) matching the code (% for any).
CREATE OR REPLACE PROCEDURE sp_PB_LockerD_Get(IN Store_CODE varchar(10), IN LockerD_Code varchar(10))
BEGIN
  SELECT d.LockerD_Code, d.LockerH_Code, d.Item_CODE, d.AdminStore
    FROM PB_LockerD d JOIN PB_LockerH h ON h.LockerH_Code = d.LockerH_Code
   WHERE h.LockerH_Store_CODE LIKE Store_CODE AND d.LockerD_Code LIKE LockerD_Code
   ORDER BY d.LockerH_Code, d.LockerD_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_LockerD_Insert(IN LockerD_Code varchar(10), IN LockerH_Code varchar(10), IN Item_CODE varchar(30), IN AdminStore varchar(10))
BEGIN
  INSERT INTO PB_LockerD (LockerD_Code, LockerH_Code, Item_CODE, AdminStore) VALUES (LockerD_Code, LockerH_Code, Item_CODE, AdminStore);
END //

CREATE OR REPLACE PROCEDURE sp_PB_LockerD_Update(IN LockerD_Code varchar(10), IN LockerH_Code varchar(10), IN Item_CODE varchar(30), IN AdminStore varchar(10))
BEGIN
  UPDATE PB_LockerD d SET d.LockerH_Code = LockerH_Code, d.Item_CODE = Item_CODE, d.AdminStore = AdminStore WHERE d.LockerD_Code = LockerD_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_LockerD_Delete(IN LockerD_Code varchar(10), IN LockerH_Code varchar(10), IN Item_CODE varchar(30), IN AdminStore varchar(10))
BEGIN
  DELETE d FROM PB_LockerD d WHERE d.LockerD_Code = LockerD_Code;
END //

-- The reservation items of a store (% for any) matching the item (% for any) and HIDE (% for
-- any); the till sees only those shown.
CREATE OR REPLACE PROCEDURE sp_PB_Reservation_Get(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN IsFromPOS tinyint, IN HIDE varchar(1))
BEGIN
  SELECT r.Item_CODE, r.ItemName, r.LargeCategoryCode, r.AdminStore, r.HIDE
    FROM PB_Reservation r
   WHERE r.AdminStore LIKE Store_CODE AND r.Item_CODE LIKE COALESCE(Item_CODE, '%') AND r.HIDE LIKE COALESCE(HIDE, '%')
     AND (IsFromPOS = 0 OR r.HIDE = '0')
   ORDER BY r.Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Reservation_Insert(IN Item_CODE varchar(30), IN ItemName varchar(200), IN LargeCategoryCode varchar(20), IN AdminStore varchar(10))
BEGIN
  INSERT INTO PB_Reservation (Item_CODE, ItemName, LargeCategoryCode, AdminStore) VALUES (Item_CODE, ItemName, LargeCategoryCode, AdminStore);
END //

CREATE OR REPLACE PROCEDURE sp_PB_Reservation_Update(IN Item_CODE varchar(30), IN ItemName varchar(200), IN LargeCategoryCode varchar(20), IN AdminStore varchar(10))
BEGIN
  UPDATE PB_Reservation r SET r.ItemName = ItemName, r.LargeCategoryCode = LargeCategoryCode, r.AdminStore = AdminStore WHERE r.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Reservation_Delete(IN Item_CODE varchar(30), IN ItemName varchar(200), IN LargeCategoryCode varchar(20), IN AdminStore varchar(10))
BEGIN
  DELETE r FROM PB_Reservation r WHERE r.Item_CODE = Item_CODE;
END //

-- The subscription items of a store (% for any) matching the item (% for any).
CREATE OR REPLACE PROCEDURE sp_PB_Subscription_Get(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN IsFromPOS tinyint)
BEGIN
  SELECT s.Item_CODE, s.ItemName, s.LargeCategoryCode, s.AdminStore
    FROM PB_Subscription s
   WHERE s.AdminStore LIKE Store_CODE AND s.Item_CODE LIKE COALESCE(Item_CODE, '%')
   ORDER BY s.Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Subscription_Insert(IN ItemName varchar(200), IN LargeCategoryCode varchar(20), IN AdminStore varchar(10), IN Item_CODE varchar(30))
BEGIN
  INSERT INTO PB_Subscription (Item_CODE, ItemName, LargeCategoryCode, AdminStore) VALUES (Item_CODE, ItemName, LargeCategoryCode, AdminStore);
END //

CREATE OR REPLACE PROCEDURE sp_PB_Subscription_Update(IN ItemName varchar(200), IN LargeCategoryCode varchar(20), IN AdminStore varchar(10), IN Item_CODE varchar(30))
BEGIN
  UPDATE PB_Subscription s SET s.ItemName = ItemName, s.LargeCategoryCode = LargeCategoryCode, s.AdminStore = AdminStore WHERE s.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Subscription_Delete(IN ItemName varchar(200), IN LargeCategoryCode varchar(20), IN AdminStore varchar(10), IN Item_CODE varchar(30))
BEGIN
  DELETE s FROM PB_Subscription s WHERE s.Item_CODE = Item_CODE;
END //

-- The notices between two days.
CREATE OR REPLACE PROCEDURE sp_PB_NOTICE_Get(IN StartDate varchar(8), IN EndDate varchar(8))
BEGIN
  SELECT n.HDATE, n.INO, n.Title, n.Contents FROM PB_NOTICE n WHERE n.HDATE BETWEEN StartDate AND EndDate ORDER BY n.HDATE, CAST(n.INO AS unsigned);
END //

-- A notice without a number takes the next one of its day.
CREATE OR REPLACE PROCEDURE sp_PB_NOTICE_Insert(IN HDATE varchar(8), IN INO varchar(10), IN Title varchar(200), IN Contents text)
BEGIN
  INSERT INTO PB_NOTICE (HDATE, INO, Title, Contents)
  SELECT HDATE, COALESCE(NULLIF(INO, ''), (SELECT COALESCE(MAX(CAST(n.INO AS unsigned)), 0) + 1 FROM PB_NOTICE n WHERE n.HDATE = HDATE)), Title, Contents;
END //

CREATE OR REPLACE PROCEDURE sp_PB_NOTICE_Update(IN HDATE varchar(8), IN INO varchar(10), IN Title varchar(200), IN Contents text)
BEGIN
  UPDATE PB_NOTICE n SET n.Title = Title, n.Contents = Contents WHERE n.HDATE = HDATE AND n.INO = INO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_NOTICE_Delete(IN HDATE varchar(8), IN INO varchar(10), IN Title varchar(200), IN Contents text)
BEGIN
  DELETE n FROM PB_NOTICE n WHERE n.HDATE = HDATE AND n.INO = INO;
END //

-- The expenses of a month with their account's name.
CREATE OR REPLACE PROCEDURE sp_PB_Expense_Get(IN YYYYMM varchar(6))
BEGIN
  SELECT e.SEQ, e.Store_CODE, e.HDATE, e.PayTime, e.ACCOUNT_CODE, a.Name AS AccountName, e.InvoiceNumber,
         e.Amount, e.Tax, e.TotalAmount, e.PlacedBy, e.Notes
    FROM PB_Expense e LEFT JOIN PB_Account a ON a.ACCOUNT_CODE = e.ACCOUNT_CODE
   WHERE e.HDATE LIKE CONCAT(YYYYMM, '%')
   ORDER BY e.HDATE, e.SEQ;
END //

-- SEQ is given by the table; AccountName is the account's.
CREATE OR REPLACE PROCEDURE sp_PB_Expense_Insert(IN SEQ int, IN Store_CODE varchar(10), IN HDATE varchar(8), IN PayTime varchar(30), IN ACCOUNT_CODE varchar(10),
  IN AccountName varchar(100), IN InvoiceNumber varchar(50), IN Amount decimal(18,2), IN Tax decimal(18,2), IN TotalAmount decimal(18,2),
  IN PlacedBy varchar(20), IN Notes varchar(500))
BEGIN
  INSERT INTO PB_Expense (Store_CODE, HDATE, PayTime, ACCOUNT_CODE, InvoiceNumber, Amount, Tax, TotalAmount, PlacedBy, Notes)
  VALUES (Store_CODE, HDATE, PayTime, ACCOUNT_CODE, InvoiceNumber, COALESCE(Amount, 0), COALESCE(Tax, 0), COALESCE(TotalAmount, 0), PlacedBy, Notes);
END //

CREATE OR REPLACE PROCEDURE sp_PB_Expense_Update(IN SEQ int, IN Store_CODE varchar(10), IN HDATE varchar(8), IN PayTime varchar(30), IN ACCOUNT_CODE varchar(10),
  IN AccountName varchar(100), IN InvoiceNumber varchar(50), IN Amount decimal(18,2), IN Tax decimal(18,2), IN TotalAmount decimal(18,2),
  IN PlacedBy varchar(20), IN Notes varchar(500))
BEGIN
  UPDATE PB_Expense e
     SET e.Store_CODE = Store_CODE, e.HDATE = HDATE, e.PayTime = PayTime, e.ACCOUNT_CODE = ACCOUNT_CODE, e.InvoiceNumber = InvoiceNumber,
         e.Amount = COALESCE(Amount, 0), e.Tax = COALESCE(Tax, 0), e.TotalAmount = COALESCE(TotalAmount, 0), e.PlacedBy = PlacedBy, e.Notes = Notes
   WHERE e.SEQ = SEQ;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Expense_Delete(IN SEQ int, IN Store_CODE varchar(10), IN HDATE varchar(8), IN PayTime varchar(30), IN ACCOUNT_CODE varchar(10),
  IN AccountName varchar(100), IN InvoiceNumber varchar(50), IN Amount decimal(18,2), IN Tax decimal(18,2), IN TotalAmount decimal(18,2),
  IN PlacedBy varchar(20), IN Notes varchar(500))
BEGIN
  DELETE e FROM PB_Expense e WHERE e.SEQ = SEQ;
END //

-- The keys whose code or name holds the text (% for all).
CREATE OR REPLACE PROCEDURE sp_PB_FreeSetKey_Get(IN SearchText varchar(100))
BEGIN
  DECLARE pattern varchar(110) DEFAULT CASE WHEN COALESCE(SearchText, '') IN ('', '%') THEN '%' ELSE CONCAT('%', SearchText, '%') END;
  SELECT k.FreeSetCode, k.Name FROM PB_FreeSetKey k WHERE k.FreeSetCode LIKE pattern OR k.Name LIKE pattern ORDER BY k.FreeSetCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_FreeSetKey_Insert(IN FreeSetCode varchar(20), IN Name varchar(100))
BEGIN
  INSERT INTO PB_FreeSetKey (FreeSetCode, Name) VALUES (FreeSetCode, Name);
END //

CREATE OR REPLACE PROCEDURE sp_PB_FreeSetKey_Update(IN FreeSetCode varchar(20), IN Name varchar(100))
BEGIN
  UPDATE PB_FreeSetKey k SET k.Name = Name WHERE k.FreeSetCode = FreeSetCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_FreeSetKey_Delete(IN FreeSetCode varchar(20), IN Name varchar(100))
BEGIN
  DELETE k FROM PB_FreeSetKey k WHERE k.FreeSetCode = FreeSetCode;
END //

DELIMITER ;
