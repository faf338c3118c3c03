-- Seed rows of a fresh store for the DorriZo start path: one store with its warehouse
-- and till, the service account DorriZo signs in with, the base codes the start reads, a tax,
-- the language pack and the menus.
USE retail;

INSERT IGNORE INTO PB_BASH (BASH_CODE, Name) VALUES
  ('A01', 'System'),
  ('A02', 'Service');

INSERT IGNORE INTO PB_BASF (BASH_CODE, FieldName, Caption) VALUES
  ('A01', 'Field1', 'Value'),
  ('A02', 'Field1', 'Value');

-- A0101 walk-in customer code; A0102 default currency; A0178 Field5: ignore certificate errors;
-- A0196 Field1: how an MSR login is checked; A0197 Field20: this installation's customer code;
-- A0216 the BackOffice backup schedule (Field1 files kept, Field3 folder, Field4 on, Field5 next
-- time, Field6 compress); A0217 the refresh marks (Field1 splash, Field4 BioStar access,
-- Field5 BioStar users).
INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Name_basd, Field1, Field3, Field4, Field5, Field6, Field20) VALUES
  ('A01', 'A0101', 'General member', 'General member', '9999999999', NULL, NULL, NULL, NULL, NULL),
  ('A01', 'A0102', 'Default currency', 'USD', 'USD', NULL, NULL, NULL, NULL, NULL),
  ('A01', 'A0178', 'Ignore certificate errors', NULL, NULL, NULL, NULL, '0', NULL, NULL),
  ('A01', 'A0196', 'MSR login check', NULL, '0', NULL, NULL, NULL, NULL, NULL),
  ('A01', 'A0197', 'Customer code', NULL, NULL, NULL, NULL, NULL, NULL, '100000'),
  ('A02', 'A0216', 'BackOffice backup', NULL, '10', '', '0', '', '0', NULL),
  ('A02', 'A0217', 'Refresh marks', NULL, '', NULL, '', '', NULL, NULL);
UPDATE PB_BASD SET Field1 = '9999999999' WHERE BAS_CODE = 'A0101' AND Field1 = '0000000000';

INSERT IGNORE INTO PB_Store (Store_CODE, Name, Type, Phone, Address1, Address2, Customer_CODE) VALUES
  ('1000', 'Main Store', '1', '000-000-0000', '1 Main Street', '', '100000');
UPDATE PB_Store SET Address2 = '' WHERE Store_CODE = '1000' AND Address2 IS NULL;

INSERT IGNORE INTO PB_WareHouse (WareHouse_CODE, Store_CODE, Name) VALUES
  ('01', '1000', 'Main warehouse');

INSERT IGNORE INTO PB_POSUnit (Store_CODE, POS_CODE, Name, WareHouse_CODE, MRA_Enabled) VALUES
  ('1000', '01', 'POS 01', '01', 0);

INSERT IGNORE INTO PB_RolePolicy (RoleID, RoleName, Memo) VALUES
  ('1', 'Administrator', 'Every menu');

-- The service account DorriZo signs in with (Program.SplashData passes these literally).
INSERT IGNORE INTO PB_Employee (Employee_CODE, Store_CODE, Name, RoleID, UseLanguageField, Type, Customer_CODE) VALUES
  ('SERVICE', '1000', 'Service', '1', 'English', '9', '100000');

INSERT IGNORE INTO PB_EmployeeLogin (Employee_CODE, LoginID, LoginPassword) VALUES
  ('SERVICE', '<SERVICE_LOGIN_ID>', '<SERVICE_LOGIN_PASSWORD>');

INSERT IGNORE INTO PB_Tax (Tax_Code, Name, TaxType, Rate) VALUES
  ('01', 'Sales tax', '1', '0');

INSERT IGNORE INTO PB_TaxSheet (Tax_Code, UpperBracket, SalesTax) VALUES
  ('01', '0.000', '0');

INSERT IGNORE INTO PB_TaxLocation (TaxLocation_CODE, Name, Type) VALUES
  ('01', 'Local', '1');

INSERT IGNORE INTO PB_TaxSalesH (TaxSalesH_CODE, Name, TaxAdd) VALUES
  ('01', 'Standard', '0');

INSERT IGNORE INTO PB_TaxSalesD (TaxSalesH_CODE, Tax_Code, TaxLocation_CODE) VALUES
  ('01', '01', '01');

INSERT IGNORE INTO PB_CategoryItem (CategoryItem_CODE, CategoryItemName) VALUES
  ('01', 'General');

INSERT IGNORE INTO PB_ItemCategory (CategoryCode, Name, ViewSection) VALUES
  ('01', 'General', '1');

INSERT IGNORE INTO PB_ReceiptPrintSetting (Store_CODE, POS_CODE, BillType, INO, ReceiptCode, ReportCode, HIDE) VALUES
  ('1000', '01', '10', '1', 'R001', 'R001', '0');

INSERT IGNORE INTO PB_ReceiptFormat (ReceiptCode, SNO, FormatText) VALUES
  ('R001', 1, '{StoreName}'),
  ('R001', 2, '{Items}'),
  ('R001', 3, '{Total}');

INSERT IGNORE INTO PB_ReportFormat (ReceiptCode, Name, PrintCount) VALUES
  ('R001', 'Sales receipt', 1);

INSERT IGNORE INTO PB_MenuManager (MenuID, ParentMenuID, TitleName) VALUES
  ('M100', NULL, 'Sales'),
  ('M200', NULL, 'Reports');

INSERT IGNORE INTO PB_RoleMenuControl (RoleID, MenuID, UseLevel) VALUES
  ('1', 'M100', '9'),
  ('1', 'M200', '9');

INSERT IGNORE INTO PB_LanguagePack (LanguageCode, English, Korean, Spanish) VALUES
  ('M100', 'Sales', '판매', 'Ventas'),
  ('M200', 'Reports', '보고서', 'Informes'),
  ('4021', 'Cash', '현금', 'Efectivo'),
  ('7703', 'Saved', '저장되었습니다', 'Guardado'),
  ('7704', 'Not saved', '저장되지 않았습니다', 'No guardado');
