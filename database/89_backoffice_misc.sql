-- BackOffice menus, report and receipt formats, print settings, and the till's modify log, mail
-- queue and delivery state: BLMenuManager / DLMenuManager (a menu saved with its form
-- row and its title's language-pack row), BLReportFormat (the tills' and the BackOffice's report
-- layouts), BLReceiptPrintSetting, BLReportPrintSetting and BackOfficeDocuments.GetPrintingFormat,
-- DLPOSMain.SaveLogModify, DLMailManage, DLSHIPINFORMATION. The save procedures take every column
-- property of the entity (DLBase.SaveEntities). Columns inside procedures carry their table alias.
USE retail;

-- The BackOffice's own report layouts (its documents), beside the tills' PB_ReportFormat.
CREATE TABLE IF NOT EXISTS PB_BackOfficeReportFormat (
  ReceiptCode varchar(20) NOT NULL PRIMARY KEY,
  Name varchar(100),
  PrintCount int NOT NULL DEFAULT 1
);

-- Which report format (ReceiptCode) a store prints for a bill or document type, and how often.
CREATE TABLE IF NOT EXISTS PB_ReportPrintSetting (
  Store_CODE varchar(10) NOT NULL,
  BillType varchar(10) NOT NULL,
  INO varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, BillType, INO)
);
ALTER TABLE PB_ReportPrintSetting
  ADD COLUMN IF NOT EXISTS ReportCode varchar(20),
  ADD COLUMN IF NOT EXISTS ReceiptCode varchar(20),
  ADD COLUMN IF NOT EXISTS PrintCount varchar(10);

