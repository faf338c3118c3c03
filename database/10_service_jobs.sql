-- Tables and procedures DorriZo's jobs read once the licence check lets them start: the shift
-- ends (cashier outs) the mailed report groups follow (those groups: 40_automail.sql), and the
-- bills with their e-invoice rows. Columns inside procedures carry their table alias (a bare name is the parameter).
USE retail;

-- Shift changes; ProcessType '1' is a cashier out.
CREATE TABLE IF NOT EXISTS PB_WorkChange (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  Employee_CODE varchar(20),
  ProcessType char(1) NOT NULL,
  StartTime datetime NULL,
  EndTime datetime NULL
);

CREATE TABLE IF NOT EXISTS PB_POSH (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL,
  BillNumber varchar(40), LINK_ID varchar(40), Customer_CODE varchar(20),
  SaleDate varchar(30), Reg_Date varchar(30), Reg_Employee varchar(20),
  Amount varchar(30), Tax varchar(30), Total varchar(30), DiscountAmount varchar(30),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO)
);

CREATE TABLE IF NOT EXISTS PB_POSD (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL, SNO varchar(10) NOT NULL,
  Item_CODE varchar(30), ItemType varchar(10), ReturnCHK varchar(1),
  Quantity varchar(30), SalesPrice varchar(30), DefaultPrice varchar(30), SalesFullPrice varchar(30),
  Amount varchar(30), Tax varchar(30), DiscountAmount varchar(30), Cost varchar(30),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO)
);

CREATE TABLE IF NOT EXISTS PB_POSAC (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL, SNO varchar(10) NOT NULL,
  PaymentType varchar(10), PayAmount varchar(30),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO)
);

CREATE TABLE IF NOT EXISTS PB_POSTAX (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL, SNO varchar(10) NOT NULL,
  MRATaxType varchar(10),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO)
);

CREATE TABLE IF NOT EXISTS PB_POSH_EINVOICE (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL,
  BillNumber varchar(40), COUNTRY_CODE varchar(10), POS_Counter varchar(20), PreviousInvoiceData text,
  Status varchar(1), ReportStatus varchar(1), StatusChangedAt varchar(30),
  IRN varchar(100), QR text, Errors text,
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO)
);

DELIMITER //

-- One bill, as DLPOSH.FillData reads it: POSH, POSD (with each line's item), POSAC, POSTAX, POSH_EINVOICE, the customer
-- the bill names, the rental lines (PB_Rental, 90_till.sql). The bill is named by its bill number when one is given, else by its keys.
CREATE OR REPLACE PROCEDURE spView_POSH_Get(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN BillNumber varchar(40))
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE tmp_posh_key AS
    SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO FROM PB_POSH h
     WHERE (COALESCE(BillNumber, '') <> '' AND h.BillNumber = BillNumber)
        OR (COALESCE(BillNumber, '') = '' AND h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE
            AND h.HDATE = HDATE AND h.BillType = BillType AND h.HNO = HNO)
     LIMIT 1;
  SELECT h.* FROM PB_POSH h JOIN tmp_posh_key k USING (Store_CODE, POS_CODE, HDATE, BillType, HNO);
  SELECT d.*, i.ItemName, i.IsService FROM PB_POSD d JOIN tmp_posh_key k USING (Store_CODE, POS_CODE, HDATE, BillType, HNO)
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE ORDER BY d.SNO;
  SELECT a.* FROM PB_POSAC a JOIN tmp_posh_key k USING (Store_CODE, POS_CODE, HDATE, BillType, HNO) ORDER BY a.SNO;
  SELECT t.* FROM PB_POSTAX t JOIN tmp_posh_key k USING (Store_CODE, POS_CODE, HDATE, BillType, HNO) ORDER BY t.SNO;
  SELECT e.* FROM PB_POSH_EINVOICE e JOIN tmp_posh_key k USING (Store_CODE, POS_CODE, HDATE, BillType, HNO);
  SELECT c.* FROM PB_POSH h JOIN tmp_posh_key k USING (Store_CODE, POS_CODE, HDATE, BillType, HNO)
    JOIN PB_Customer c ON c.Customer_CODE = h.Customer_CODE;
  SELECT r.* FROM PB_Rental r JOIN tmp_posh_key k USING (Store_CODE, POS_CODE, HDATE, BillType, HNO) ORDER BY r.SNO;
  DROP TEMPORARY TABLE tmp_posh_key;
END //

-- The first Top bills of a till the e-invoicing service of the country code has not accepted.
CREATE OR REPLACE PROCEDURE sp_PB_POSH_EINVOICE_GetNotSynced(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN COUNTRY_CODE varchar(10), IN Top int)
BEGIN
  SELECT e.* FROM PB_POSH_EINVOICE e
   WHERE e.Store_CODE = Store_CODE AND e.POS_CODE = POS_CODE AND e.COUNTRY_CODE = COUNTRY_CODE
     AND COALESCE(e.Status, '0') <> '1'
   ORDER BY e.HDATE, e.HNO
   LIMIT Top;
END //

CREATE OR REPLACE PROCEDURE sp_PB_POSH_EINVOICE_Save(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN Status varchar(1), IN ReportStatus varchar(1), IN StatusChangedAt varchar(30),
  IN IRN varchar(100), IN QR text, IN Errors text)
BEGIN
  UPDATE PB_POSH_EINVOICE e
     SET e.Status = Status, e.ReportStatus = ReportStatus, e.StatusChangedAt = StatusChangedAt,
         e.IRN = COALESCE(IRN, e.IRN), e.QR = COALESCE(QR, e.QR), e.Errors = Errors
   WHERE e.Store_CODE = Store_CODE AND e.POS_CODE = POS_CODE AND e.HDATE = HDATE AND e.BillType = BillType AND e.HNO = HNO;
END //

DELIMITER ;
