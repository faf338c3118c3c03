-- BackOffice employees and roles: employees with their sign-in, customer
-- policies and work screens (BLEmployee / DLEmployee), roles with their menu controls
-- (BLRolePolicy / DLRolePolicy), the time clock (BLEmployeeTimeClock), the language pack texts
-- (BLLanguagePack; ID is PB_LanguagePack.LanguageCode) and the reason codes (BLReasonCodeManage).
-- The save procedures take every column property of the entity (DLBase.SaveEntities). Columns
-- inside procedures carry their table alias.
USE retail;

-- Clock-in and clock-out times of the employees at the tills, by day and bill serial number.
CREATE TABLE IF NOT EXISTS PB_EmployeeTimeClock (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  HDATE varchar(8) NOT NULL,
  BillSerialNo varchar(20) NOT NULL,
  Employee_CODE varchar(20) NOT NULL,
  ClockIn varchar(30),
  ClockOut varchar(30),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillSerialNo)
);

CREATE TABLE IF NOT EXISTS PB_ReasonCodeManage (
  CodeGroup varchar(10) NOT NULL,
  ReasonCode varchar(10) NOT NULL,
  Name varchar(100),
  PRIMARY KEY (CodeGroup, ReasonCode)
);

-- A0179 Field1: the work screen a new employee opens on the till (BLEmployee.NewItem).
INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Field1) VALUES
  ('A01', 'A0179', 'Work display location', '0');

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_Employee_Get()
BEGIN
  SELECT e.Employee_CODE, e.Store_CODE, e.Name, e.RoleID, e.UseLanguageField, e.Type, e.Customer_CODE, e.WorkDisplayLocation, e.HIDE
    FROM PB_Employee e ORDER BY e.Employee_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Employee_Insert(IN Employee_CODE varchar(20), IN Store_CODE varchar(10), IN Name varchar(100), IN RoleID varchar(10),
  IN UseLanguageField varchar(20), IN Type varchar(10), IN Customer_CODE varchar(20), IN WorkDisplayLocation varchar(20), IN HIDE char(1))
