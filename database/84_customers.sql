-- BackOffice customers: members (BLMember / DLMember), their points
-- (BLPOINT / DLPOINT) and shipping addresses (BLShippingAddress / DLShippingAddress), and the
-- totals a customer has left to spend (DLCustomerSaleTotal). The save procedures take every
-- column property of the entity (DLBase.SaveEntities); a member's AdminStore is the store that
-- keeps it, PB_Member.Store_CODE. Columns inside procedures carry their table alias.
USE retail;

ALTER TABLE PB_Member
  ADD COLUMN IF NOT EXISTS Customer_CODE varchar(20),
  ADD COLUMN IF NOT EXISTS IDNO varchar(50),
  ADD COLUMN IF NOT EXISTS AccountNo varchar(50),
  ADD COLUMN IF NOT EXISTS Mobile varchar(50),
  ADD COLUMN IF NOT EXISTS Type varchar(10),
  ADD COLUMN IF NOT EXISTS UserGroup varchar(20),
  ADD COLUMN IF NOT EXISTS LastVisitDate varchar(30);

CREATE TABLE IF NOT EXISTS PB_POINT (
  Customer_CODE varchar(20) NOT NULL,
  BillSection varchar(10) NOT NULL,
  HDATE varchar(8) NOT NULL,
  Point decimal(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (Customer_CODE, BillSection, HDATE)
);

CREATE TABLE IF NOT EXISTS PB_ShippingAddress (
  SEQ int NOT NULL AUTO_INCREMENT,
  Customer_CODE varchar(20) NOT NULL,
  Address varchar(300),
  PRIMARY KEY (SEQ)
);

CREATE TABLE IF NOT EXISTS PB_CustomerSaleTotal (
  Customer_CODE varchar(20) NOT NULL PRIMARY KEY,
  RemainPoint decimal(18,2) NOT NULL DEFAULT 0,
  RemainStoreCredit decimal(18,2) NOT NULL DEFAULT 0,
  CreditAmount decimal(18,2) NOT NULL DEFAULT 0
);

DELIMITER //

-- Members by code (% for all); ProcType 'C' the compact rows of the till's lists, else (and for
-- one member, as the member screen reads it) the full rows; hidden ones too when IsAll.
CREATE OR REPLACE PROCEDURE sp_PB_Member_Get(IN ProcType varchar(5), IN Member_CODE varchar(20), IN IsAll tinyint)
BEGIN
  IF ProcType = 'C' AND Member_CODE = '%' THEN
    SELECT m.Member_CODE, m.Name, m.Mobile, m.Phone, m.UserGroup, m.LastVisitDate
      FROM PB_Member m
     WHERE m.Member_CODE LIKE Member_CODE AND (IsAll = 1 OR m.HIDE = '0')
     ORDER BY m.Member_CODE;
  ELSE
    SELECT m.Member_CODE, COALESCE(m.Customer_CODE, m.Member_CODE) AS Customer_CODE, m.Name, m.Phone, m.Mobile,
           m.IDNO, m.AccountNo, m.Type, m.UserGroup, m.LastVisitDate, m.Store_CODE AS AdminStore
      FROM PB_Member m
     WHERE m.Member_CODE LIKE Member_CODE AND (IsAll = 1 OR m.HIDE = '0')
     ORDER BY m.Member_CODE;
  END IF;
END //

-- A member as the till of a store sees it (Store_CODE % for every store).
CREATE OR REPLACE PROCEDURE sp_PB_Member_GetNew(IN Store_CODE varchar(10), IN Member_CODE varchar(20))
BEGIN
  SELECT m.Member_CODE, COALESCE(m.Customer_CODE, m.Member_CODE) AS Customer_CODE, m.Name, m.Phone, m.Mobile,
         m.IDNO, m.AccountNo, m.Type, m.UserGroup, m.LastVisitDate, m.Store_CODE AS AdminStore
    FROM PB_Member m
   WHERE m.Member_CODE = Member_CODE AND m.HIDE = '0' AND (m.Store_CODE LIKE Store_CODE OR m.Store_CODE IS NULL);
