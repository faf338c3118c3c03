-- Stock (005's BLInventoryMoveDetail, BLInventoryAdjustmentRegister, BLInventoryShortage,
-- BLInventoryMonthStock through DLInventory.cs): the stock of items by store and warehouse
-- (PB_Inventory), stock moves and adjustments with their lines (PB_InventoryTrans,
-- PB_InventoryTransDetail), the serial numbers bills move, item batches, and the stock items
-- should hold month by month (PB_ItemMonthStock: month '00' the base level with the reorder
-- quantity, '01'..'12' each month's). A move line changes the stock while its State is 'C':
-- its quantity (ApplyQty, else QtyCheck, else CheckInventory, else TotalQTY) leaves its store and
-- warehouse for AfterStore_CODE / AfterWarehouse_CODE; a line with no target store is an
-- adjustment and adds its quantity (IOType 'I') or takes it away (any other IOType).
-- Columns inside procedures carry their table alias (a bare name is the parameter).
USE retail;

CREATE TABLE IF NOT EXISTS PB_Inventory (
  Store_CODE varchar(10) NOT NULL, Warehouse_CODE varchar(10) NOT NULL DEFAULT '', Item_CODE varchar(30) NOT NULL,
  PRIMARY KEY (Store_CODE, Warehouse_CODE, Item_CODE)
);
ALTER TABLE PB_Inventory ADD COLUMN IF NOT EXISTS Qty decimal(18,4) NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS PB_InventoryTrans (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO)
);
ALTER TABLE PB_InventoryTrans
  ADD COLUMN IF NOT EXISTS BillSection varchar(10),
  ADD COLUMN IF NOT EXISTS State char(1),
  ADD COLUMN IF NOT EXISTS Status varchar(10),
  ADD COLUMN IF NOT EXISTS Warehouse_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS AfterStore_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS AfterWarehouse_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS Reg_Date datetime NULL;

CREATE TABLE IF NOT EXISTS PB_InventoryTransDetail (
  Store_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL, HNO varchar(10) NOT NULL, SNO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, HDATE, HNO, SNO)
);
ALTER TABLE PB_InventoryTransDetail
  ADD COLUMN IF NOT EXISTS BillNumber varchar(40),
  ADD COLUMN IF NOT EXISTS BillSection varchar(10),
  ADD COLUMN IF NOT EXISTS IOType char(1),
  ADD COLUMN IF NOT EXISTS State char(1),
  ADD COLUMN IF NOT EXISTS Warehouse_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS AfterStore_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS AfterWarehouse_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS Item_CODE varchar(30),
  ADD COLUMN IF NOT EXISTS ItemType varchar(10),
  ADD COLUMN IF NOT EXISTS Cost decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS OutPrice decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS SystemInventory decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS MemberQty decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS TotalQTY decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ApplyQty decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS CheckInventory decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS QtyCheck decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS Note varchar(500);

CREATE TABLE IF NOT EXISTS PB_SerialItemTransaction (
  BillNumber varchar(40) NOT NULL, SerialNo varchar(50) NOT NULL,
  PRIMARY KEY (BillNumber, SerialNo)
);
ALTER TABLE PB_SerialItemTransaction
  ADD COLUMN IF NOT EXISTS BillSection varchar(10),
  ADD COLUMN IF NOT EXISTS HDATE varchar(8),
  ADD COLUMN IF NOT EXISTS Store_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS Warehouse_CODE varchar(10),
  ADD COLUMN IF NOT EXISTS Target_Store varchar(10),
  ADD COLUMN IF NOT EXISTS Target_Warehouse varchar(10),
  ADD COLUMN IF NOT EXISTS Item_CODE varchar(30),
  ADD COLUMN IF NOT EXISTS Status char(1),
  ADD COLUMN IF NOT EXISTS Quantity decimal(18,4) NOT NULL DEFAULT 1;

