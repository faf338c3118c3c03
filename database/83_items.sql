-- Items and what hangs on them (BLItem, BLItemCategory, BLPLU, BLStoreItem, BLCustomerPrice,
-- BLBatchExpiry, BLSerialItem, BLItemLocation, BLItemMessage, BLInventory). The save procedures
-- (DLBase.SaveEntities) take every column of the entity as a parameter; the searches take "%" for
-- any. An item's stock is the sum of its PB_Inventory rows (Qty), its price in a store the store's
-- PB_StoreItem price, else the item's own.
USE retail;

CREATE TABLE IF NOT EXISTS PB_Item (
  Item_CODE varchar(30) NOT NULL PRIMARY KEY
);
ALTER TABLE PB_Item
  ADD COLUMN IF NOT EXISTS ItemName varchar(200),
  ADD COLUMN IF NOT EXISTS ItemType varchar(10),
  ADD COLUMN IF NOT EXISTS Barcode varchar(50),
  ADD COLUMN IF NOT EXISTS IsService tinyint NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS Standard varchar(100),
  ADD COLUMN IF NOT EXISTS UnitCodeName varchar(50),
  ADD COLUMN IF NOT EXISTS SerialMultiSection varchar(10),
  ADD COLUMN IF NOT EXISTS DESC1 varchar(500),
  ADD COLUMN IF NOT EXISTS DESC2 varchar(500),
  ADD COLUMN IF NOT EXISTS DESC3 varchar(500),
  ADD COLUMN IF NOT EXISTS expiryAddReceiving varchar(10),
  ADD COLUMN IF NOT EXISTS InPrice varchar(50),
  ADD COLUMN IF NOT EXISTS OutPrice varchar(50),
  ADD COLUMN IF NOT EXISTS MinimumOutPrice varchar(50),
  ADD COLUMN IF NOT EXISTS InQty varchar(50),
  ADD COLUMN IF NOT EXISTS MemberQty varchar(50),
  ADD COLUMN IF NOT EXISTS PublicItem varchar(10),
  ADD COLUMN IF NOT EXISTS AdminStore varchar(10),
  ADD COLUMN IF NOT EXISTS WeightType varchar(10),
  ADD COLUMN IF NOT EXISTS ParentsItemCode varchar(30),
  ADD COLUMN IF NOT EXISTS BarcodePrintQty varchar(50),
  ADD COLUMN IF NOT EXISTS RentalSection varchar(10),
  ADD COLUMN IF NOT EXISTS RentalType varchar(10),
  ADD COLUMN IF NOT EXISTS SaleInBackOfficeOnly varchar(10),
  ADD COLUMN IF NOT EXISTS DiscountUse varchar(10),
  ADD COLUMN IF NOT EXISTS OpenPrice tinyint NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS NotRefund tinyint NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS PointUse varchar(10),
  ADD COLUMN IF NOT EXISTS PointRate varchar(50),
  ADD COLUMN IF NOT EXISTS OutRateBracket varchar(10),
  ADD COLUMN IF NOT EXISTS InRateBracket varchar(10),
  ADD COLUMN IF NOT EXISTS CommissionProcessType varchar(10),
  ADD COLUMN IF NOT EXISTS CategoryCode varchar(32),
  ADD COLUMN IF NOT EXISTS LargeCategory varchar(32),
  ADD COLUMN IF NOT EXISTS MiddleCategory varchar(32),
  ADD COLUMN IF NOT EXISTS SmallCategory varchar(32),
  ADD COLUMN IF NOT EXISTS Manufacture varchar(100),
  ADD COLUMN IF NOT EXISTS WeightCode varchar(50);

-- Categories and groups take 32-character codes (BLItemCategory.NewItem gives them SystemUtil.NewGuid).
ALTER TABLE PB_ItemCategory MODIFY COLUMN CategoryCode varchar(32) NOT NULL;
ALTER TABLE PB_CategoryItem MODIFY COLUMN CategoryItem_CODE varchar(32) NOT NULL;

CREATE TABLE IF NOT EXISTS PB_ItemAlias (
  Item_CODE varchar(30) NOT NULL,
  Alias varchar(50) NOT NULL,
  PRIMARY KEY (Item_CODE, Alias)
);

CREATE TABLE IF NOT EXISTS PB_POSShortCut (
  ShortCutCode varchar(30) NOT NULL PRIMARY KEY,
  ShortCutSection varchar(10),
  Name varchar(100),
  ShortCutClass longtext
);

