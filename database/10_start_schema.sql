-- Tables and procedures of the DorriZo start path: base codes, store, employees,
-- taxes, categories, receipt settings, menus, language pack, company.
-- MariaDB's dialect; the procedures keep the names, parameters and result sets (in the order
-- the code reads them) of the product's SQL Server procedures. Columns inside procedures are
-- always written with their table alias: MariaDB reads a bare name as the parameter.
USE retail;

CREATE TABLE IF NOT EXISTS PB_BASH (
  BASH_CODE varchar(10) NOT NULL PRIMARY KEY,
  Name varchar(100),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_BASF (
  BASH_CODE varchar(10) NOT NULL,
  FieldName varchar(20) NOT NULL,
  Caption varchar(100),
  PRIMARY KEY (BASH_CODE, FieldName)
);

CREATE TABLE IF NOT EXISTS PB_BASD (
  BASH_CODE varchar(10) NOT NULL,
  BAS_CODE varchar(10) NOT NULL PRIMARY KEY,
  Name varchar(100),
  Name_basd varchar(100),
  Field1 varchar(500), Field2 varchar(500), Field3 varchar(500), Field4 varchar(500), Field5 varchar(500),
  Field6 varchar(500), Field7 varchar(500), Field8 varchar(500), Field9 varchar(500), Field10 varchar(500),
  Field11 varchar(500), Field12 varchar(500), Field13 varchar(500), Field14 varchar(500), Field15 varchar(500),
  Field16 varchar(500), Field17 varchar(500), Field18 varchar(500), Field19 varchar(500), Field20 varchar(500),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_Store (
  Store_CODE varchar(10) NOT NULL PRIMARY KEY,
  Name varchar(100), Type varchar(10), CEOName varchar(100), TaxID varchar(50), Phone varchar(50),
  Address varchar(200), Address1 varchar(200), Address2 varchar(200),
  Customer_CODE varchar(20), MRA_BRN varchar(50), CashDrawPWD varchar(50),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_CustomerPolicy (
  Policy_CODE varchar(10) NOT NULL,
  Store_CODE varchar(10),
  Employee_CODE varchar(20),
  Name varchar(100),
  PolicyValue varchar(100)
);

CREATE TABLE IF NOT EXISTS PB_WareHouse (
  WareHouse_CODE varchar(10) NOT NULL,
  Store_CODE varchar(10) NOT NULL,
  Name varchar(100),
  HIDE char(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (Store_CODE, WareHouse_CODE)
);

CREATE TABLE IF NOT EXISTS PB_POSUnit (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  Name varchar(100),
  WareHouse_CODE varchar(10),
  MRA_Enabled tinyint NOT NULL DEFAULT 0,
  HIDE char(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (Store_CODE, POS_CODE)
);

CREATE TABLE IF NOT EXISTS PB_StoreLogo (
  Store_CODE varchar(10) NOT NULL PRIMARY KEY,
  StoreImage longblob
);

CREATE TABLE IF NOT EXISTS PB_Employee (
  Employee_CODE varchar(20) NOT NULL PRIMARY KEY,
  Store_CODE varchar(10),
  Name varchar(100),
  RoleID varchar(10),
  UseLanguageField varchar(20),
  Type varchar(10),
  Customer_CODE varchar(20),
  WorkDisplayLocation varchar(20),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_EmployeeLogin (
  Employee_CODE varchar(20) NOT NULL PRIMARY KEY,
  LoginID varchar(50) NOT NULL,
  LoginPassword varchar(100),
  MSRCode varchar(100)
);

CREATE TABLE IF NOT EXISTS PB_RolePolicy (
  RoleID varchar(10) NOT NULL PRIMARY KEY,
  RoleName varchar(100),
  Memo varchar(200)
);

CREATE TABLE IF NOT EXISTS PB_RoleMenuControl (
  RoleID varchar(10) NOT NULL,
  MenuID varchar(20) NOT NULL,
  UseLevel varchar(10),
  HIDE char(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (RoleID, MenuID)
);

CREATE TABLE IF NOT EXISTS PB_POSWorkDisplay (
  Employee_CODE varchar(20) NOT NULL,
  DisplayCode varchar(20) NOT NULL,
  UseYN char(1),
  PRIMARY KEY (Employee_CODE, DisplayCode)
);

CREATE TABLE IF NOT EXISTS PB_TaxSalesH (
  TaxSalesH_CODE varchar(10) NOT NULL PRIMARY KEY,
  Name varchar(100),
  TaxAdd varchar(10)
);

CREATE TABLE IF NOT EXISTS PB_TaxSalesD (
  TaxSalesH_CODE varchar(10) NOT NULL,
  Tax_Code varchar(10) NOT NULL,
  TaxLocation_CODE varchar(10) NOT NULL,
  HIDE char(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (TaxSalesH_CODE, Tax_Code, TaxLocation_CODE)
);

CREATE TABLE IF NOT EXISTS PB_Tax (
  Tax_Code varchar(10) NOT NULL PRIMARY KEY,
  Name varchar(100),
  TaxType varchar(10),
  Rate varchar(20)
);

CREATE TABLE IF NOT EXISTS PB_TaxSheet (
  Tax_Code varchar(10) NOT NULL,
  UpperBracket varchar(20) NOT NULL,
  SalesTax varchar(20)
);

CREATE TABLE IF NOT EXISTS PB_TaxLocation (
  TaxLocation_CODE varchar(10) NOT NULL PRIMARY KEY,
  Name varchar(100),
  Type varchar(10)
);

CREATE TABLE IF NOT EXISTS PB_TaxLocationAlias (
  TaxLocation_CODE varchar(10) NOT NULL,
  Arias varchar(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS PB_CategoryItem (
  CategoryItem_CODE varchar(10) NOT NULL PRIMARY KEY,
  CategoryItemName varchar(100),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_ItemCategory (
  CategoryCode varchar(20) NOT NULL PRIMARY KEY,
  Name varchar(100),
  ViewSection varchar(10),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_ReceiptPrintSetting (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  BillType varchar(10) NOT NULL,
  INO varchar(10) NOT NULL,
  ReceiptCode varchar(20),
  ReportCode varchar(20),
  HIDE char(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (Store_CODE, POS_CODE, BillType, INO)
);

CREATE TABLE IF NOT EXISTS PB_ReceiptFormat (
  ReceiptCode varchar(20) NOT NULL,
  SNO int NOT NULL,
  FormatText varchar(500),
  PRIMARY KEY (ReceiptCode, SNO)
);

CREATE TABLE IF NOT EXISTS PB_ReportFormat (
  ReceiptCode varchar(20) NOT NULL PRIMARY KEY,
  Name varchar(100),
  PrintCount int NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS PB_MenuManager (
  MenuID varchar(20) NOT NULL PRIMARY KEY,
  ParentMenuID varchar(20),
  TitleName varchar(100),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_LanguagePack (
  LanguageCode varchar(20) NOT NULL PRIMARY KEY,
  English varchar(500),
  Korean varchar(500),
  Spanish varchar(500)
);

CREATE TABLE IF NOT EXISTS PB_Customer (
  Customer_CODE varchar(20) NOT NULL PRIMARY KEY,
  Name varchar(100), FirstName varchar(100), MiddleName varchar(100), LastName varchar(100),
  TaxID varchar(50), Type varchar(10), Address varchar(200)
);

CREATE TABLE IF NOT EXISTS PB_Company (
  Company_ID int NOT NULL PRIMARY KEY DEFAULT 1,
  BusinessName varchar(200), BusinessPhone varchar(50),
  Street varchar(200), City varchar(100), State varchar(100), ZipCode varchar(20), Country varchar(100),
  ContactPhone varchar(50), ContactEmail varchar(100),
  AgentReseller varchar(100), AgentName varchar(100), AgentPhone varchar(50), AgentEmail varchar(100),
  Customer_CODE varchar(20)
);

DELIMITER //

-- The employee a login ID and password sign in as, for the customer (the installation's
-- customer code, base code A0197 Field20).
CREATE OR REPLACE PROCEDURE sp_PB_Employee_Login(IN LoginID varchar(50), IN LoginPassword varchar(100), IN Customer_CODE varchar(20))
BEGIN
  SELECT e.Store_CODE, e.Employee_CODE, e.RoleID, e.UseLanguageField, e.Name
    FROM PB_EmployeeLogin l
    JOIN PB_Employee e ON e.Employee_CODE = l.Employee_CODE
   WHERE l.LoginID = LoginID AND l.LoginPassword = LoginPassword
     AND e.Customer_CODE = Customer_CODE AND e.HIDE = '0';
END //

-- The language pack in the column the user chose (English when the name is none of them).
CREATE OR REPLACE PROCEDURE sp_PB_LanguagePack_by_UserSelection(IN LanguageFieldName varchar(20))
BEGIN
  SELECT p.LanguageCode,
         CASE LanguageFieldName WHEN 'Korean' THEN p.Korean WHEN 'Spanish' THEN p.Spanish ELSE p.English END AS LanguageText
    FROM PB_LanguagePack p;
END //

-- Everything a program caches at start, as BLSplash.Load_InitData reads it, table by table:
--  1-3 BASH, BASF, BASD; 4-7 Store, CustomerPolicy (stores), WareHouse, POSUnit;
--  8-13 Employee, EmployeeLogin, CustomerPolicy (employees), RolePolicy, RoleMenuControl (role),
--  POSWorkDisplay; 14-19 TaxSalesH, TaxSalesD, Tax, TaxSheet, TaxLocation, TaxLocationAlias;
--  20-21 CategoryItem, ItemCategory; 22 StoreLogo; 23-25 ReceiptPrintSetting (store),
--  ReceiptFormat, ReportFormat; 26 MenuManager.
CREATE OR REPLACE PROCEDURE sp_PB_Splash_GetAll(IN Store_CODE varchar(10), IN LanguageField varchar(20), IN RoleID varchar(10))
BEGIN
  SELECT h.* FROM PB_BASH h ORDER BY h.BASH_CODE;
  SELECT f.* FROM PB_BASF f ORDER BY f.BASH_CODE, f.FieldName;
  SELECT d.* FROM PB_BASD d ORDER BY d.BAS_CODE;

  SELECT s.* FROM PB_Store s ORDER BY s.Store_CODE;
  SELECT c.* FROM PB_CustomerPolicy c WHERE c.Store_CODE IS NOT NULL AND c.Employee_CODE IS NULL;
  SELECT w.* FROM PB_WareHouse w ORDER BY w.Store_CODE, w.WareHouse_CODE;
  SELECT p.* FROM PB_POSUnit p ORDER BY p.Store_CODE, p.POS_CODE;

  SELECT e.* FROM PB_Employee e ORDER BY e.Employee_CODE;
  SELECT l.Employee_CODE, l.LoginID, l.MSRCode FROM PB_EmployeeLogin l;
  SELECT c.* FROM PB_CustomerPolicy c WHERE c.Employee_CODE IS NOT NULL;
  SELECT r.* FROM PB_RolePolicy r ORDER BY r.RoleID;
  SELECT m.* FROM PB_RoleMenuControl m WHERE m.RoleID = RoleID;
  SELECT w.* FROM PB_POSWorkDisplay w;

  SELECT t.* FROM PB_TaxSalesH t;
  SELECT t.* FROM PB_TaxSalesD t;
  SELECT t.* FROM PB_Tax t;
  SELECT t.* FROM PB_TaxSheet t ORDER BY t.Tax_Code, CAST(t.UpperBracket AS decimal(18,3));
  SELECT t.* FROM PB_TaxLocation t;
  SELECT t.* FROM PB_TaxLocationAlias t;

  SELECT c.* FROM PB_CategoryItem c;
  SELECT c.* FROM PB_ItemCategory c ORDER BY c.CategoryCode;

  SELECT g.* FROM PB_StoreLogo g;

  SELECT r.* FROM PB_ReceiptPrintSetting r WHERE r.Store_CODE = Store_CODE;
  SELECT f.* FROM PB_ReceiptFormat f ORDER BY f.ReceiptCode, f.SNO;
  SELECT f.* FROM PB_ReportFormat f;

  SELECT m.MenuID, m.ParentMenuID, COALESCE(CASE LanguageField WHEN 'Korean' THEN k.Korean WHEN 'Spanish' THEN k.Spanish ELSE k.English END, m.TitleName) AS TitleName, m.HIDE
    FROM PB_MenuManager m LEFT JOIN PB_LanguagePack k ON k.LanguageCode = m.MenuID
   ORDER BY m.MenuID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASH_Get()
BEGIN
  SELECT h.* FROM PB_BASH h ORDER BY h.BASH_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASF_Get()
BEGIN
  SELECT f.* FROM PB_BASF f ORDER BY f.BASH_CODE, f.FieldName;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASD_Get(IN BASH_CODE varchar(10), IN BAS_CODE varchar(10))
BEGIN
  SELECT d.* FROM PB_BASD d WHERE d.BASH_CODE LIKE BASH_CODE AND d.BAS_CODE LIKE BAS_CODE ORDER BY d.BAS_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASD_Insert(IN BASH_CODE varchar(10), IN BAS_CODE varchar(10), IN Name varchar(100), IN Name_basd varchar(100),
  IN Field1 varchar(500), IN Field2 varchar(500), IN Field3 varchar(500), IN Field4 varchar(500), IN Field5 varchar(500),
  IN Field6 varchar(500), IN Field7 varchar(500), IN Field8 varchar(500), IN Field9 varchar(500), IN Field10 varchar(500), IN HIDE char(1))
BEGIN
  INSERT INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Name_basd, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10, HIDE)
  VALUES (BASH_CODE, BAS_CODE, Name, Name_basd, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10, COALESCE(HIDE, '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASD_Update(IN BASH_CODE varchar(10), IN BAS_CODE varchar(10), IN Name varchar(100), IN Name_basd varchar(100),
  IN Field1 varchar(500), IN Field2 varchar(500), IN Field3 varchar(500), IN Field4 varchar(500), IN Field5 varchar(500),
  IN Field6 varchar(500), IN Field7 varchar(500), IN Field8 varchar(500), IN Field9 varchar(500), IN Field10 varchar(500), IN HIDE char(1))
BEGIN
  UPDATE PB_BASD d
     SET d.BASH_CODE = BASH_CODE, d.Name = Name, d.Name_basd = Name_basd,
         d.Field1 = Field1, d.Field2 = Field2, d.Field3 = Field3, d.Field4 = Field4, d.Field5 = Field5,
         d.Field6 = Field6, d.Field7 = Field7, d.Field8 = Field8, d.Field9 = Field9, d.Field10 = Field10,
         d.HIDE = COALESCE(HIDE, d.HIDE)
   WHERE d.BAS_CODE = BAS_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASD_Delete(IN BASH_CODE varchar(10), IN BAS_CODE varchar(10))
BEGIN
  DELETE d FROM PB_BASD d WHERE d.BAS_CODE = BAS_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Store_Get()
BEGIN
  SELECT s.* FROM PB_Store s ORDER BY s.Store_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_WareHouse_Get()
BEGIN
  SELECT w.* FROM PB_WareHouse w ORDER BY w.Store_CODE, w.WareHouse_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSUnit_Get()
BEGIN
  SELECT p.* FROM PB_POSUnit p ORDER BY p.Store_CODE, p.POS_CODE;
END //

-- Sales tax codes, their details, the tax locations and the taxes (DLTaxSalesH.GetData).
CREATE OR REPLACE PROCEDURE sp_PB_TaxSales_Get()
BEGIN
  SELECT t.* FROM PB_TaxSalesH t;
  SELECT t.* FROM PB_TaxSalesD t;
  SELECT t.* FROM PB_TaxLocation t;
  SELECT t.* FROM PB_Tax t;
END //

-- Taxes whose code matches, then their tax sheets.
CREATE OR REPLACE PROCEDURE sp_PB_Tax_Get(IN Tax_Code varchar(10))
BEGIN
  SELECT t.* FROM PB_Tax t WHERE t.Tax_Code LIKE Tax_Code;
  SELECT s.* FROM PB_TaxSheet s JOIN PB_Tax t ON t.Tax_Code = s.Tax_Code
   WHERE t.Tax_Code LIKE Tax_Code ORDER BY s.Tax_Code, CAST(s.UpperBracket AS decimal(18,3));
END //

-- The menus whose MenuID matches, each with the ID of its title's language row.
CREATE OR REPLACE PROCEDURE sp_PB_MenuManager_Select_All(IN MenuID varchar(20))
BEGIN
  SELECT m.*, p.LanguageCode AS ID FROM PB_MenuManager m
    LEFT JOIN PB_LanguagePack p ON p.LanguageCode = m.LanguageID
   WHERE m.MenuID LIKE MenuID ORDER BY m.MenuID;
END //

-- The company, then its owner.
CREATE OR REPLACE PROCEDURE sp_PB_Company_Get()
BEGIN
  SELECT c.* FROM PB_Company c WHERE c.Company_ID = 1;
  SELECT o.* FROM PB_Customer o JOIN PB_Company c ON c.Customer_CODE = o.Customer_CODE WHERE c.Company_ID = 1;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Company_Save(IN BusinessName varchar(200), IN BusinessPhone varchar(50),
  IN Street varchar(200), IN City varchar(100), IN State varchar(100), IN ZipCode varchar(20), IN Country varchar(100),
  IN ContactPhone varchar(50), IN ContactEmail varchar(100),
  IN AgentReseller varchar(100), IN AgentName varchar(100), IN AgentPhone varchar(50), IN AgentEmail varchar(100),
  IN OwnerTaxID varchar(50), IN OwnerType varchar(10), IN OwnerName varchar(100),
  IN OwnerFirstName varchar(100), IN OwnerMiddleName varchar(100), IN OwnerLastName varchar(100))
BEGIN
  INSERT INTO PB_Company (Company_ID, Customer_CODE) VALUES (1, 'OWNER') ON DUPLICATE KEY UPDATE Company_ID = Company_ID;
  UPDATE PB_Company c
     SET c.BusinessName = BusinessName, c.BusinessPhone = BusinessPhone, c.Street = Street, c.City = City,
         c.State = State, c.ZipCode = ZipCode, c.Country = Country, c.ContactPhone = ContactPhone,
         c.ContactEmail = ContactEmail, c.AgentReseller = AgentReseller, c.AgentName = AgentName,
         c.AgentPhone = AgentPhone, c.AgentEmail = AgentEmail,
         c.Customer_CODE = COALESCE(c.Customer_CODE, 'OWNER')
   WHERE c.Company_ID = 1;
  INSERT INTO PB_Customer (Customer_CODE, TaxID, Type, Name, FirstName, MiddleName, LastName)
  SELECT c.Customer_CODE, OwnerTaxID, OwnerType, OwnerName, OwnerFirstName, OwnerMiddleName, OwnerLastName
    FROM PB_Company c WHERE c.Company_ID = 1
  ON DUPLICATE KEY UPDATE TaxID = OwnerTaxID, Type = OwnerType, Name = OwnerName,
    FirstName = OwnerFirstName, MiddleName = OwnerMiddleName, LastName = OwnerLastName;
END //

DELIMITER ;

DELIMITER //

-- Saving taxes and sales tax codes (DLTax.SaveData, DLTaxSalesH.SaveData): insert or update.
CREATE OR REPLACE PROCEDURE sp_PB_Tax_Save(IN Tax_Code varchar(10), IN Name varchar(100), IN TaxType varchar(10), IN Rate varchar(20))
BEGIN
  INSERT INTO PB_Tax (Tax_Code, Name, TaxType, Rate) VALUES (Tax_Code, Name, TaxType, Rate)
  ON DUPLICATE KEY UPDATE Name = VALUES(Name), TaxType = VALUES(TaxType), Rate = VALUES(Rate);
  DELETE s FROM PB_TaxSheet s WHERE s.Tax_Code = Tax_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Tax_Delete(IN Tax_Code varchar(10))
BEGIN
  DELETE s FROM PB_TaxSheet s WHERE s.Tax_Code = Tax_Code;
  DELETE t FROM PB_Tax t WHERE t.Tax_Code = Tax_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxSheet_Save(IN Tax_Code varchar(10), IN UpperBracket varchar(20), IN SalesTax varchar(20))
BEGIN
  INSERT INTO PB_TaxSheet (Tax_Code, UpperBracket, SalesTax) VALUES (Tax_Code, UpperBracket, SalesTax);
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxSalesH_Save(IN TaxSalesH_CODE varchar(10), IN Name varchar(100), IN TaxAdd varchar(10))
BEGIN
  INSERT INTO PB_TaxSalesH (TaxSalesH_CODE, Name, TaxAdd) VALUES (TaxSalesH_CODE, Name, TaxAdd)
  ON DUPLICATE KEY UPDATE Name = VALUES(Name), TaxAdd = VALUES(TaxAdd);
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxSalesH_Delete(IN TaxSalesH_CODE varchar(10))
BEGIN
  DELETE d FROM PB_TaxSalesD d WHERE d.TaxSalesH_CODE = TaxSalesH_CODE;
  DELETE h FROM PB_TaxSalesH h WHERE h.TaxSalesH_CODE = TaxSalesH_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxSalesD_Save(IN TaxSalesH_CODE varchar(10), IN Tax_Code varchar(10), IN TaxLocation_CODE varchar(10))
BEGIN
  INSERT IGNORE INTO PB_TaxSalesD (TaxSalesH_CODE, Tax_Code, TaxLocation_CODE) VALUES (TaxSalesH_CODE, Tax_Code, TaxLocation_CODE);
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxSalesD_Delete(IN TaxSalesH_CODE varchar(10), IN Tax_Code varchar(10), IN TaxLocation_CODE varchar(10))
BEGIN
  DELETE d FROM PB_TaxSalesD d WHERE d.TaxSalesH_CODE = TaxSalesH_CODE AND d.Tax_Code = Tax_Code AND d.TaxLocation_CODE = TaxLocation_CODE;
END //

DELIMITER ;
