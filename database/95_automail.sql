-- Auto-mail layout groups saved by their RowState (DLAutoMailLayoutOptionsGroup.SaveData; the
-- tables are 40_automail.sql's): a group with the reports it mails (@MenuIDs, the menus' IDs
-- comma-separated). The tills' devices that the cash approval (BLCashApproval) reads are 95_devices.sql's.
-- Columns inside procedures carry their table alias (a bare name is the parameter).
USE retail;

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

DELIMITER ;