CREATE TABLE IF NOT EXISTS PB_StoreItem (
  Store_CODE varchar(10) NOT NULL,
  Item_CODE varchar(30) NOT NULL,
  PRIMARY KEY (Store_CODE, Item_CODE)
);
ALTER TABLE PB_StoreItem ADD COLUMN IF NOT EXISTS OutPrice varchar(50);

CREATE TABLE IF NOT EXISTS PB_CustomerPrice (
  Store_CODE varchar(10) NOT NULL,
  Customer_CODE varchar(20) NOT NULL,
  Item_CODE varchar(30) NOT NULL,
  PRIMARY KEY (Store_CODE, Customer_CODE, Item_CODE)
);
ALTER TABLE PB_CustomerPrice
  ADD COLUMN IF NOT EXISTS Price varchar(50),
  ADD COLUMN IF NOT EXISTS Rate varchar(50),
  ADD COLUMN IF NOT EXISTS RateBracket varchar(10);

CREATE TABLE IF NOT EXISTS PB_BatchExpiry (
  Store_CODE varchar(10) NOT NULL,
  Item_CODE varchar(30) NOT NULL,
  BatchNo int NOT NULL,
  PRIMARY KEY (Store_CODE, Item_CODE, BatchNo)
);
ALTER TABLE PB_BatchExpiry
  ADD COLUMN IF NOT EXISTS ExpiryDate datetime,
  ADD COLUMN IF NOT EXISTS Qty decimal(18,4) NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS PB_SerialItem (
  Store_CODE varchar(10) NOT NULL,
  Warehouse_CODE varchar(10) NOT NULL,
  Item_CODE varchar(30) NOT NULL,
  SerialNo varchar(50) NOT NULL,
  PRIMARY KEY (Item_CODE, SerialNo)
);

CREATE TABLE IF NOT EXISTS PB_ItemLocation (
  Store_CODE varchar(10) NOT NULL,
  Item_CODE varchar(30) NOT NULL,
  Location varchar(100),
  PRIMARY KEY (Store_CODE, Item_CODE)
);

CREATE TABLE IF NOT EXISTS PB_ItemMessage (
  MessageCode varchar(30) NOT NULL PRIMARY KEY,
  Message varchar(500)
);

CREATE TABLE IF NOT EXISTS PB_Inventory (
  Store_CODE varchar(10) NOT NULL,
  Warehouse_CODE varchar(10) NOT NULL DEFAULT '',
  Item_CODE varchar(30) NOT NULL,
  PRIMARY KEY (Store_CODE, Warehouse_CODE, Item_CODE)
);
ALTER TABLE PB_Inventory ADD COLUMN IF NOT EXISTS Qty decimal(18,4) NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS PB_ItemMonthStock (
  Store_CODE varchar(10) NOT NULL,
  Item_CODE varchar(30) NOT NULL,
  InventoryMonth char(2) NOT NULL,
  PRIMARY KEY (Store_CODE, Item_CODE, InventoryMonth)
);
ALTER TABLE PB_ItemMonthStock
  ADD COLUMN IF NOT EXISTS InventoryQty decimal(18,4) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ReorderQty decimal(18,4) NOT NULL DEFAULT 0;

DELIMITER //

-- An item, with its price and stock in the store (every store when none is given).
CREATE OR REPLACE PROCEDURE sp_PB_Item_Get(IN Store_CODE varchar(10), IN Item_CODE varchar(30))
BEGIN
  SELECT i.*,
         COALESCE((SELECT s.OutPrice FROM PB_StoreItem s WHERE s.Store_CODE = Store_CODE AND s.Item_CODE = i.Item_CODE), i.OutPrice) AS StoreOutPrice,
         (SELECT COALESCE(SUM(v.Qty), 0) FROM PB_Inventory v
           WHERE v.Item_CODE = i.Item_CODE AND v.Store_CODE LIKE COALESCE(Store_CODE, '%')) AS InventoryQty
    FROM PB_Item i
   WHERE i.Item_CODE = Item_CODE;
END //

-- The items of a type, category and maker whose code, name or barcode holds the search text, with
-- their price in the store and stock in its warehouses.
CREATE OR REPLACE PROCEDURE sp_PB_Item_GetList(IN Store_CODE varchar(10), IN ItemType varchar(10), IN CategoryCode varchar(32),
  IN LargeCategory varchar(32), IN MiddleCategory varchar(32), IN SmallCategory varchar(32), IN Manufacture varchar(100),
  IN SearchText varchar(200), IN Warehouse_CODE varchar(10))
