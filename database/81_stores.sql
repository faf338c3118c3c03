-- Stores, their warehouses, tills, customer policies and logos (BLStore, BLPOSUnit, BLStoreLogo,
-- through DLStore's SaveEntities); the company (BLCompany) is in 10_start_schema.sql. The save
-- procedures take every column of the entity as a parameter.
USE retail;

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_StoreLogo_Get()
BEGIN
  SELECT g.* FROM PB_StoreLogo g ORDER BY g.Store_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Store_Insert(IN Store_CODE varchar(10), IN Name varchar(100), IN Type varchar(10), IN CEOName varchar(100), IN TaxID varchar(50), IN Phone varchar(50), IN Address varchar(200), IN Address1 varchar(200), IN Address2 varchar(200), IN Customer_CODE varchar(20), IN MRA_BRN varchar(50), IN CashDrawPWD varchar(50), IN HIDE char(1))
BEGIN
  INSERT INTO PB_Store (Store_CODE, Name, Type, CEOName, TaxID, Phone, Address, Address1, Address2, Customer_CODE, MRA_BRN, CashDrawPWD, HIDE)
  VALUES (Store_CODE, Name, Type, CEOName, TaxID, Phone, Address, Address1, Address2, Customer_CODE, MRA_BRN, CashDrawPWD, COALESCE(HIDE, '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_Store_Update(IN Store_CODE varchar(10), IN Name varchar(100), IN Type varchar(10), IN CEOName varchar(100), IN TaxID varchar(50), IN Phone varchar(50), IN Address varchar(200), IN Address1 varchar(200), IN Address2 varchar(200), IN Customer_CODE varchar(20), IN MRA_BRN varchar(50), IN CashDrawPWD varchar(50), IN HIDE char(1))
BEGIN
  UPDATE PB_Store s
     SET s.Name = Name, s.Type = Type, s.CEOName = CEOName, s.TaxID = TaxID, s.Phone = Phone, s.Address = Address, s.Address1 = Address1, s.Address2 = Address2, s.Customer_CODE = Customer_CODE, s.MRA_BRN = MRA_BRN, s.CashDrawPWD = CashDrawPWD, s.HIDE = COALESCE(HIDE, '0')
   WHERE s.Store_CODE = Store_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Store_Delete(IN Store_CODE varchar(10), IN Name varchar(100), IN Type varchar(10), IN CEOName varchar(100), IN TaxID varchar(50), IN Phone varchar(50), IN Address varchar(200), IN Address1 varchar(200), IN Address2 varchar(200), IN Customer_CODE varchar(20), IN MRA_BRN varchar(50), IN CashDrawPWD varchar(50), IN HIDE char(1))
BEGIN
  DELETE s FROM PB_Store s WHERE s.Store_CODE = Store_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_WareHouse_Insert(IN WareHouse_CODE varchar(10), IN Store_CODE varchar(10), IN Name varchar(100), IN HIDE char(1))
BEGIN
  INSERT INTO PB_WareHouse (WareHouse_CODE, Store_CODE, Name, HIDE)
  VALUES (WareHouse_CODE, Store_CODE, Name, COALESCE(HIDE, '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_WareHouse_Update(IN WareHouse_CODE varchar(10), IN Store_CODE varchar(10), IN Name varchar(100), IN HIDE char(1))
BEGIN
  UPDATE PB_WareHouse w
     SET w.Name = Name, w.HIDE = COALESCE(HIDE, '0')
   WHERE w.Store_CODE = Store_CODE AND w.WareHouse_CODE = WareHouse_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_WareHouse_Delete(IN WareHouse_CODE varchar(10), IN Store_CODE varchar(10), IN Name varchar(100), IN HIDE char(1))
BEGIN
  DELETE w FROM PB_WareHouse w WHERE w.Store_CODE = Store_CODE AND w.WareHouse_CODE = WareHouse_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSUnit_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN Name varchar(100), IN WareHouse_CODE varchar(10), IN MRA_Enabled tinyint, IN HIDE char(1))
BEGIN
  INSERT INTO PB_POSUnit (Store_CODE, POS_CODE, Name, WareHouse_CODE, MRA_Enabled, HIDE)
  VALUES (Store_CODE, POS_CODE, Name, WareHouse_CODE, COALESCE(MRA_Enabled, 0), COALESCE(HIDE, '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSUnit_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN Name varchar(100), IN WareHouse_CODE varchar(10), IN MRA_Enabled tinyint, IN HIDE char(1))
BEGIN
  UPDATE PB_POSUnit p
     SET p.Name = Name, p.WareHouse_CODE = WareHouse_CODE, p.MRA_Enabled = COALESCE(MRA_Enabled, 0), p.HIDE = COALESCE(HIDE, '0')
   WHERE p.Store_CODE = Store_CODE AND p.POS_CODE = POS_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSUnit_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN Name varchar(100), IN WareHouse_CODE varchar(10), IN MRA_Enabled tinyint, IN HIDE char(1))
BEGIN
  DELETE p FROM PB_POSUnit p WHERE p.Store_CODE = Store_CODE AND p.POS_CODE = POS_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_StoreLogo_Insert(IN Store_CODE varchar(10), IN StoreImage longblob)
BEGIN
  INSERT INTO PB_StoreLogo (Store_CODE, StoreImage)
  VALUES (Store_CODE, StoreImage);
END //

-- A store saved with its logo (DLStore.SaveBase) updates a logo it may not have had yet.
CREATE OR REPLACE PROCEDURE sp_PB_StoreLogo_Update(IN Store_CODE varchar(10), IN StoreImage longblob)
BEGIN
  INSERT INTO PB_StoreLogo (Store_CODE, StoreImage) VALUES (Store_CODE, StoreImage)
  ON DUPLICATE KEY UPDATE StoreImage = VALUES(StoreImage);
END //

CREATE OR REPLACE PROCEDURE sp_PB_StoreLogo_Delete(IN Store_CODE varchar(10), IN StoreImage longblob)
BEGIN
  DELETE g FROM PB_StoreLogo g WHERE g.Store_CODE = Store_CODE;
END //


-- A customer policy of a store (Employee_CODE empty) or of an employee (DLEmployee saves those).
-- The contract fields the till gives a customer's policy come as parameters too, not stored.
CREATE OR REPLACE PROCEDURE sp_PB_CustomerPolicy_Insert(IN Policy_CODE varchar(10), IN Store_CODE varchar(10), IN Employee_CODE varchar(20), IN Name varchar(100), IN PolicyValue varchar(100),
  IN ContractType varchar(10), IN ContractTypeName varchar(100), IN ContractLevel varchar(10), IN ContractLevelName varchar(100),
  IN CreditLimit varchar(50))
BEGIN
  INSERT INTO PB_CustomerPolicy (Policy_CODE, Store_CODE, Employee_CODE, Name, PolicyValue)
  VALUES (Policy_CODE, Store_CODE, Employee_CODE, Name, PolicyValue);
END //

CREATE OR REPLACE PROCEDURE sp_PB_CustomerPolicy_Update(IN Policy_CODE varchar(10), IN Store_CODE varchar(10), IN Employee_CODE varchar(20), IN Name varchar(100), IN PolicyValue varchar(100),
  IN ContractType varchar(10), IN ContractTypeName varchar(100), IN ContractLevel varchar(10), IN ContractLevelName varchar(100),
  IN CreditLimit varchar(50))
BEGIN
  UPDATE PB_CustomerPolicy c
     SET c.Name = Name, c.PolicyValue = PolicyValue
   WHERE c.Policy_CODE = Policy_CODE AND c.Store_CODE <=> Store_CODE AND c.Employee_CODE <=> Employee_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_CustomerPolicy_Delete(IN Policy_CODE varchar(10), IN Store_CODE varchar(10), IN Employee_CODE varchar(20), IN Name varchar(100), IN PolicyValue varchar(100),
  IN ContractType varchar(10), IN ContractTypeName varchar(100), IN ContractLevel varchar(10), IN ContractLevelName varchar(100),
  IN CreditLimit varchar(50))
BEGIN
  DELETE c FROM PB_CustomerPolicy c
   WHERE c.Policy_CODE = Policy_CODE AND c.Store_CODE <=> Store_CODE AND c.Employee_CODE <=> Employee_CODE;
END //

DELIMITER ;