-- Changes made to bill lines at the till (cancelled line, changed price or quantity).
CREATE TABLE IF NOT EXISTS PB_LOGMODIFY (
  SEQ int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Store_CODE varchar(10),
  POS_CODE varchar(10),
  HDATE varchar(8),
  SNO varchar(10),
  Item_CODE varchar(30),
  ProcessType varchar(10),
  OriginalQuantity varchar(30),
  ModifyQuantity varchar(30),
  OriginalPrice varchar(30),
  ModifyPrice varchar(30),
  BatchNumber varchar(40),
  Reg_Employee varchar(20),
  RegDate datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Mails waiting for the mail service, one per store, till and LINK_ID (the bill).
CREATE TABLE IF NOT EXISTS PB_MailManage (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  LINK_ID varchar(40) NOT NULL,
  MemberName varchar(100),
  Mail varchar(200),
  Title varchar(200),
  Body text,
  AddFile varchar(500),
  ProcessType varchar(10),
  FailCount varchar(10),
  PRIMARY KEY (Store_CODE, POS_CODE, LINK_ID)
);

DELIMITER //

-- The menus the form layout screen lists: those that open a form (a UIClass).
CREATE OR REPLACE PROCEDURE sp_PB_MenuManager_GetFormLayout()
BEGIN
  SELECT m.* FROM PB_MenuManager m WHERE COALESCE(m.UIClass, '') <> '' ORDER BY m.MenuID;
END //

-- The menus the role of an employee may use (PB_RoleMenuControl).
CREATE OR REPLACE PROCEDURE sp_PB_MenuManager_Select_Employee(IN Employee_CODE varchar(20))
BEGIN
  SELECT m.* FROM PB_MenuManager m
    JOIN PB_RoleMenuControl r ON r.MenuID = m.MenuID
    JOIN PB_Employee e ON e.RoleID = r.RoleID
   WHERE e.Employee_CODE = Employee_CODE
   ORDER BY m.MenuID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_MenuManager_Insert(IN MenuID varchar(20), IN ParentMenuID varchar(20), IN TitleName varchar(100), IN HIDE char(1),
  IN LanguageID varchar(20), IN UIClass varchar(200), IN AutoMailSendStrategy char(1))
BEGIN
  INSERT INTO PB_MenuManager (MenuID, ParentMenuID, TitleName, HIDE, LanguageID, UIClass, AutoMailSendStrategy)
  VALUES (MenuID, ParentMenuID, TitleName, COALESCE(NULLIF(HIDE, ''), '0'), LanguageID, UIClass, COALESCE(NULLIF(AutoMailSendStrategy, ''), '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_MenuManager_Update(IN MenuID varchar(20), IN ParentMenuID varchar(20), IN TitleName varchar(100), IN HIDE char(1),
  IN LanguageID varchar(20), IN UIClass varchar(200), IN AutoMailSendStrategy char(1))
BEGIN
  UPDATE PB_MenuManager m SET m.ParentMenuID = ParentMenuID, m.TitleName = TitleName, m.HIDE = COALESCE(NULLIF(HIDE, ''), '0'),
         m.LanguageID = LanguageID, m.UIClass = UIClass, m.AutoMailSendStrategy = COALESCE(NULLIF(AutoMailSendStrategy, ''), '0')
   WHERE m.MenuID = MenuID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_MenuManager_Delete(IN MenuID varchar(20))
BEGIN
  DELETE m FROM PB_MenuManager m WHERE m.MenuID = MenuID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_MenuFormManager_Insert(IN MenuID varchar(20), IN FormParameter varchar(200), IN AutoMailControls varchar(1000))
BEGIN
  INSERT INTO PB_MenuFormManager (MenuID, FormParameter, AutoMailControls) VALUES (MenuID, COALESCE(FormParameter, ''), COALESCE(AutoMailControls, ''));
END //

CREATE OR REPLACE PROCEDURE sp_PB_MenuFormManager_Update(IN MenuID varchar(20), IN FormParameter varchar(200), IN AutoMailControls varchar(1000))
BEGIN
  UPDATE PB_MenuFormManager f SET f.FormParameter = COALESCE(FormParameter, ''), f.AutoMailControls = COALESCE(AutoMailControls, '') WHERE f.MenuID = MenuID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_MenuFormManager_Delete(IN MenuID varchar(20))
BEGIN
  DELETE f FROM PB_MenuFormManager f WHERE f.MenuID = MenuID;
END //

-- The tills' report layouts.
CREATE OR REPLACE PROCEDURE sp_PB_ReportFormat_Get()
BEGIN
  SELECT f.ReceiptCode, f.Name, f.PrintCount FROM PB_ReportFormat f ORDER BY f.ReceiptCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReportFormat_Insert(IN ReceiptCode varchar(20), IN Name varchar(100), IN PrintCount int)
BEGIN
  INSERT INTO PB_ReportFormat (ReceiptCode, Name, PrintCount) VALUES (ReceiptCode, Name, COALESCE(PrintCount, 1));
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReportFormat_Update(IN ReceiptCode varchar(20), IN Name varchar(100), IN PrintCount int)
BEGIN
  UPDATE PB_ReportFormat f SET f.Name = Name, f.PrintCount = COALESCE(PrintCount, 1) WHERE f.ReceiptCode = ReceiptCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReportFormat_Delete(IN ReceiptCode varchar(20))
BEGIN
  DELETE f FROM PB_ReportFormat f WHERE f.ReceiptCode = ReceiptCode;
END //

-- The BackOffice's report layouts.
CREATE OR REPLACE PROCEDURE sp_PB_BackOfficeReportFormat_Get()
BEGIN
  SELECT f.ReceiptCode, f.Name, f.PrintCount FROM PB_BackOfficeReportFormat f ORDER BY f.ReceiptCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BackOfficeReportFormat_Insert(IN ReceiptCode varchar(20), IN Name varchar(100), IN PrintCount int)
BEGIN
  INSERT INTO PB_BackOfficeReportFormat (ReceiptCode, Name, PrintCount) VALUES (ReceiptCode, Name, COALESCE(PrintCount, 1));
END //

CREATE OR REPLACE PROCEDURE sp_PB_BackOfficeReportFormat_Update(IN ReceiptCode varchar(20), IN Name varchar(100), IN PrintCount int)
BEGIN
  UPDATE PB_BackOfficeReportFormat f SET f.Name = Name, f.PrintCount = COALESCE(PrintCount, 1) WHERE f.ReceiptCode = ReceiptCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BackOfficeReportFormat_Delete(IN ReceiptCode varchar(20))
BEGIN
  DELETE f FROM PB_BackOfficeReportFormat f WHERE f.ReceiptCode = ReceiptCode;
END //

-- The print settings of a till, and the lines of every receipt (merged by ReceiptCode).
CREATE OR REPLACE PROCEDURE sp_PB_ReceiptPrintSetting_Get(IN Store_CODE varchar(10), IN POS_CODE varchar(10))
BEGIN
  SELECT r.Store_CODE, r.POS_CODE, r.BillType, r.INO, r.ReceiptCode, r.ReportCode, r.HIDE
    FROM PB_ReceiptPrintSetting r WHERE r.Store_CODE = Store_CODE AND r.POS_CODE = POS_CODE
   ORDER BY r.BillType, r.INO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReceiptFormat_Get()
BEGIN
  SELECT f.ReceiptCode, f.SNO, f.FormatText FROM PB_ReceiptFormat f ORDER BY f.ReceiptCode, f.SNO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReceiptPrintSetting_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN BillType varchar(10), IN INO varchar(10),
  IN ReceiptCode varchar(20), IN ReportCode varchar(20), IN HIDE char(1))
BEGIN
  INSERT INTO PB_ReceiptPrintSetting (Store_CODE, POS_CODE, BillType, INO, ReceiptCode, ReportCode, HIDE)
  VALUES (Store_CODE, POS_CODE, BillType, INO, ReceiptCode, ReportCode, COALESCE(NULLIF(HIDE, ''), '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReceiptPrintSetting_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN BillType varchar(10), IN INO varchar(10),
  IN ReceiptCode varchar(20), IN ReportCode varchar(20), IN HIDE char(1))
BEGIN
  UPDATE PB_ReceiptPrintSetting r SET r.ReceiptCode = ReceiptCode, r.ReportCode = ReportCode, r.HIDE = COALESCE(NULLIF(HIDE, ''), '0')
   WHERE r.Store_CODE = Store_CODE AND r.POS_CODE = POS_CODE AND r.BillType = BillType AND r.INO = INO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReceiptPrintSetting_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN BillType varchar(10), IN INO varchar(10))
BEGIN
  DELETE r FROM PB_ReceiptPrintSetting r
   WHERE r.Store_CODE = Store_CODE AND r.POS_CODE = POS_CODE AND r.BillType = BillType AND r.INO = INO;
END //

-- The report print settings of a store, of a bill or document type when given; IsBackOffice '1'
-- those printing a BackOffice report format, '0' those printing a till's, none given: all.
CREATE OR REPLACE PROCEDURE sp_PB_ReportPrintSetting_Get(IN Store_CODE varchar(10), IN BillType varchar(10), IN IsBackOffice char(1))
BEGIN
  SELECT s.Store_CODE, s.BillType, s.INO, s.ReportCode, s.ReceiptCode, s.PrintCount
    FROM PB_ReportPrintSetting s
   WHERE s.Store_CODE = Store_CODE AND (BillType IS NULL OR s.BillType = BillType)
     AND (IsBackOffice IS NULL
          OR (IsBackOffice = '1' AND EXISTS (SELECT 1 FROM PB_BackOfficeReportFormat f WHERE f.ReceiptCode = s.ReceiptCode))
          OR (IsBackOffice = '0' AND EXISTS (SELECT 1 FROM PB_ReportFormat f WHERE f.ReceiptCode = s.ReceiptCode)))
   ORDER BY s.BillType, s.INO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReportPrintSetting_Insert(IN Store_CODE varchar(10), IN BillType varchar(10), IN INO varchar(10),
  IN ReportCode varchar(20), IN ReceiptCode varchar(20), IN PrintCount varchar(10))
BEGIN
  INSERT INTO PB_ReportPrintSetting (Store_CODE, BillType, INO, ReportCode, ReceiptCode, PrintCount)
  VALUES (Store_CODE, BillType, INO, ReportCode, ReceiptCode, PrintCount);
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReportPrintSetting_Update(IN Store_CODE varchar(10), IN BillType varchar(10), IN INO varchar(10),
  IN ReportCode varchar(20), IN ReceiptCode varchar(20), IN PrintCount varchar(10))
BEGIN
  UPDATE PB_ReportPrintSetting s SET s.ReportCode = ReportCode, s.ReceiptCode = ReceiptCode, s.PrintCount = PrintCount
   WHERE s.Store_CODE = Store_CODE AND s.BillType = BillType AND s.INO = INO;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReportPrintSetting_Delete(IN Store_CODE varchar(10), IN BillType varchar(10), IN INO varchar(10))
BEGIN
  DELETE s FROM PB_ReportPrintSetting s WHERE s.Store_CODE = Store_CODE AND s.BillType = BillType AND s.INO = INO;
END //

-- A change made to a bill line at the till.
CREATE OR REPLACE PROCEDURE sp_PB_LOGMODIFY_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8), IN SNO varchar(10),
  IN Item_CODE varchar(30), IN ProcessType varchar(10), IN OriginalQuantity varchar(30), IN ModifyQuantity varchar(30),
  IN OriginalPrice varchar(30), IN ModifyPrice varchar(30), IN BatchNumber varchar(40), IN Reg_Employee varchar(20))