BEGIN
  SELECT i.*,
         COALESCE((SELECT s.OutPrice FROM PB_StoreItem s WHERE s.Store_CODE = Store_CODE AND s.Item_CODE = i.Item_CODE), i.OutPrice) AS StoreOutPrice,
         (SELECT COALESCE(SUM(v.Qty), 0) FROM PB_Inventory v
           WHERE v.Item_CODE = i.Item_CODE AND v.Store_CODE LIKE COALESCE(Store_CODE, '%')
             AND v.Warehouse_CODE LIKE COALESCE(Warehouse_CODE, '%')) AS InventoryQty
    FROM PB_Item i
   WHERE COALESCE(i.ItemType, '') LIKE COALESCE(ItemType, '%')
     AND COALESCE(i.CategoryCode, '') LIKE COALESCE(CategoryCode, '%')
     AND COALESCE(i.LargeCategory, '') LIKE COALESCE(LargeCategory, '%')
     AND COALESCE(i.MiddleCategory, '') LIKE COALESCE(MiddleCategory, '%')
     AND COALESCE(i.SmallCategory, '') LIKE COALESCE(SmallCategory, '%')
     AND COALESCE(i.Manufacture, '') LIKE COALESCE(Manufacture, '%')
     AND (i.Item_CODE LIKE CONCAT('%', COALESCE(SearchText, ''), '%')
          OR COALESCE(i.ItemName, '') LIKE CONCAT('%', COALESCE(SearchText, ''), '%')
          OR COALESCE(i.Barcode, '') LIKE CONCAT('%', COALESCE(SearchText, ''), '%'))
   ORDER BY i.Item_CODE;
END //

-- The items a barcode or an alias names, with their price and stock in the store.
CREATE OR REPLACE PROCEDURE sp_PB_Item_GetByBarcode(IN Store_CODE varchar(10), IN Barcode varchar(50))
BEGIN
  SELECT i.*,
         COALESCE((SELECT s.OutPrice FROM PB_StoreItem s WHERE s.Store_CODE = Store_CODE AND s.Item_CODE = i.Item_CODE), i.OutPrice) AS StoreOutPrice,
         (SELECT COALESCE(SUM(v.Qty), 0) FROM PB_Inventory v
           WHERE v.Item_CODE = i.Item_CODE AND v.Store_CODE LIKE COALESCE(Store_CODE, '%')) AS InventoryQty
    FROM PB_Item i
   WHERE i.Barcode = Barcode OR EXISTS (SELECT 1 FROM PB_ItemAlias a WHERE a.Item_CODE = i.Item_CODE AND a.Alias = Barcode)
   ORDER BY i.Item_CODE;
END //

-- The items made from a parent item (DLPOSSale), with their price in the store.
CREATE OR REPLACE PROCEDURE sp_PB_Item_GetByParent(IN Store_CODE varchar(10), IN ParentsItemCode varchar(30))
BEGIN
  SELECT i.*,
         COALESCE((SELECT s.OutPrice FROM PB_StoreItem s WHERE s.Store_CODE = Store_CODE AND s.Item_CODE = i.Item_CODE), i.OutPrice) AS StoreOutPrice
    FROM PB_Item i
   WHERE i.ParentsItemCode = ParentsItemCode
   ORDER BY i.Item_CODE;
END //

-- The code of another item using the barcode (as barcode or alias) or the weight code; no row when none.
CREATE OR REPLACE PROCEDURE sp_PB_Item_IsBarcodeDuplicated(IN Item_CODE varchar(30), IN ItemType varchar(10), IN Barcode varchar(50),
  IN WeightCode varchar(50))
BEGIN
  SELECT i.Item_CODE
    FROM PB_Item i
   WHERE NOT (i.Item_CODE <=> Item_CODE)
     AND ((COALESCE(Barcode, '') <> ''
           AND (i.Barcode = Barcode OR EXISTS (SELECT 1 FROM PB_ItemAlias a WHERE a.Item_CODE = i.Item_CODE AND a.Alias = Barcode)))
          OR (COALESCE(WeightCode, '') <> '' AND i.WeightCode = WeightCode))
   ORDER BY i.Item_CODE
   LIMIT 1;
END //