END //

-- Members whose field named by SearchWhere (% for code, name, phone or mobile) holds the text.
CREATE OR REPLACE PROCEDURE sp_PB_Member_Search(IN SearchWhere varchar(30), IN SearchText varchar(100))
BEGIN
  DECLARE pattern varchar(110) DEFAULT CONCAT('%', COALESCE(SearchText, ''), '%');
  SELECT m.Member_CODE, COALESCE(m.Customer_CODE, m.Member_CODE) AS Customer_CODE, m.Name, m.Phone, m.Mobile,
         m.IDNO, m.AccountNo, m.Type, m.UserGroup, m.LastVisitDate, m.Store_CODE AS AdminStore
    FROM PB_Member m
   WHERE m.HIDE = '0'
     AND CASE SearchWhere
           WHEN 'Member_CODE' THEN m.Member_CODE LIKE pattern
           WHEN 'Name' THEN m.Name LIKE pattern
           WHEN 'Phone' THEN m.Phone LIKE pattern
           WHEN 'Mobile' THEN m.Mobile LIKE pattern
           WHEN 'IDNO' THEN m.IDNO LIKE pattern
           ELSE m.Member_CODE LIKE pattern OR m.Name LIKE pattern OR m.Phone LIKE pattern OR m.Mobile LIKE pattern
         END
   ORDER BY m.Member_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Member_Insert(IN Member_CODE varchar(20), IN IDNO varchar(50), IN AccountNo varchar(50),
  IN Mobile varchar(50), IN Type varchar(10), IN UserGroup varchar(20), IN LastVisitDate varchar(30), IN AdminStore varchar(10),
  IN Customer_CODE varchar(20), IN Name varchar(100), IN Phone varchar(50))
BEGIN
  INSERT INTO PB_Member (Member_CODE, Customer_CODE, Store_CODE, Name, Phone, Mobile, IDNO, AccountNo, Type, UserGroup, LastVisitDate)
  VALUES (Member_CODE, COALESCE(NULLIF(Customer_CODE, ''), Member_CODE), AdminStore, Name, Phone, Mobile, IDNO, AccountNo, Type, UserGroup, LastVisitDate);
END //

CREATE OR REPLACE PROCEDURE sp_PB_Member_Update(IN Member_CODE varchar(20), IN IDNO varchar(50), IN AccountNo varchar(50),
  IN Mobile varchar(50), IN Type varchar(10), IN UserGroup varchar(20), IN LastVisitDate varchar(30), IN AdminStore varchar(10),
  IN Customer_CODE varchar(20), IN Name varchar(100), IN Phone varchar(50))
BEGIN
  UPDATE PB_Member m
     SET m.Customer_CODE = COALESCE(NULLIF(Customer_CODE, ''), m.Customer_CODE), m.Store_CODE = AdminStore, m.Name = Name,
         m.Phone = Phone, m.Mobile = Mobile, m.IDNO = IDNO, m.AccountNo = AccountNo, m.Type = Type,
         m.UserGroup = UserGroup, m.LastVisitDate = LastVisitDate
   WHERE m.Member_CODE = Member_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Member_Delete(IN Member_CODE varchar(20), IN IDNO varchar(50), IN AccountNo varchar(50),
  IN Mobile varchar(50), IN Type varchar(10), IN UserGroup varchar(20), IN LastVisitDate varchar(30), IN AdminStore varchar(10),
  IN Customer_CODE varchar(20), IN Name varchar(100), IN Phone varchar(50))
BEGIN
  DELETE FROM PB_Member WHERE PB_Member.Member_CODE = Member_CODE;
END //

