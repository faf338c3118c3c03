-- The auto mail sender (019): the report groups it mails after a cashier-out, their
-- export options, the cashier-outs (PB_WorkChange) the due rule reads, the stand-in report menu of
-- the BackOffice, the SMTP settings (base code A0199, pointing at a local SMTP server on
-- 127.0.0.1:2525) and the login the sender signs in with.
USE retail;

-- Tables another file may have made first with fewer columns: created when absent, then given
-- every column the sender reads.
CREATE TABLE IF NOT EXISTS PB_WorkChange (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  Employee_CODE varchar(20),
  ProcessType char(1) NOT NULL,
  StartTime datetime NULL,
  EndTime datetime NULL
);
ALTER TABLE PB_WorkChange ADD COLUMN IF NOT EXISTS SalesAmount decimal(18,2) NOT NULL DEFAULT 0;

ALTER TABLE PB_MenuManager
  ADD COLUMN IF NOT EXISTS LanguageID varchar(20),
  ADD COLUMN IF NOT EXISTS UIClass varchar(200),
  ADD COLUMN IF NOT EXISTS AutoMailSendStrategy char(1) NOT NULL DEFAULT '0';

CREATE TABLE IF NOT EXISTS PB_MenuFormManager (
  MenuID varchar(20) NOT NULL PRIMARY KEY,
  FormParameter varchar(200) NOT NULL DEFAULT ''
);
ALTER TABLE PB_MenuFormManager ADD COLUMN IF NOT EXISTS AutoMailControls varchar(1000) NOT NULL DEFAULT '';

CREATE TABLE IF NOT EXISTS PB_AutoMailExportOptionsGroup (
  OptionsGroup_Code varchar(10) NOT NULL PRIMARY KEY,
  Name varchar(100),
  EmailRecipients varchar(1000),
  Title varchar(200),
  Body varchar(4000),
  ExportOptionsBase varchar(20)
);

CREATE TABLE IF NOT EXISTS PB_AutoMailLayoutOptionsGroup (
  Group_Code varchar(10) NOT NULL PRIMARY KEY,
  OptionsGroup_Code varchar(10),
  HIDE char(1) NOT NULL DEFAULT '0',
  GName varchar(100),
  Store_Code varchar(10),
  POS_CODE varchar(10),
  Employee_Code varchar(20),
  Customer_CODE varchar(20),
  Vendor_Code varchar(20),
  DaysBefore varchar(10),
  DaysAfter varchar(10),
  TimeOutMinuts varchar(10),
  LastSendedTime datetime NULL
);

CREATE TABLE IF NOT EXISTS PB_AutoMailLayoutOptions (
  Group_Code varchar(10) NOT NULL,
  MenuID varchar(20) NOT NULL,
  AutoMailFailCounter int NOT NULL DEFAULT 0,
  AutoSucessSentCounter int NOT NULL DEFAULT 0,
  LastFailTime datetime NULL,
  LastSendedTime datetime NULL,
  PRIMARY KEY (Group_Code, MenuID)
);

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_AutoMailExportOptionsGroup_Get(IN OptionsGroup_Code varchar(20))
BEGIN
  SELECT e.* FROM PB_AutoMailExportOptionsGroup e WHERE e.OptionsGroup_Code LIKE OptionsGroup_Code ORDER BY e.OptionsGroup_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_AutoMailExportOptionsGroup_Insert(IN OptionsGroup_Code varchar(20), IN Name varchar(100), IN EmailRecipients varchar(1000), IN Title varchar(200), IN Body varchar(4000), IN ExportOptionsBase varchar(20))
BEGIN
  INSERT INTO PB_AutoMailExportOptionsGroup (OptionsGroup_Code, Name, EmailRecipients, Title, Body, ExportOptionsBase)
  VALUES (OptionsGroup_Code, Name, EmailRecipients, Title, Body, ExportOptionsBase);
END //

CREATE OR REPLACE PROCEDURE sp_PB_AutoMailExportOptionsGroup_Update(IN OptionsGroup_Code varchar(20), IN Name varchar(100), IN EmailRecipients varchar(1000), IN Title varchar(200), IN Body varchar(4000), IN ExportOptionsBase varchar(20))
BEGIN
  UPDATE PB_AutoMailExportOptionsGroup e
     SET e.Name = Name, e.EmailRecipients = EmailRecipients, e.Title = Title, e.Body = Body, e.ExportOptionsBase = ExportOptionsBase
   WHERE e.OptionsGroup_Code = OptionsGroup_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_AutoMailExportOptionsGroup_Delete(IN OptionsGroup_Code varchar(20))
BEGIN
  DELETE e FROM PB_AutoMailExportOptionsGroup e WHERE e.OptionsGroup_Code = OptionsGroup_Code;
END //

