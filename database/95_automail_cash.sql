-- Auto-mail layout groups saved by their RowState (DLAutoMailLayoutOptionsGroup.SaveData; the
-- tables are 40_automail.sql's): a group with the reports it mails (@MenuIDs, the menus' IDs
-- comma-separated). And the devices of the tills (PB_POSDevice) that the cash approval
-- (BLCashApproval) and the till's splash read: SettingType V00 the card terminal (VAN), X00 the
-- cash approval terminal, ...
-- Columns inside procedures carry their table alias (a bare name is the parameter).
USE retail;

CREATE TABLE IF NOT EXISTS PB_POSDevice (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, SettingType varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, POS_CODE, SettingType)
);
ALTER TABLE PB_POSDevice
  ADD COLUMN IF NOT EXISTS ModelCode varchar(20),
  ADD COLUMN IF NOT EXISTS ModelName varchar(100),
  ADD COLUMN IF NOT EXISTS Port varchar(20),
  ADD COLUMN IF NOT EXISTS PortProperty varchar(1000),
  ADD COLUMN IF NOT EXISTS IPAddr varchar(50),
  ADD COLUMN IF NOT EXISTS TermID varchar(50),
  ADD COLUMN IF NOT EXISTS String1 varchar(200),
  ADD COLUMN IF NOT EXISTS String2 varchar(200),
  ADD COLUMN IF NOT EXISTS String3 varchar(200);

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_AutoMailLayoutOptionsGroup_Insert(IN Group_Code varchar(10), IN GName varchar(100), IN OptionsGroup_Code varchar(10),
  IN Store_Code varchar(10), IN POS_CODE varchar(10), IN Employee_Code varchar(20), IN Customer_CODE varchar(20), IN Vendor_Code varchar(20),
  IN DaysBefore varchar(10), IN DaysAfter varchar(10), IN TimeOutMinuts varchar(10), IN LastSendedTime datetime, IN HIDE varchar(1), IN MenuIDs text)
BEGIN
  INSERT INTO PB_AutoMailLayoutOptionsGroup (Group_Code, GName, OptionsGroup_Code, Store_Code, POS_CODE, Employee_Code, Customer_CODE, Vendor_Code,
    DaysBefore, DaysAfter, TimeOutMinuts, LastSendedTime, HIDE)
  VALUES (Group_Code, GName, OptionsGroup_Code, Store_Code, POS_CODE, Employee_Code, Customer_CODE, Vendor_Code,
    DaysBefore, DaysAfter, TimeOutMinuts, LastSendedTime, COALESCE(HIDE, '0'));
  INSERT INTO PB_AutoMailLayoutOptions (Group_Code, MenuID)
  SELECT Group_Code, m.MenuID FROM PB_MenuManager m WHERE FIND_IN_SET(m.MenuID, MenuIDs) > 0;
END //

-- The group's reports become those named: others are dropped, new ones added (a kept report keeps its send state).
CREATE OR REPLACE PROCEDURE sp_PB_AutoMailLayoutOptionsGroup_Update(IN Group_Code varchar(10), IN GName varchar(100), IN OptionsGroup_Code varchar(10),
  IN Store_Code varchar(10), IN POS_CODE varchar(10), IN Employee_Code varchar(20), IN Customer_CODE varchar(20), IN Vendor_Code varchar(20),
  IN DaysBefore varchar(10), IN DaysAfter varchar(10), IN TimeOutMinuts varchar(10), IN LastSendedTime datetime, IN HIDE varchar(1), IN MenuIDs text)
BEGIN
  UPDATE PB_AutoMailLayoutOptionsGroup g
     SET g.GName = GName, g.OptionsGroup_Code = OptionsGroup_Code, g.Store_Code = Store_Code, g.POS_CODE = POS_CODE, g.Employee_Code = Employee_Code,
         g.Customer_CODE = Customer_CODE, g.Vendor_Code = Vendor_Code, g.DaysBefore = DaysBefore, g.DaysAfter = DaysAfter,
         g.TimeOutMinuts = TimeOutMinuts, g.LastSendedTime = LastSendedTime, g.HIDE = COALESCE(HIDE, g.HIDE)
   WHERE g.Group_Code = Group_Code;
  DELETE o FROM PB_AutoMailLayoutOptions o WHERE o.Group_Code = Group_Code AND FIND_IN_SET(o.MenuID, MenuIDs) = 0;
  INSERT IGNORE INTO PB_AutoMailLayoutOptions (Group_Code, MenuID)
  SELECT Group_Code, m.MenuID FROM PB_MenuManager m WHERE FIND_IN_SET(m.MenuID, MenuIDs) > 0;
END //

CREATE OR REPLACE PROCEDURE sp_PB_AutoMailLayoutOptionsGroup_Delete(IN Group_Code varchar(10))
BEGIN
  DELETE o FROM PB_AutoMailLayoutOptions o WHERE o.Group_Code = Group_Code;
  DELETE g FROM PB_AutoMailLayoutOptionsGroup g WHERE g.Group_Code = Group_Code;
END //

-- The devices of a store's till of a setting type ('%' for all).
CREATE OR REPLACE PROCEDURE sp_PB_POSDevice_Get(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN SettingType varchar(10))
BEGIN
  SELECT d.* FROM PB_POSDevice d
   WHERE d.Store_CODE LIKE COALESCE(Store_CODE, '%') AND d.POS_CODE LIKE COALESCE(POS_CODE, '%') AND d.SettingType LIKE COALESCE(SettingType, '%')
   ORDER BY d.Store_CODE, d.POS_CODE, d.SettingType;
END //

DELIMITER ;