BEGIN
  INSERT INTO PB_Employee (Employee_CODE, Store_CODE, Name, RoleID, UseLanguageField, Type, Customer_CODE, WorkDisplayLocation, HIDE)
  VALUES (Employee_CODE, Store_CODE, Name, RoleID, UseLanguageField, Type, Customer_CODE, WorkDisplayLocation, COALESCE(NULLIF(HIDE, ''), '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_Employee_Update(IN Employee_CODE varchar(20), IN Store_CODE varchar(10), IN Name varchar(100), IN RoleID varchar(10),
  IN UseLanguageField varchar(20), IN Type varchar(10), IN Customer_CODE varchar(20), IN WorkDisplayLocation varchar(20), IN HIDE char(1))
BEGIN
  UPDATE PB_Employee e
     SET e.Store_CODE = Store_CODE, e.Name = Name, e.RoleID = RoleID, e.UseLanguageField = UseLanguageField, e.Type = Type,
         e.Customer_CODE = Customer_CODE, e.WorkDisplayLocation = WorkDisplayLocation, e.HIDE = COALESCE(NULLIF(HIDE, ''), e.HIDE)
   WHERE e.Employee_CODE = Employee_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Employee_Delete(IN Employee_CODE varchar(20), IN Store_CODE varchar(10), IN Name varchar(100), IN RoleID varchar(10),
  IN UseLanguageField varchar(20), IN Type varchar(10), IN Customer_CODE varchar(20), IN WorkDisplayLocation varchar(20), IN HIDE char(1))
BEGIN
  DELETE e FROM PB_Employee e WHERE e.Employee_CODE = Employee_CODE;
  DELETE l FROM PB_EmployeeLogin l WHERE l.Employee_CODE = Employee_CODE;
  DELETE w FROM PB_POSWorkDisplay w WHERE w.Employee_CODE = Employee_CODE;
END //

-- The sign-ins without their passwords (as the splash reads them).
CREATE OR REPLACE PROCEDURE sp_PB_EmployeeLogin_Get()
BEGIN
  SELECT l.Employee_CODE, l.LoginID, l.MSRCode FROM PB_EmployeeLogin l ORDER BY l.Employee_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_EmployeeLogin_Insert(IN Employee_CODE varchar(20), IN LoginID varchar(50), IN LoginPassword varchar(100), IN MSRCode varchar(100))
BEGIN
  INSERT INTO PB_EmployeeLogin (Employee_CODE, LoginID, LoginPassword, MSRCode) VALUES (Employee_CODE, LoginID, LoginPassword, MSRCode);
END //

-- An empty password keeps the one stored.
CREATE OR REPLACE PROCEDURE sp_PB_EmployeeLogin_Update(IN Employee_CODE varchar(20), IN LoginID varchar(50), IN LoginPassword varchar(100), IN MSRCode varchar(100))
BEGIN
  UPDATE PB_EmployeeLogin l
     SET l.LoginID = LoginID, l.LoginPassword = COALESCE(NULLIF(LoginPassword, ''), l.LoginPassword), l.MSRCode = MSRCode
   WHERE l.Employee_CODE = Employee_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_EmployeeLogin_Delete(IN Employee_CODE varchar(20), IN LoginID varchar(50), IN LoginPassword varchar(100), IN MSRCode varchar(100))
BEGIN
  DELETE l FROM PB_EmployeeLogin l WHERE l.Employee_CODE = Employee_CODE;
END //

-- Needed here; owned by stores: the customer policies of the stores and employees.
CREATE OR REPLACE PROCEDURE sp_PB_CustomerPolicy_Get()
BEGIN
  SELECT c.* FROM PB_CustomerPolicy c ORDER BY c.Policy_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSWorkDisplay_Get()
BEGIN
  SELECT w.Employee_CODE, w.DisplayCode, w.UseYN FROM PB_POSWorkDisplay w ORDER BY w.Employee_CODE, w.DisplayCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSWorkDisplay_Insert(IN Employee_CODE varchar(20), IN DisplayCode varchar(20), IN UseYN char(1))
BEGIN
  INSERT INTO PB_POSWorkDisplay (Employee_CODE, DisplayCode, UseYN) VALUES (Employee_CODE, DisplayCode, UseYN);
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSWorkDisplay_Update(IN Employee_CODE varchar(20), IN DisplayCode varchar(20), IN UseYN char(1))
BEGIN
  UPDATE PB_POSWorkDisplay w SET w.UseYN = UseYN WHERE w.Employee_CODE = Employee_CODE AND w.DisplayCode = DisplayCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSWorkDisplay_Delete(IN Employee_CODE varchar(20), IN DisplayCode varchar(20), IN UseYN char(1))
BEGIN
  DELETE w FROM PB_POSWorkDisplay w WHERE w.Employee_CODE = Employee_CODE AND w.DisplayCode = DisplayCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_RolePolicy_Get()
BEGIN
  SELECT r.RoleID, r.RoleName, r.Memo FROM PB_RolePolicy r ORDER BY r.RoleID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_RolePolicy_Insert(IN RoleID varchar(10), IN RoleName varchar(100), IN Memo varchar(200))
BEGIN
  INSERT INTO PB_RolePolicy (RoleID, RoleName, Memo) VALUES (RoleID, RoleName, Memo);
END //

CREATE OR REPLACE PROCEDURE sp_PB_RolePolicy_Update(IN RoleID varchar(10), IN RoleName varchar(100), IN Memo varchar(200))
BEGIN
  UPDATE PB_RolePolicy r SET r.RoleName = RoleName, r.Memo = Memo WHERE r.RoleID = RoleID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_RolePolicy_Delete(IN RoleID varchar(10), IN RoleName varchar(100), IN Memo varchar(200))
BEGIN
  DELETE r FROM PB_RolePolicy r WHERE r.RoleID = RoleID;
  DELETE m FROM PB_RoleMenuControl m WHERE m.RoleID = RoleID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_RoleMenuControl_Get()
BEGIN
  SELECT m.RoleID, m.MenuID, m.UseLevel, m.HIDE FROM PB_RoleMenuControl m ORDER BY m.RoleID, m.MenuID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_RoleMenuControl_Insert(IN RoleID varchar(10), IN MenuID varchar(20), IN UseLevel varchar(10), IN HIDE char(1))
BEGIN
  INSERT INTO PB_RoleMenuControl (RoleID, MenuID, UseLevel, HIDE) VALUES (RoleID, MenuID, UseLevel, COALESCE(NULLIF(HIDE, ''), '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_RoleMenuControl_Update(IN RoleID varchar(10), IN MenuID varchar(20), IN UseLevel varchar(10), IN HIDE char(1))
BEGIN
  UPDATE PB_RoleMenuControl m SET m.UseLevel = UseLevel, m.HIDE = COALESCE(NULLIF(HIDE, ''), m.HIDE)
   WHERE m.RoleID = RoleID AND m.MenuID = MenuID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_RoleMenuControl_Delete(IN RoleID varchar(10), IN MenuID varchar(20), IN UseLevel varchar(10), IN HIDE char(1))
BEGIN
  DELETE m FROM PB_RoleMenuControl m WHERE m.RoleID = RoleID AND m.MenuID = MenuID;
END //

-- The clock times between two days of a bill serial number and an employee (% for any), with
-- the employee's name.
CREATE OR REPLACE PROCEDURE sp_PB_EmployeeTimeClock_Get(IN StartHDATE varchar(8), IN EndHDATE varchar(8), IN BillSerialNo varchar(20), IN Employee_CODE varchar(20))
BEGIN
  SELECT t.Store_CODE, t.POS_CODE, t.HDATE, t.BillSerialNo, t.Employee_CODE, e.Name, t.ClockIn, t.ClockOut
    FROM PB_EmployeeTimeClock t
    LEFT JOIN PB_Employee e ON e.Employee_CODE = t.Employee_CODE
   WHERE t.HDATE BETWEEN StartHDATE AND EndHDATE
     AND t.BillSerialNo LIKE COALESCE(NULLIF(BillSerialNo, ''), '%') AND t.Employee_CODE LIKE COALESCE(NULLIF(Employee_CODE, ''), '%')
   ORDER BY t.HDATE, t.ClockIn;
END //

CREATE OR REPLACE PROCEDURE sp_PB_LanguagePack_Get()
BEGIN
  SELECT p.LanguageCode AS ID, p.English, p.Korean, p.Spanish FROM PB_LanguagePack p ORDER BY p.LanguageCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_LanguagePack_Insert(IN ID varchar(20), IN English varchar(500))
BEGIN
  INSERT INTO PB_LanguagePack (LanguageCode, English) VALUES (ID, English);
END //

CREATE OR REPLACE PROCEDURE sp_PB_LanguagePack_Update(IN ID varchar(20), IN English varchar(500))
BEGIN
  UPDATE PB_LanguagePack p SET p.English = English WHERE p.LanguageCode = ID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_LanguagePack_Delete(IN ID varchar(20), IN English varchar(500))
BEGIN
  DELETE p FROM PB_LanguagePack p WHERE p.LanguageCode = ID;
END //

-- The reason codes of a group (% for all).
CREATE OR REPLACE PROCEDURE sp_PB_ReasonCodeManage_Get(IN CodeGroup varchar(10))
BEGIN
  SELECT r.CodeGroup, r.ReasonCode, r.Name FROM PB_ReasonCodeManage r WHERE r.CodeGroup LIKE CodeGroup ORDER BY r.CodeGroup, r.ReasonCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReasonCodeManage_Insert(IN CodeGroup varchar(10), IN ReasonCode varchar(10), IN Name varchar(100))
BEGIN
  INSERT INTO PB_ReasonCodeManage (CodeGroup, ReasonCode, Name) VALUES (CodeGroup, ReasonCode, Name);
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReasonCodeManage_Update(IN CodeGroup varchar(10), IN ReasonCode varchar(10), IN Name varchar(100))
BEGIN
  UPDATE PB_ReasonCodeManage r SET r.Name = Name WHERE r.CodeGroup = CodeGroup AND r.ReasonCode = ReasonCode;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ReasonCodeManage_Delete(IN CodeGroup varchar(10), IN ReasonCode varchar(10), IN Name varchar(100))
BEGIN
  DELETE r FROM PB_ReasonCodeManage r WHERE r.CodeGroup = CodeGroup AND r.ReasonCode = ReasonCode;
END //

DELIMITER ;