-- The groups, then their reports: one row per group and menu, with the menu's form and the
-- report's send state in the group.
CREATE OR REPLACE PROCEDURE sp_PB_AutoMailLayoutOptionsGroup_Get(IN Group_Code varchar(20))
BEGIN
  SELECT g.* FROM PB_AutoMailLayoutOptionsGroup g WHERE g.Group_Code LIKE Group_Code ORDER BY g.Group_Code;
  SELECT o.Group_Code, m.MenuID, m.ParentMenuID, m.TitleName, m.HIDE, m.LanguageID, m.UIClass, m.AutoMailSendStrategy,
         IFNULL(f.FormParameter, '') AS FormParameter, IFNULL(f.AutoMailControls, '') AS AutoMailControls,
         o.AutoMailFailCounter, o.AutoSucessSentCounter, o.LastFailTime, o.LastSendedTime
    FROM PB_AutoMailLayoutOptions o
    JOIN PB_MenuManager m ON m.MenuID = o.MenuID
    LEFT JOIN PB_MenuFormManager f ON f.MenuID = m.MenuID
   WHERE o.Group_Code LIKE Group_Code
   ORDER BY o.Group_Code, m.MenuID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_AutoMailLayoutOptionsGroup_SaveSendState(IN Group_Code varchar(20), IN LastSendedTime datetime)
BEGIN
  UPDATE PB_AutoMailLayoutOptionsGroup g SET g.LastSendedTime = LastSendedTime WHERE g.Group_Code = Group_Code;
END //

CREATE OR REPLACE PROCEDURE sp_PB_AutoMailLayoutOptions_SaveSendState(IN Group_Code varchar(20), IN MenuID varchar(20), IN AutoMailFailCounter int, IN AutoSucessSentCounter int, IN LastFailTime datetime, IN LastSendedTime datetime)
BEGIN
  UPDATE PB_AutoMailLayoutOptions o
     SET o.AutoMailFailCounter = AutoMailFailCounter, o.AutoSucessSentCounter = AutoSucessSentCounter,
         o.LastFailTime = LastFailTime, o.LastSendedTime = LastSendedTime
   WHERE o.Group_Code = Group_Code AND o.MenuID = MenuID;
END //

-- The stand-in BackOffice report: the cashier-outs of a store that ended in the date range.
CREATE OR REPLACE PROCEDURE sp_PB_WorkChange_Report(IN Store_CODE varchar(10), IN StartDate varchar(10), IN EndDate varchar(10))
BEGIN
  SELECT w.POS_CODE, w.Employee_CODE, w.StartTime, w.EndTime, w.SalesAmount
    FROM PB_WorkChange w
   WHERE w.Store_CODE = Store_CODE AND w.ProcessType = '1'
     AND w.EndTime >= StartDate AND w.EndTime < DATE_ADD(EndDate, INTERVAL 1 DAY)
   ORDER BY w.EndTime;
END //

-- The stand-in non-generic report: sales per till over the cashier-outs in the date range.
CREATE OR REPLACE PROCEDURE sp_PB_WorkChange_TillSales(IN Store_CODE varchar(10), IN StartDate varchar(10), IN EndDate varchar(10))
BEGIN
  SELECT w.POS_CODE, COUNT(*) AS CashierOuts, SUM(w.SalesAmount) AS SalesAmount
    FROM PB_WorkChange w
   WHERE w.Store_CODE = Store_CODE AND w.ProcessType = '1'
     AND w.EndTime >= StartDate AND w.EndTime < DATE_ADD(EndDate, INTERVAL 1 DAY)
   GROUP BY w.POS_CODE
   ORDER BY w.POS_CODE;
END //

DELIMITER ;

-- The mail server (a local SMTP server, started with tests/AutoMail/smtp_sink.py) and sender.
INSERT INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Field1, Field2, Field3, Field4, Field5, Field6) VALUES
  ('A01', 'A0199', 'SMTP mail server', '127.0.0.1', '2525', '', '', 'automail@store.test', '0')
  ON DUPLICATE KEY UPDATE Field1 = VALUES(Field1), Field2 = VALUES(Field2), Field5 = VALUES(Field5), Field6 = VALUES(Field6);

-- The auto mail sender signs in with PPG_UserLoginLogic.DefaultUserLoginID as login and password.
INSERT IGNORE INTO PB_Employee (Employee_CODE, Store_CODE, Name, RoleID, UseLanguageField, Type, Customer_CODE) VALUES
  ('AUTOMAIL', '1000', 'Auto mail', '1', 'English', '9', '100000');
INSERT IGNORE INTO PB_EmployeeLogin (Employee_CODE, LoginID, LoginPassword) VALUES
  ('AUTOMAIL', '<SERVICE_LOGIN_ID>', '<SERVICE_LOGIN_ID>');