CREATE TABLE IF NOT EXISTS PB_BatchExpiry (
  Store_CODE varchar(10) NOT NULL, Item_CODE varchar(30) NOT NULL, BatchNo int NOT NULL,
  PRIMARY KEY (Store_CODE, Item_CODE, BatchNo)
);
ALTER TABLE PB_BatchExpiry
  ADD COLUMN IF NOT EXISTS ExpiryDate datetime NULL,
  ADD COLUMN IF NOT EXISTS Qty decimal(18,4) NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS PB_ItemMonthStock (
  Store_CODE varchar(10) NOT NULL, Item_CODE varchar(30) NOT NULL, InventoryMonth char(2) NOT NULL,
  PRIMARY KEY (Store_CODE, Item_CODE, InventoryMonth)
);
ALTER TABLE PB_ItemMonthStock
  ADD COLUMN IF NOT EXISTS InventoryQty decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ReorderQty decimal(18,4) NOT NULL DEFAULT 0;

DELIMITER //

-- Moves a stock line's quantity (Sign 1), or takes the move back (Sign -1).
CREATE OR REPLACE PROCEDURE sp_PB_InventoryTransDetail_Apply(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN SNO varchar(10), IN Sign int)
BEGIN
  INSERT INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty)
  SELECT d.Store_CODE, COALESCE(d.Warehouse_CODE, ''), d.Item_CODE,
         IF(COALESCE(d.AfterStore_CODE, '') = '' AND d.IOType = 'I', 1, -1) * Sign
         * COALESCE(NULLIF(d.ApplyQty, 0), NULLIF(d.QtyCheck, 0), NULLIF(d.CheckInventory, 0), d.TotalQTY)
    FROM PB_InventoryTransDetail d
   WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.SNO = SNO
  UNION ALL
  SELECT d.AfterStore_CODE, COALESCE(d.AfterWarehouse_CODE, ''), d.Item_CODE,
         Sign * COALESCE(NULLIF(d.ApplyQty, 0), NULLIF(d.QtyCheck, 0), NULLIF(d.CheckInventory, 0), d.TotalQTY)
    FROM PB_InventoryTransDetail d
   WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.SNO = SNO AND COALESCE(d.AfterStore_CODE, '') <> ''
  ON DUPLICATE KEY UPDATE Qty = PB_Inventory.Qty + VALUES(Qty);
END //

-- A move with its lines (DLInventoryTrans.GetData), with the stores', warehouses' and items' names.
CREATE OR REPLACE PROCEDURE sp_PB_InventoryTrans_Get(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10))
BEGIN
  SELECT t.*, s.Name AS StoreName, t.Store_CODE AS CurrentStoreCode, s.Name AS CurrentStoreName, a.Name AS AfterStoreName,
         w.Name AS AfterWareHouseName, t.BillSection AS BillSectionValue
    FROM PB_InventoryTrans t
    LEFT JOIN PB_Store s ON s.Store_CODE = t.Store_CODE
    LEFT JOIN PB_Store a ON a.Store_CODE = t.AfterStore_CODE
    LEFT JOIN PB_WareHouse w ON w.Store_CODE = t.AfterStore_CODE AND w.WareHouse_CODE = t.AfterWarehouse_CODE
   WHERE t.Store_CODE = Store_CODE AND t.HDATE = HDATE AND t.HNO = HNO;
  SELECT d.*, i.ItemName, i.Barcode
    FROM PB_InventoryTransDetail d
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO
   ORDER BY CAST(d.SNO AS UNSIGNED);
END //

-- A new move takes the next number of its store and day (today when it has no day); HNO is handed back.
CREATE OR REPLACE PROCEDURE sp_PB_InventoryTrans_Insert(IN Store_CODE varchar(10), IN HDATE varchar(8), INOUT HNO varchar(10), IN BillSection varchar(10),
  IN State varchar(1), IN Status varchar(10), IN Warehouse_CODE varchar(10), IN AfterStore_CODE varchar(10), IN AfterWarehouse_CODE varchar(10))
BEGIN
  SET HDATE = COALESCE(NULLIF(HDATE, ''), DATE_FORMAT(NOW(), '%Y%m%d'));
  SELECT LPAD(COALESCE(MAX(CAST(t.HNO AS UNSIGNED)), 0) + 1, 6, '0') INTO HNO
    FROM PB_InventoryTrans t WHERE t.Store_CODE = Store_CODE AND t.HDATE = HDATE;
  INSERT INTO PB_InventoryTrans (Store_CODE, HDATE, HNO, BillSection, State, Status, Warehouse_CODE, AfterStore_CODE, AfterWarehouse_CODE, Reg_Date)
  VALUES (Store_CODE, HDATE, HNO, BillSection, State, Status, Warehouse_CODE, AfterStore_CODE, AfterWarehouse_CODE, NOW());