BEGIN
  INSERT INTO PB_LOGMODIFY (Store_CODE, POS_CODE, HDATE, SNO, Item_CODE, ProcessType, OriginalQuantity, ModifyQuantity,
                            OriginalPrice, ModifyPrice, BatchNumber, Reg_Employee)
  VALUES (Store_CODE, POS_CODE, HDATE, SNO, Item_CODE, ProcessType, OriginalQuantity, ModifyQuantity,
          OriginalPrice, ModifyPrice, BatchNumber, Reg_Employee);
END //

-- Queues a bill's mail, or replaces the one queued for the same store, till and LINK_ID.
CREATE OR REPLACE PROCEDURE sp_PB_MailManage_InsertUpdate(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN LINK_ID varchar(40),
  IN MemberName varchar(100), IN Mail varchar(200), IN Title varchar(200), IN Body text, IN AddFile varchar(500),
  IN ProcessType varchar(10), IN FailCount varchar(10))
BEGIN
  INSERT INTO PB_MailManage (Store_CODE, POS_CODE, LINK_ID, MemberName, Mail, Title, Body, AddFile, ProcessType, FailCount)
  VALUES (Store_CODE, POS_CODE, LINK_ID, MemberName, Mail, Title, Body, AddFile, ProcessType, FailCount)
  ON DUPLICATE KEY UPDATE MemberName = VALUES(MemberName), Mail = VALUES(Mail), Title = VALUES(Title), Body = VALUES(Body),
                          AddFile = VALUES(AddFile), ProcessType = VALUES(ProcessType), FailCount = VALUES(FailCount);
END //

-- The state of a bill's delivery (FinishCHK) and when it was set (none given: now).
CREATE OR REPLACE PROCEDURE sp_PB_SHIPINFOMATION_State_Update(IN HNO varchar(40), IN FinishCHK char(1), IN FinishTime varchar(30))
BEGIN
  UPDATE PB_SHIPINFOMATION s SET s.FinishCHK = FinishCHK, s.FinishTime = COALESCE(NULLIF(FinishTime, ''), NOW()) WHERE s.HNO = HNO;
END //

DELIMITER ;