-- A barcode no item uses yet: 13 digits, "2" (in-store numbers) then one past the highest such number.
CREATE OR REPLACE PROCEDURE sp_PB_Item_GenerateAutoBarcode(OUT Barcode varchar(50))
BEGIN
  SELECT CONCAT('2', LPAD(COALESCE(MAX(CAST(SUBSTRING(i.Barcode, 2) AS UNSIGNED)), 0) + 1, 12, '0'))
    INTO Barcode
    FROM PB_Item i
   WHERE i.Barcode REGEXP '^2[0-9]{12}$';
END //

-- The code lists the item screen starts from: item categories, item groups, sales tax codes.
CREATE OR REPLACE PROCEDURE sp_PB_Item_GetInit()
BEGIN
  SELECT c.* FROM PB_ItemCategory c ORDER BY c.CategoryCode;
  SELECT g.* FROM PB_CategoryItem g ORDER BY g.CategoryItemName;
  SELECT t.* FROM PB_TaxSalesH t ORDER BY t.TaxSalesH_CODE;
END //

-- An item's stock by store and warehouse.
CREATE OR REPLACE PROCEDURE sp_PB_Item_GetInitInventory(IN Store_CODE varchar(10), IN Warehouse_CODE varchar(10), IN Item_CODE varchar(30),
  IN Language varchar(20))
BEGIN
  SELECT v.Store_CODE, s.Name AS StoreName, v.Warehouse_CODE, w.Name AS WareHouseName, v.Item_CODE, v.Qty AS InventoryQty
    FROM PB_Inventory v
    LEFT JOIN PB_Store s ON s.Store_CODE = v.Store_CODE
    LEFT JOIN PB_WareHouse w ON w.Store_CODE = v.Store_CODE AND w.WareHouse_CODE = v.Warehouse_CODE
   WHERE v.Item_CODE = Item_CODE AND v.Store_CODE LIKE COALESCE(Store_CODE, '%') AND v.Warehouse_CODE LIKE COALESCE(Warehouse_CODE, '%')
   ORDER BY v.Store_CODE, v.Warehouse_CODE;
END //

-- The item's price in a store, its stock and the till's flags come as parameters too (they are
-- properties of Item) but are not columns of PB_Item.
CREATE OR REPLACE PROCEDURE sp_PB_Item_Insert(IN Item_CODE varchar(30), IN ItemName varchar(200),
  IN ItemType varchar(10), IN Barcode varchar(50), IN IsService tinyint, IN Standard varchar(100),
  IN UnitCodeName varchar(50), IN SerialMultiSection varchar(10), IN DESC1 varchar(500), IN DESC2 varchar(500),
  IN DESC3 varchar(500), IN expiryAddReceiving varchar(10), IN InPrice varchar(50), IN OutPrice varchar(50),
  IN MinimumOutPrice varchar(50), IN InQty varchar(50), IN MemberQty varchar(50), IN PublicItem varchar(10),
  IN AdminStore varchar(10), IN WeightType varchar(10), IN ParentsItemCode varchar(30), IN BarcodePrintQty varchar(50),
  IN RentalSection varchar(10), IN RentalType varchar(10), IN SaleInBackOfficeOnly varchar(10),
  IN DiscountUse varchar(10), IN OpenPrice tinyint, IN NotRefund tinyint, IN PointUse varchar(10),
  IN PointRate varchar(50), IN OutRateBracket varchar(10), IN InRateBracket varchar(10),
  IN CommissionProcessType varchar(10), IN StoreOutPrice varchar(50), IN InventoryQty varchar(50),
  IN OutPricedecimal decimal(18,4), IN DidSetInventoryQty tinyint, IN expiryAddSall tinyint)
BEGIN
  INSERT INTO PB_Item (Item_CODE, ItemName, ItemType, Barcode, IsService, Standard, UnitCodeName, SerialMultiSection,
    DESC1, DESC2, DESC3, expiryAddReceiving, InPrice, OutPrice, MinimumOutPrice, InQty, MemberQty, PublicItem,
    AdminStore, WeightType, ParentsItemCode, BarcodePrintQty, RentalSection, RentalType, SaleInBackOfficeOnly,
    DiscountUse, OpenPrice, NotRefund, PointUse, PointRate, OutRateBracket, InRateBracket, CommissionProcessType)
  VALUES (Item_CODE, ItemName, ItemType, Barcode, COALESCE(IsService, 0), Standard, UnitCodeName, SerialMultiSection,
    DESC1, DESC2, DESC3, expiryAddReceiving, InPrice, OutPrice, MinimumOutPrice, InQty, MemberQty, PublicItem,
    AdminStore, WeightType, ParentsItemCode, BarcodePrintQty, RentalSection, RentalType, SaleInBackOfficeOnly,
    DiscountUse, COALESCE(OpenPrice, 0), COALESCE(NotRefund, 0), PointUse, PointRate, OutRateBracket, InRateBracket,
    CommissionProcessType);