END //

CREATE OR REPLACE PROCEDURE sp_PB_InventoryTrans_Update(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN BillSection varchar(10),
  IN State varchar(1), IN Status varchar(10), IN Warehouse_CODE varchar(10), IN AfterStore_CODE varchar(10), IN AfterWarehouse_CODE varchar(10))
BEGIN
  UPDATE PB_InventoryTrans t
     SET t.BillSection = BillSection, t.State = State, t.Status = Status, t.Warehouse_CODE = Warehouse_CODE,
         t.AfterStore_CODE = AfterStore_CODE, t.AfterWarehouse_CODE = AfterWarehouse_CODE
   WHERE t.Store_CODE = Store_CODE AND t.HDATE = HDATE AND t.HNO = HNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_InventoryTrans_Delete(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10))
BEGIN
  DECLARE done int DEFAULT 0;
  DECLARE line varchar(10);
  DECLARE c CURSOR FOR SELECT d.SNO FROM PB_InventoryTransDetail d
                        WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.State = 'C';
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  OPEN c;
  l: LOOP
    FETCH c INTO line;
    IF done THEN LEAVE l; END IF;
    CALL sp_PB_InventoryTransDetail_Apply(Store_CODE, HDATE, HNO, line, -1);
  END LOOP;
  CLOSE c;
  DELETE d FROM PB_InventoryTransDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO;
  DELETE t FROM PB_InventoryTrans t WHERE t.Store_CODE = Store_CODE AND t.HDATE = HDATE AND t.HNO = HNO;
END //

-- Sets the state of a move and its lines; lines reaching 'C' move their stock, lines leaving it take it back.
CREATE OR REPLACE PROCEDURE sp_PB_InventoryTrans_StateUpdate(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN State varchar(1))
BEGIN
  DECLARE done int DEFAULT 0;
  DECLARE line varchar(10);
  DECLARE c CURSOR FOR SELECT d.SNO FROM PB_InventoryTransDetail d
                        WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND COALESCE(d.State, '') <> State;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  OPEN c;
  l: LOOP
    FETCH c INTO line;
    IF done THEN LEAVE l; END IF;
    IF EXISTS (SELECT 1 FROM PB_InventoryTransDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.SNO = line AND d.State = 'C') THEN
      CALL sp_PB_InventoryTransDetail_Apply(Store_CODE, HDATE, HNO, line, -1);
    END IF;
    UPDATE PB_InventoryTransDetail d SET d.State = State WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.SNO = line;
    IF State = 'C' THEN
      CALL sp_PB_InventoryTransDetail_Apply(Store_CODE, HDATE, HNO, line, 1);
    END IF;
  END LOOP;
  CLOSE c;
  UPDATE PB_InventoryTrans t SET t.State = State WHERE t.Store_CODE = Store_CODE AND t.HDATE = HDATE AND t.HNO = HNO;
END //