-- Texts of the sender's balloon tips and of the report menu.
INSERT INTO PB_LanguagePack (LanguageCode, English) VALUES
  ('7816', 'Auto mail sender'), ('6241', 'Waiting for reports to send'), ('6242', 'Auto mail error'),
  ('4968', 'Sent reports'), ('7368', 'Failed reports'), ('7007', 'Sending'), ('R9001', 'Cashier-out report'), ('R9002', 'Till sales')
  ON DUPLICATE KEY UPDATE English = VALUES(English);

-- The BackOffice reports the groups mail (stubs/Retail.Main.BackOffice): a generic report form
-- and one that builds its own mail (IAutoSendMail).
INSERT INTO PB_MenuManager (MenuID, ParentMenuID, TitleName, LanguageID, UIClass, AutoMailSendStrategy) VALUES
  ('R9001', 'R9000', 'Cashier-out report', 'R9001', 'Retail.Main.BackOffice.Reports.frmCashierOutReport', '1'),
  ('R9002', 'R9000', 'Till sales', 'R9002', 'Retail.Main.BackOffice.Reports.frmTillSalesMail', '2')
  ON DUPLICATE KEY UPDATE UIClass = VALUES(UIClass), LanguageID = VALUES(LanguageID), AutoMailSendStrategy = VALUES(AutoMailSendStrategy);
REPLACE INTO PB_MenuFormManager (MenuID, FormParameter, AutoMailControls) VALUES
  ('R9001', '', 'ControlInIt=Control_Init;RefreshData=RefreshData;ucDateBetween=ucDate;ucCommandBarExt=ucCommandBar;UGridView=gvReport');

-- Cashier-outs (ProcessType '1') relative to the time of loading: the last ended two hours ago;
-- a later row of another process type is not a cashier-out.
DELETE FROM PB_WorkChange WHERE Store_CODE = '1000' AND POS_CODE = '01';
INSERT INTO PB_WorkChange (Store_CODE, POS_CODE, Employee_CODE, ProcessType, StartTime, EndTime, SalesAmount) VALUES
  ('1000', '01', 'SERVICE', '1', NOW() - INTERVAL 34 HOUR, NOW() - INTERVAL 26 HOUR, 980.00),
  ('1000', '01', 'SERVICE', '1', NOW() - INTERVAL 10 HOUR, NOW() - INTERVAL 2 HOUR, 1234.50),
  ('1000', '01', 'SERVICE', '0', NOW() - INTERVAL 2 HOUR, NOW() - INTERVAL 1 HOUR, 0);

INSERT INTO PB_AutoMailExportOptionsGroup (OptionsGroup_Code, Name, EmailRecipients, Title, Body, ExportOptionsBase) VALUES
  ('EXP1', 'Managers, CSV', 'manager@store.test; owner@store.test', 'Daily reports', 'The reports of the last cashier-out are attached.', 'CSV')
  ON DUPLICATE KEY UPDATE Name = VALUES(Name), EmailRecipients = VALUES(EmailRecipients), Title = VALUES(Title), Body = VALUES(Body), ExportOptionsBase = VALUES(ExportOptionsBase);

-- DAILY was last sent between the two cashier-outs (due); SENT after the last one (not due).
INSERT INTO PB_AutoMailLayoutOptionsGroup (Group_Code, GName, OptionsGroup_Code, Store_Code, POS_CODE, DaysBefore, DaysAfter, TimeOutMinuts, LastSendedTime, HIDE) VALUES
  ('DAILY', 'Daily reports', 'EXP1', '1000', '01', -2, 0, 2, NOW() - INTERVAL 25 HOUR, '0'),
  ('SENT', 'Already sent', 'EXP1', '1000', '01', -2, 0, 2, NOW() - INTERVAL 90 MINUTE, '0')
  ON DUPLICATE KEY UPDATE GName = VALUES(GName), OptionsGroup_Code = VALUES(OptionsGroup_Code), Store_Code = VALUES(Store_Code), POS_CODE = VALUES(POS_CODE),
    DaysBefore = VALUES(DaysBefore), DaysAfter = VALUES(DaysAfter), TimeOutMinuts = VALUES(TimeOutMinuts), LastSendedTime = VALUES(LastSendedTime), HIDE = VALUES(HIDE);

REPLACE INTO PB_AutoMailLayoutOptions (Group_Code, MenuID, AutoMailFailCounter, AutoSucessSentCounter, LastFailTime, LastSendedTime) VALUES
  ('DAILY', 'R9001', 0, 0, NULL, NOW() - INTERVAL 25 HOUR),
  ('DAILY', 'R9002', 0, 0, NULL, NOW() - INTERVAL 25 HOUR),
  ('SENT', 'R9001', 0, 0, NULL, NOW() - INTERVAL 90 MINUTE);