-- A row for each member holding the ID number.
CREATE OR REPLACE PROCEDURE sp_PB_Member_CheckDuplicateIDNO(IN IDNO varchar(50))
BEGIN
  SELECT m.Member_CODE FROM PB_Member m WHERE m.IDNO = IDNO;
END //

-- A row for each member other than Member_CODE holding the phone number.
CREATE OR REPLACE PROCEDURE sp_PB_Member_CheckDuplicatePhone(IN Phone varchar(50), IN Member_CODE varchar(20))
BEGIN
  SELECT m.Member_CODE FROM PB_Member m WHERE m.Phone = Phone AND m.Member_CODE <> COALESCE(Member_CODE, '');
END //

-- A customer's points of a bill section (% for any) between two dates.
CREATE OR REPLACE PROCEDURE sp_PB_POINT_Get(IN Customer_CODE varchar(20), IN BillSection varchar(10), IN StartDate varchar(8), IN EndDate varchar(8))
BEGIN
  SELECT p.Customer_CODE, p.BillSection, p.HDATE, p.Point
    FROM PB_POINT p
   WHERE p.Customer_CODE LIKE Customer_CODE AND p.BillSection LIKE BillSection AND p.HDATE BETWEEN StartDate AND EndDate
   ORDER BY p.HDATE, p.BillSection;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POINT_Insert(IN Customer_CODE varchar(20), IN BillSection varchar(10), IN HDATE varchar(8), IN Point varchar(30))
BEGIN
  INSERT INTO PB_POINT (Customer_CODE, BillSection, HDATE, Point) VALUES (Customer_CODE, BillSection, HDATE, COALESCE(NULLIF(Point, ''), 0));
END //

CREATE OR REPLACE PROCEDURE sp_PB_POINT_Update(IN Customer_CODE varchar(20), IN BillSection varchar(10), IN HDATE varchar(8), IN Point varchar(30))
BEGIN
  UPDATE PB_POINT p SET p.Point = COALESCE(NULLIF(Point, ''), 0)
   WHERE p.Customer_CODE = Customer_CODE AND p.BillSection = BillSection AND p.HDATE = HDATE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POINT_Delete(IN Customer_CODE varchar(20), IN BillSection varchar(10), IN HDATE varchar(8), IN Point varchar(30))
BEGIN
  DELETE p FROM PB_POINT p WHERE p.Customer_CODE = Customer_CODE AND p.BillSection = BillSection AND p.HDATE = HDATE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ShippingAddress_Get(IN Customer_CODE varchar(20))
BEGIN
  SELECT s.Customer_CODE, s.SEQ, s.Address FROM PB_ShippingAddress s WHERE s.Customer_CODE = Customer_CODE ORDER BY s.SEQ;
END //

-- SEQ is given by the table.
CREATE OR REPLACE PROCEDURE sp_PB_ShippingAddress_Insert(IN Customer_CODE varchar(20), IN SEQ varchar(10), IN Address varchar(300))
BEGIN
  INSERT INTO PB_ShippingAddress (Customer_CODE, Address) VALUES (Customer_CODE, Address);
END //

CREATE OR REPLACE PROCEDURE sp_PB_ShippingAddress_Update(IN Customer_CODE varchar(20), IN SEQ varchar(10), IN Address varchar(300))
BEGIN
  UPDATE PB_ShippingAddress s SET s.Address = Address WHERE s.SEQ = SEQ;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ShippingAddress_Delete(IN Customer_CODE varchar(20), IN SEQ varchar(10), IN Address varchar(300))
BEGIN
  DELETE s FROM PB_ShippingAddress s WHERE s.SEQ = SEQ;
END //

CREATE OR REPLACE PROCEDURE sp_PB_CustomerSaleTotal_Get(IN Customer_CODE varchar(20))
BEGIN
  SELECT t.Customer_CODE, t.RemainPoint, t.RemainStoreCredit, t.CreditAmount
    FROM PB_CustomerSaleTotal t WHERE t.Customer_CODE = Customer_CODE;
END //

DELIMITER ;