-- A new line of a move saved just before it (no number yet: the store's last move of the day) takes the next line number.
CREATE OR REPLACE PROCEDURE sp_PB_InventoryTransDetail_Insert(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN BillSection varchar(10),
  IN IOType varchar(1), IN State varchar(1), IN Warehouse_CODE varchar(10), IN AfterStore_CODE varchar(10), IN AfterWarehouse_CODE varchar(10),
  IN Item_CODE varchar(30), IN ItemType varchar(10), IN Cost varchar(30), IN OutPrice varchar(30), IN SystemInventory varchar(30), IN MemberQty varchar(30),
  IN TotalQTY varchar(30), IN ApplyQty varchar(30), IN CheckInventory varchar(30), IN QtyCheck varchar(30), IN Note varchar(500))
BEGIN
  DECLARE line varchar(10);
  SET HDATE = COALESCE(NULLIF(HDATE, ''), DATE_FORMAT(NOW(), '%Y%m%d'));
  IF COALESCE(HNO, '') = '' THEN
    SELECT MAX(t.HNO) INTO HNO FROM PB_InventoryTrans t WHERE t.Store_CODE = Store_CODE AND t.HDATE = HDATE;
  END IF;
  SELECT COALESCE(MAX(CAST(d.SNO AS UNSIGNED)), 0) + 1 INTO line
    FROM PB_InventoryTransDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO;
  INSERT INTO PB_InventoryTransDetail (Store_CODE, HDATE, HNO, SNO, BillNumber, BillSection, IOType, State, Warehouse_CODE, AfterStore_CODE, AfterWarehouse_CODE,
    Item_CODE, ItemType, Cost, OutPrice, SystemInventory, MemberQty, TotalQTY, ApplyQty, CheckInventory, QtyCheck, Note)
  VALUES (Store_CODE, HDATE, HNO, line, CONCAT(Store_CODE, HDATE, HNO, line), BillSection, IOType, State, Warehouse_CODE, AfterStore_CODE, AfterWarehouse_CODE,
    Item_CODE, ItemType, COALESCE(NULLIF(Cost, ''), 0), COALESCE(NULLIF(OutPrice, ''), 0), COALESCE(NULLIF(SystemInventory, ''), 0),
    COALESCE(NULLIF(MemberQty, ''), 0), COALESCE(NULLIF(TotalQTY, ''), 0), COALESCE(NULLIF(ApplyQty, ''), 0), COALESCE(NULLIF(CheckInventory, ''), 0),
    COALESCE(NULLIF(QtyCheck, ''), 0), Note);
  IF State = 'C' THEN
    CALL sp_PB_InventoryTransDetail_Apply(Store_CODE, HDATE, HNO, line, 1);
  END IF;
END //

CREATE OR REPLACE PROCEDURE sp_PB_InventoryTransDetail_Update(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN SNO varchar(10),
  IN IOType varchar(1), IN State varchar(1), IN Warehouse_CODE varchar(10), IN AfterStore_CODE varchar(10), IN AfterWarehouse_CODE varchar(10),
  IN Item_CODE varchar(30), IN Cost varchar(30), IN OutPrice varchar(30), IN MemberQty varchar(30), IN TotalQTY varchar(30), IN ApplyQty varchar(30),
  IN CheckInventory varchar(30), IN QtyCheck varchar(30), IN Note varchar(500))
BEGIN
  IF EXISTS (SELECT 1 FROM PB_InventoryTransDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.SNO = SNO AND d.State = 'C') THEN
    CALL sp_PB_InventoryTransDetail_Apply(Store_CODE, HDATE, HNO, SNO, -1);
  END IF;
  UPDATE PB_InventoryTransDetail d
     SET d.IOType = IOType, d.State = State, d.Warehouse_CODE = Warehouse_CODE, d.AfterStore_CODE = AfterStore_CODE, d.AfterWarehouse_CODE = AfterWarehouse_CODE,
         d.Item_CODE = Item_CODE, d.Cost = COALESCE(NULLIF(Cost, ''), 0), d.OutPrice = COALESCE(NULLIF(OutPrice, ''), 0),
         d.MemberQty = COALESCE(NULLIF(MemberQty, ''), 0), d.TotalQTY = COALESCE(NULLIF(TotalQTY, ''), 0), d.ApplyQty = COALESCE(NULLIF(ApplyQty, ''), 0),
         d.CheckInventory = COALESCE(NULLIF(CheckInventory, ''), 0), d.QtyCheck = COALESCE(NULLIF(QtyCheck, ''), 0), d.Note = Note
   WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.SNO = SNO;
  IF State = 'C' THEN
    CALL sp_PB_InventoryTransDetail_Apply(Store_CODE, HDATE, HNO, SNO, 1);
  END IF;
END //

CREATE OR REPLACE PROCEDURE sp_PB_InventoryTransDetail_Delete(IN Store_CODE varchar(10), IN HDATE varchar(8), IN HNO varchar(10), IN SNO varchar(10))
BEGIN
  IF EXISTS (SELECT 1 FROM PB_InventoryTransDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.SNO = SNO AND d.State = 'C') THEN
    CALL sp_PB_InventoryTransDetail_Apply(Store_CODE, HDATE, HNO, SNO, -1);
  END IF;
  DELETE d FROM PB_InventoryTransDetail d WHERE d.Store_CODE = Store_CODE AND d.HDATE = HDATE AND d.HNO = HNO AND d.SNO = SNO;
END //

-- The lines of a store's adjustments and moves between two days, of one bill section (Type; all when empty).
CREATE OR REPLACE PROCEDURE sp_PB_InventoryAdjustmentRegister_Get(IN Store_CODE varchar(10), IN StartDate varchar(8), IN EndDate varchar(8), IN Type varchar(10))
BEGIN
  SELECT d.HDATE, d.HNO, d.SNO, d.BillNumber, d.BillSection, d.IOType, d.State, d.Warehouse_CODE, d.Item_CODE, i.ItemName,
         d.SystemInventory, d.ApplyQty, d.CheckInventory, d.QtyCheck, d.TotalQTY, d.Cost, d.Note
    FROM PB_InventoryTransDetail d
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN StartDate AND EndDate
     AND (COALESCE(Type, '') IN ('', '%') OR d.BillSection = Type)
   ORDER BY d.HDATE, d.HNO, CAST(d.SNO AS UNSIGNED);
END //

-- The adjustment kinds of a bill section: the base codes under that section (PB_BASD.BASH_CODE).
CREATE OR REPLACE PROCEDURE sp_PB_InventoryAdjustmentRegister_GetBillSection(IN Store_CODE varchar(10), IN LanguageField varchar(20), IN BillSection varchar(10))
BEGIN
  SELECT b.BAS_CODE, COALESCE(b.Name_basd, b.Name) AS Name
    FROM PB_BASD b WHERE b.BASH_CODE = BillSection AND b.HIDE = '0' ORDER BY b.BAS_CODE;
END //

-- Items of a store whose stock is below the level set for this month (else the base level '00'); the
-- filters are LIKE patterns (empty for all).
CREATE OR REPLACE PROCEDURE sp_PB_InventoryShortage_Get(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN LargeCategory varchar(32),
  IN MiddleCategory varchar(32), IN SmallCategory varchar(32))
BEGIN
  SELECT x.Store_CODE, x.Item_CODE, x.ItemName, x.InventoryQty, x.OptimalQty, x.ReorderQty, x.OptimalQty - x.InventoryQty AS ShortageQty
    FROM (SELECT b.Store_CODE, b.Item_CODE, i.ItemName,
                 COALESCE((SELECT SUM(v.Qty) FROM PB_Inventory v WHERE v.Store_CODE = b.Store_CODE AND v.Item_CODE = b.Item_CODE), 0) AS InventoryQty,
                 COALESCE(NULLIF(m.InventoryQty, 0), b.InventoryQty) AS OptimalQty, b.ReorderQty
            FROM PB_ItemMonthStock b
            LEFT JOIN PB_ItemMonthStock m ON m.Store_CODE = b.Store_CODE AND m.Item_CODE = b.Item_CODE AND m.InventoryMonth = DATE_FORMAT(NOW(), '%m')
            LEFT JOIN PB_Item i ON i.Item_CODE = b.Item_CODE
           WHERE b.InventoryMonth = '00'
             AND b.Store_CODE LIKE COALESCE(NULLIF(Store_CODE, ''), '%') AND b.Item_CODE LIKE COALESCE(NULLIF(Item_CODE, ''), '%')
             AND COALESCE(i.LargeCategory, '') LIKE COALESCE(NULLIF(LargeCategory, ''), '%')
             AND COALESCE(i.MiddleCategory, '') LIKE COALESCE(NULLIF(MiddleCategory, ''), '%')
             AND COALESCE(i.SmallCategory, '') LIKE COALESCE(NULLIF(SmallCategory, ''), '%')) x
   WHERE x.InventoryQty < x.OptimalQty
   ORDER BY x.Store_CODE, x.Item_CODE;
END //

-- The levels of a store's items, one row per item with months 0 (base) to 12 and the reorder quantity.
CREATE OR REPLACE PROCEDURE sp_PB_ItemMonthStock_Get(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN ItemGroup varchar(32), IN InventoryMonth varchar(2),
  IN LargeCategory varchar(32), IN MiddleCategory varchar(32), IN SmallCategory varchar(32), IN Manufacture varchar(100))
BEGIN
  SELECT m.Item_CODE, i.ItemName,
         SUM(IF(m.InventoryMonth = '00', m.InventoryQty, 0)) AS InventoryMonth0, SUM(IF(m.InventoryMonth = '01', m.InventoryQty, 0)) AS InventoryMonth1,
         SUM(IF(m.InventoryMonth = '02', m.InventoryQty, 0)) AS InventoryMonth2, SUM(IF(m.InventoryMonth = '03', m.InventoryQty, 0)) AS InventoryMonth3,
         SUM(IF(m.InventoryMonth = '04', m.InventoryQty, 0)) AS InventoryMonth4, SUM(IF(m.InventoryMonth = '05', m.InventoryQty, 0)) AS InventoryMonth5,
         SUM(IF(m.InventoryMonth = '06', m.InventoryQty, 0)) AS InventoryMonth6, SUM(IF(m.InventoryMonth = '07', m.InventoryQty, 0)) AS InventoryMonth7,
         SUM(IF(m.InventoryMonth = '08', m.InventoryQty, 0)) AS InventoryMonth8, SUM(IF(m.InventoryMonth = '09', m.InventoryQty, 0)) AS InventoryMonth9,
         SUM(IF(m.InventoryMonth = '10', m.InventoryQty, 0)) AS InventoryMonth10, SUM(IF(m.InventoryMonth = '11', m.InventoryQty, 0)) AS InventoryMonth11,
         SUM(IF(m.InventoryMonth = '12', m.InventoryQty, 0)) AS InventoryMonth12, SUM(IF(m.InventoryMonth = '00', m.ReorderQty, 0)) AS ReorderQty
    FROM PB_ItemMonthStock m
    LEFT JOIN PB_Item i ON i.Item_CODE = m.Item_CODE
   WHERE (COALESCE(Store_CODE, '') IN ('', '%') OR m.Store_CODE = Store_CODE)
     AND (COALESCE(Item_CODE, '') IN ('', '%') OR m.Item_CODE = Item_CODE)
     AND (COALESCE(ItemGroup, '') IN ('', '%') OR i.CategoryCode = ItemGroup)
     AND (COALESCE(LargeCategory, '') IN ('', '%') OR i.LargeCategory = LargeCategory)
     AND (COALESCE(MiddleCategory, '') IN ('', '%') OR i.MiddleCategory = MiddleCategory)
     AND (COALESCE(SmallCategory, '') IN ('', '%') OR i.SmallCategory = SmallCategory)
     AND (COALESCE(Manufacture, '') IN ('', '%') OR i.Manufacture = Manufacture)
   GROUP BY m.Item_CODE, i.ItemName
   ORDER BY m.Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemMonthStock_Insert(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN InventoryMonth varchar(2), IN InventoryQty varchar(30), IN ReorderQty varchar(30))
BEGIN
  INSERT INTO PB_ItemMonthStock (Store_CODE, Item_CODE, InventoryMonth, InventoryQty, ReorderQty)
  VALUES (Store_CODE, Item_CODE, InventoryMonth, COALESCE(NULLIF(InventoryQty, ''), 0), COALESCE(NULLIF(ReorderQty, ''), 0))
  ON DUPLICATE KEY UPDATE InventoryQty = VALUES(InventoryQty), ReorderQty = VALUES(ReorderQty);
END //

-- BLInventoryMonthStock.ChangeObject marks every month Modified, stored or not.
CREATE OR REPLACE PROCEDURE sp_PB_ItemMonthStock_Update(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN InventoryMonth varchar(2), IN InventoryQty varchar(30), IN ReorderQty varchar(30))
BEGIN
  CALL sp_PB_ItemMonthStock_Insert(Store_CODE, Item_CODE, InventoryMonth, InventoryQty, ReorderQty);
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemMonthStock_Delete(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN InventoryMonth varchar(2))
BEGIN
  DELETE m FROM PB_ItemMonthStock m WHERE m.Store_CODE = Store_CODE AND m.Item_CODE = Item_CODE AND m.InventoryMonth = InventoryMonth;
END //

-- The batches of an item in a store ('%' for all).
CREATE OR REPLACE PROCEDURE sp_PB_BatchNo_Get(IN Item_CODE varchar(30), IN Store_CODE varchar(10))
BEGIN
  SELECT b.Store_CODE, b.Item_CODE, b.BatchNo, b.ExpiryDate, b.Qty
    FROM PB_BatchExpiry b
   WHERE b.Item_CODE LIKE COALESCE(Item_CODE, '%') AND b.Store_CODE LIKE COALESCE(Store_CODE, '%')
   ORDER BY b.Item_CODE, b.ExpiryDate, b.BatchNo;
END //

CREATE OR REPLACE PROCEDURE sp_PB_SerialItemTransaction_Search(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN Warehouse_CODE varchar(10),
  IN SerialNo varchar(50), IN Status varchar(1), IN BillSection varchar(10), IN BillNumber varchar(40))
BEGIN
  SELECT s.* FROM PB_SerialItemTransaction s
   WHERE (COALESCE(Store_CODE, '') IN ('', '%') OR s.Store_CODE = Store_CODE)
     AND (COALESCE(Item_CODE, '') IN ('', '%') OR s.Item_CODE = Item_CODE)
     AND (COALESCE(Warehouse_CODE, '') IN ('', '%') OR s.Warehouse_CODE = Warehouse_CODE)
     AND (COALESCE(SerialNo, '') IN ('', '%') OR s.SerialNo = SerialNo)
     AND (COALESCE(Status, '') IN ('', '%') OR s.Status = Status)
     AND (COALESCE(BillSection, '') IN ('', '%') OR s.BillSection = BillSection)
     AND (COALESCE(BillNumber, '') IN ('', '%') OR s.BillNumber = BillNumber)
   ORDER BY s.BillNumber, s.SerialNo;
END //

CREATE OR REPLACE PROCEDURE sp_PB_SerialItemTransaction_Insert(IN BillNumber varchar(40), IN BillSection varchar(10), IN HDATE varchar(8), IN Store_CODE varchar(10),
  IN Warehouse_CODE varchar(10), IN Target_Store varchar(10), IN Target_Warehouse varchar(10), IN Item_CODE varchar(30), IN SerialNo varchar(50), IN Status varchar(1), IN Quantity varchar(30))
BEGIN
  INSERT INTO PB_SerialItemTransaction (BillNumber, SerialNo, BillSection, HDATE, Store_CODE, Warehouse_CODE, Target_Store, Target_Warehouse, Item_CODE, Status, Quantity)
  VALUES (COALESCE(BillNumber, ''), SerialNo, BillSection, HDATE, Store_CODE, Warehouse_CODE, Target_Store, Target_Warehouse, Item_CODE, Status,
          COALESCE(NULLIF(Quantity, ''), 1));
END //

CREATE OR REPLACE PROCEDURE sp_PB_SerialItemTransaction_Update(IN BillNumber varchar(40), IN BillSection varchar(10), IN HDATE varchar(8), IN Store_CODE varchar(10),
  IN Warehouse_CODE varchar(10), IN Target_Store varchar(10), IN Target_Warehouse varchar(10), IN Item_CODE varchar(30), IN SerialNo varchar(50), IN Status varchar(1))
BEGIN
  UPDATE PB_SerialItemTransaction s
     SET s.BillSection = BillSection, s.HDATE = HDATE, s.Store_CODE = Store_CODE, s.Warehouse_CODE = Warehouse_CODE, s.Target_Store = Target_Store,
         s.Target_Warehouse = Target_Warehouse, s.Item_CODE = Item_CODE, s.Status = Status
   WHERE s.BillNumber = COALESCE(BillNumber, '') AND s.SerialNo = SerialNo;
END //

CREATE OR REPLACE PROCEDURE sp_PB_SerialItemTransaction_Delete(IN BillNumber varchar(40), IN SerialNo varchar(50))
BEGIN
  DELETE s FROM PB_SerialItemTransaction s WHERE s.BillNumber = COALESCE(BillNumber, '') AND s.SerialNo = SerialNo;
END //

DELIMITER ;