END //

CREATE OR REPLACE PROCEDURE sp_PB_Item_Update(IN Item_CODE varchar(30), IN ItemName varchar(200),
  IN ItemType varchar(10), IN Barcode varchar(50), IN IsService tinyint, IN Standard varchar(100),
  IN UnitCodeName varchar(50), IN SerialMultiSection varchar(10), IN DESC1 varchar(500), IN DESC2 varchar(500),
  IN DESC3 varchar(500), IN expiryAddReceiving varchar(10), IN InPrice varchar(50), IN OutPrice varchar(50),
  IN MinimumOutPrice varchar(50), IN InQty varchar(50), IN MemberQty varchar(50), IN PublicItem varchar(10),
  IN AdminStore varchar(10), IN WeightType varchar(10), IN ParentsItemCode varchar(30), IN BarcodePrintQty varchar(50),
  IN RentalSection varchar(10), IN RentalType varchar(10), IN SaleInBackOfficeOnly varchar(10),
  IN DiscountUse varchar(10), IN OpenPrice tinyint, IN NotRefund tinyint, IN PointUse varchar(10),
  IN PointRate varchar(50), IN OutRateBracket varchar(10), IN InRateBracket varchar(10),
  IN CommissionProcessType varchar(10), IN StoreOutPrice varchar(50), IN InventoryQty varchar(50),
  IN OutPricedecimal decimal(18,4), IN DidSetInventoryQty tinyint, IN expiryAddSall tinyint)
BEGIN
  UPDATE PB_Item i
     SET i.ItemName = ItemName, i.ItemType = ItemType, i.Barcode = Barcode, i.IsService = COALESCE(IsService, 0),
       i.Standard = Standard, i.UnitCodeName = UnitCodeName, i.SerialMultiSection = SerialMultiSection,
       i.DESC1 = DESC1, i.DESC2 = DESC2, i.DESC3 = DESC3, i.expiryAddReceiving = expiryAddReceiving,
       i.InPrice = InPrice, i.OutPrice = OutPrice, i.MinimumOutPrice = MinimumOutPrice, i.InQty = InQty,
       i.MemberQty = MemberQty, i.PublicItem = PublicItem, i.AdminStore = AdminStore, i.WeightType = WeightType,
       i.ParentsItemCode = ParentsItemCode, i.BarcodePrintQty = BarcodePrintQty, i.RentalSection = RentalSection,
       i.RentalType = RentalType, i.SaleInBackOfficeOnly = SaleInBackOfficeOnly, i.DiscountUse = DiscountUse,
       i.OpenPrice = COALESCE(OpenPrice, 0), i.NotRefund = COALESCE(NotRefund, 0), i.PointUse = PointUse,
       i.PointRate = PointRate, i.OutRateBracket = OutRateBracket, i.InRateBracket = InRateBracket,
       i.CommissionProcessType = CommissionProcessType
   WHERE i.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Item_Delete(IN Item_CODE varchar(30), IN ItemName varchar(200),
  IN ItemType varchar(10), IN Barcode varchar(50), IN IsService tinyint, IN Standard varchar(100),
  IN UnitCodeName varchar(50), IN SerialMultiSection varchar(10), IN DESC1 varchar(500), IN DESC2 varchar(500),
  IN DESC3 varchar(500), IN expiryAddReceiving varchar(10), IN InPrice varchar(50), IN OutPrice varchar(50),
  IN MinimumOutPrice varchar(50), IN InQty varchar(50), IN MemberQty varchar(50), IN PublicItem varchar(10),
  IN AdminStore varchar(10), IN WeightType varchar(10), IN ParentsItemCode varchar(30), IN BarcodePrintQty varchar(50),
  IN RentalSection varchar(10), IN RentalType varchar(10), IN SaleInBackOfficeOnly varchar(10),
  IN DiscountUse varchar(10), IN OpenPrice tinyint, IN NotRefund tinyint, IN PointUse varchar(10),
  IN PointRate varchar(50), IN OutRateBracket varchar(10), IN InRateBracket varchar(10),
  IN CommissionProcessType varchar(10), IN StoreOutPrice varchar(50), IN InventoryQty varchar(50),
  IN OutPricedecimal decimal(18,4), IN DidSetInventoryQty tinyint, IN expiryAddSall tinyint)
BEGIN
  DELETE i FROM PB_Item i WHERE i.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemCategory_Get()
BEGIN
  SELECT c.* FROM PB_ItemCategory c ORDER BY c.CategoryCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_CategoryItem_Get()
BEGIN
  SELECT g.* FROM PB_CategoryItem g ORDER BY g.CategoryItemName;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemCategory_Insert(IN CategoryCode varchar(32), IN Name varchar(100),
  IN ViewSection varchar(10), IN HIDE char(1))
BEGIN
  INSERT INTO PB_ItemCategory (CategoryCode, Name, ViewSection, HIDE)
  VALUES (CategoryCode, Name, ViewSection, COALESCE(HIDE, '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemCategory_Update(IN CategoryCode varchar(32), IN Name varchar(100),
  IN ViewSection varchar(10), IN HIDE char(1))
BEGIN
  UPDATE PB_ItemCategory c
     SET c.Name = Name, c.ViewSection = ViewSection, c.HIDE = COALESCE(HIDE, '0')
   WHERE c.CategoryCode = CategoryCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemCategory_Delete(IN CategoryCode varchar(32), IN Name varchar(100),
  IN ViewSection varchar(10), IN HIDE char(1))
BEGIN
  DELETE c FROM PB_ItemCategory c WHERE c.CategoryCode = CategoryCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_CategoryItem_Insert(IN CategoryItem_CODE varchar(32),
  IN CategoryItemName varchar(100), IN HIDE char(1))
BEGIN
  INSERT INTO PB_CategoryItem (CategoryItem_CODE, CategoryItemName, HIDE)
  VALUES (CategoryItem_CODE, CategoryItemName, COALESCE(HIDE, '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_CategoryItem_Update(IN CategoryItem_CODE varchar(32),
  IN CategoryItemName varchar(100), IN HIDE char(1))
BEGIN
  UPDATE PB_CategoryItem c
     SET c.CategoryItemName = CategoryItemName, c.HIDE = COALESCE(HIDE, '0')
   WHERE c.CategoryItem_CODE = CategoryItem_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_CategoryItem_Delete(IN CategoryItem_CODE varchar(32),
  IN CategoryItemName varchar(100), IN HIDE char(1))
BEGIN
  DELETE c FROM PB_CategoryItem c WHERE c.CategoryItem_CODE = CategoryItem_CODE;
END //

-- The till's key panels of a code and section.
CREATE OR REPLACE PROCEDURE sp_PB_POSShortCut_Get(IN ShortCutCode varchar(30), IN ShortCutSection varchar(10))
BEGIN
  SELECT s.* FROM PB_POSShortCut s
   WHERE s.ShortCutCode LIKE COALESCE(ShortCutCode, '%') AND COALESCE(s.ShortCutSection, '') LIKE COALESCE(ShortCutSection, '%')
   ORDER BY s.ShortCutCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSShortCut_Insert(IN ShortCutCode varchar(30), IN ShortCutSection varchar(10),
  IN Name varchar(100), IN ShortCutClass longtext)
BEGIN
  INSERT INTO PB_POSShortCut (ShortCutCode, ShortCutSection, Name, ShortCutClass)
  VALUES (ShortCutCode, ShortCutSection, Name, ShortCutClass);
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSShortCut_Update(IN ShortCutCode varchar(30), IN ShortCutSection varchar(10),
  IN Name varchar(100), IN ShortCutClass longtext)
BEGIN
  UPDATE PB_POSShortCut s
     SET s.ShortCutSection = ShortCutSection, s.Name = Name, s.ShortCutClass = ShortCutClass
   WHERE s.ShortCutCode = ShortCutCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSShortCut_Delete(IN ShortCutCode varchar(30), IN ShortCutSection varchar(10),
  IN Name varchar(100), IN ShortCutClass longtext)
BEGIN
  DELETE s FROM PB_POSShortCut s WHERE s.ShortCutCode = ShortCutCode;
END //

-- Every item of the stores with the store's price, else the item's; ItemGroup is the item type, the
-- quick search looks in the field named (Item_CODE, Barcode, else the name).
CREATE OR REPLACE PROCEDURE sp_PB_StoreItem_Get(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN ItemGroup varchar(10),
  IN LargeCategory varchar(32), IN MiddleCategory varchar(32), IN SmallCategory varchar(32), IN Manufacture varchar(100),
  IN QuickSearchField varchar(50), IN QuickSearchText varchar(200))
BEGIN
  SELECT s.Store_CODE, i.Item_CODE, i.ItemName, i.Barcode, COALESCE(si.OutPrice, i.OutPrice) AS OutPrice
    FROM PB_Store s
    JOIN PB_Item i
    LEFT JOIN PB_StoreItem si ON si.Store_CODE = s.Store_CODE AND si.Item_CODE = i.Item_CODE
   WHERE s.Store_CODE LIKE COALESCE(Store_CODE, '%') AND i.Item_CODE LIKE COALESCE(Item_CODE, '%')
     AND COALESCE(i.ItemType, '') LIKE COALESCE(ItemGroup, '%')
     AND COALESCE(i.LargeCategory, '') LIKE COALESCE(LargeCategory, '%')
     AND COALESCE(i.MiddleCategory, '') LIKE COALESCE(MiddleCategory, '%')
     AND COALESCE(i.SmallCategory, '') LIKE COALESCE(SmallCategory, '%')
     AND COALESCE(i.Manufacture, '') LIKE COALESCE(Manufacture, '%')
     AND COALESCE(CASE QuickSearchField WHEN 'Item_CODE' THEN i.Item_CODE WHEN 'Barcode' THEN i.Barcode ELSE i.ItemName END, '')
         LIKE CONCAT('%', COALESCE(QuickSearchText, ''), '%')
   ORDER BY s.Store_CODE, i.Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_StoreItem_Insert(IN Store_CODE varchar(10), IN Item_CODE varchar(30),
  IN OutPrice varchar(50))
BEGIN
  INSERT INTO PB_StoreItem (Store_CODE, Item_CODE, OutPrice)
  VALUES (Store_CODE, Item_CODE, OutPrice);
END //

-- The screen lists every item of a store (its own price or the item's): a changed price is stored
-- whether or not the store had one yet.
CREATE OR REPLACE PROCEDURE sp_PB_StoreItem_Update(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN OutPrice varchar(50))
BEGIN
  INSERT INTO PB_StoreItem (Store_CODE, Item_CODE, OutPrice) VALUES (Store_CODE, Item_CODE, OutPrice)
  ON DUPLICATE KEY UPDATE OutPrice = VALUES(OutPrice);
END //

-- A price the till sets for its store (DLStoreItem.GetSaveParam).
CREATE OR REPLACE PROCEDURE sp_PB_StoreItem_SavePrice(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN OutPrice varchar(50))
BEGIN
  CALL sp_PB_StoreItem_Update(Store_CODE, Item_CODE, OutPrice);
END //

CREATE OR REPLACE PROCEDURE sp_PB_StoreItem_Delete(IN Store_CODE varchar(10), IN Item_CODE varchar(30),
  IN OutPrice varchar(50))
BEGIN
  DELETE s FROM PB_StoreItem s WHERE s.Store_CODE = Store_CODE AND s.Item_CODE = Item_CODE;
END //

-- The prices of a customer in a store, with the item's name.
CREATE OR REPLACE PROCEDURE sp_PB_CustomerPrice_Get(IN Store_CODE varchar(10), IN Customer_CODE varchar(20), IN Item_CODE varchar(30),
  IN Language varchar(20))
BEGIN
  SELECT c.*, i.ItemName
    FROM PB_CustomerPrice c LEFT JOIN PB_Item i ON i.Item_CODE = c.Item_CODE
   WHERE c.Store_CODE LIKE COALESCE(Store_CODE, '%') AND c.Customer_CODE LIKE COALESCE(Customer_CODE, '%')
     AND c.Item_CODE LIKE COALESCE(Item_CODE, '%')
   ORDER BY c.Store_CODE, c.Customer_CODE, c.Item_CODE;
END //

-- The prices of a customer for the items whose code, name or barcode holds the text.
CREATE OR REPLACE PROCEDURE sp_PB_CustomerPrice_GetList(IN Store_CODE varchar(10), IN Customer_CODE varchar(20), IN ItemParam varchar(200),
  IN Language varchar(20))
BEGIN
  SELECT c.*, i.ItemName
    FROM PB_CustomerPrice c JOIN PB_Item i ON i.Item_CODE = c.Item_CODE
   WHERE c.Store_CODE LIKE COALESCE(Store_CODE, '%') AND c.Customer_CODE LIKE COALESCE(Customer_CODE, '%')
     AND (i.Item_CODE LIKE CONCAT('%', COALESCE(ItemParam, ''), '%')
          OR COALESCE(i.ItemName, '') LIKE CONCAT('%', COALESCE(ItemParam, ''), '%')
          OR COALESCE(i.Barcode, '') LIKE CONCAT('%', COALESCE(ItemParam, ''), '%'))
   ORDER BY c.Store_CODE, c.Customer_CODE, c.Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_CustomerPrice_Insert(IN Store_CODE varchar(10), IN Customer_CODE varchar(20),
  IN Item_CODE varchar(30), IN Price varchar(50), IN Rate varchar(50), IN RateBracket varchar(10))
BEGIN
  INSERT INTO PB_CustomerPrice (Store_CODE, Customer_CODE, Item_CODE, Price, Rate, RateBracket)
  VALUES (Store_CODE, Customer_CODE, Item_CODE, Price, Rate, RateBracket);
END //

CREATE OR REPLACE PROCEDURE sp_PB_CustomerPrice_Update(IN Store_CODE varchar(10), IN Customer_CODE varchar(20),
  IN Item_CODE varchar(30), IN Price varchar(50), IN Rate varchar(50), IN RateBracket varchar(10))
BEGIN
  UPDATE PB_CustomerPrice c
     SET c.Price = Price, c.Rate = Rate, c.RateBracket = RateBracket
   WHERE c.Store_CODE = Store_CODE AND c.Customer_CODE = Customer_CODE AND c.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_CustomerPrice_Delete(IN Store_CODE varchar(10), IN Customer_CODE varchar(20),
  IN Item_CODE varchar(30), IN Price varchar(50), IN Rate varchar(50), IN RateBracket varchar(10))
BEGIN
  DELETE c FROM PB_CustomerPrice c WHERE c.Store_CODE = Store_CODE AND c.Customer_CODE = Customer_CODE AND c.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_SerialItem_Get(IN Store_CODE varchar(10), IN Item_CODE varchar(30), IN Warehouse_CODE varchar(10))
BEGIN
  SELECT s.* FROM PB_SerialItem s
   WHERE s.Store_CODE LIKE COALESCE(Store_CODE, '%') AND s.Item_CODE LIKE COALESCE(Item_CODE, '%')
     AND s.Warehouse_CODE LIKE COALESCE(Warehouse_CODE, '%')
   ORDER BY s.Item_CODE, s.SerialNo;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemLocation_Insert(IN Store_CODE varchar(10), IN Item_CODE varchar(30),
  IN Location varchar(100))
BEGIN
  INSERT INTO PB_ItemLocation (Store_CODE, Item_CODE, Location)
  VALUES (Store_CODE, Item_CODE, Location);
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemLocation_Update(IN Store_CODE varchar(10), IN Item_CODE varchar(30),
  IN Location varchar(100))
BEGIN
  UPDATE PB_ItemLocation l
     SET l.Location = Location
   WHERE l.Store_CODE = Store_CODE AND l.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemLocation_Delete(IN Store_CODE varchar(10), IN Item_CODE varchar(30),
  IN Location varchar(100))
BEGIN
  DELETE l FROM PB_ItemLocation l WHERE l.Store_CODE = Store_CODE AND l.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemMessage_Get(IN SearchText varchar(200))
BEGIN
  SELECT m.* FROM PB_ItemMessage m
   WHERE m.MessageCode LIKE CONCAT('%', COALESCE(SearchText, ''), '%')
      OR COALESCE(m.Message, '') LIKE CONCAT('%', COALESCE(SearchText, ''), '%')
   ORDER BY m.MessageCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemMessage_Insert(IN MessageCode varchar(30), IN Message varchar(500))
BEGIN
  INSERT INTO PB_ItemMessage (MessageCode, Message)
  VALUES (MessageCode, Message);
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemMessage_Update(IN MessageCode varchar(30), IN Message varchar(500))
BEGIN
  UPDATE PB_ItemMessage m
     SET m.Message = Message
   WHERE m.MessageCode = MessageCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ItemMessage_Delete(IN MessageCode varchar(30), IN Message varchar(500))
BEGIN
  DELETE m FROM PB_ItemMessage m WHERE m.MessageCode = MessageCode;
END //

DELIMITER ;
