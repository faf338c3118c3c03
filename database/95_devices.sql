-- The till's devices (PB_POSDevice: card terminal V00, receipt printer B00, MSR M00, ...) as the terminal drivers
-- read them (DLPOSDevice), and the payments of a bill a Korean CAT driver looks up to cancel an approval
-- (DLPOSAC.sp_POSAC_Get). Till 01 has its cash approval terminal row X00, which the till reads without a check,
-- with no model (none attached); no other device is seeded. Re-runnable.
USE retail;

CREATE TABLE IF NOT EXISTS PB_POSDevice (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, SettingType varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, POS_CODE, SettingType)
);
ALTER TABLE PB_POSDevice
  ADD COLUMN IF NOT EXISTS ModelCode varchar(20), ADD COLUMN IF NOT EXISTS ModelName varchar(100),
  ADD COLUMN IF NOT EXISTS Port varchar(50), ADD COLUMN IF NOT EXISTS PortProperty text,
  ADD COLUMN IF NOT EXISTS IPAddr varchar(100), ADD COLUMN IF NOT EXISTS TermID varchar(50),
  ADD COLUMN IF NOT EXISTS String1 varchar(200), ADD COLUMN IF NOT EXISTS String2 varchar(200),
  ADD COLUMN IF NOT EXISTS String3 varchar(200);

-- The approval a payment carries (columns of POSAC the drivers read).
ALTER TABLE PB_POSAC ADD COLUMN IF NOT EXISTS Appno varchar(50);
ALTER TABLE PB_POSAC ADD COLUMN IF NOT EXISTS AppDate varchar(30);
ALTER TABLE PB_POSAC ADD COLUMN IF NOT EXISTS CardCompanyCode varchar(20);

DELIMITER //

-- The devices of a till of a setting type ('%' all).
CREATE OR REPLACE PROCEDURE sp_PB_POSDevice_Get(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN SettingType varchar(10))
BEGIN
  SELECT d.Store_CODE, d.POS_CODE, d.SettingType, d.ModelCode, d.ModelName, d.Port, d.PortProperty,
         d.IPAddr, d.TermID, d.String1, d.String2, d.String3
    FROM PB_POSDevice d
   WHERE d.Store_CODE = Store_CODE AND d.POS_CODE = POS_CODE AND d.SettingType LIKE SettingType
   ORDER BY d.SettingType;
END //

-- The payments of the bill LINK_ID names (its bill number) on the till, of a payment type, line and card
-- company ('%' any), taken on HDATE.
CREATE OR REPLACE PROCEDURE sp_PB_POSAC_Get(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN BillType varchar(10),
  IN SEQNO varchar(10), IN CardCompany varchar(20), IN PaymentType varchar(10), IN HDATE varchar(8), IN AppDate varchar(30),
  IN LINK_ID varchar(40))
BEGIN
  SELECT a.*
    FROM PB_POSAC a
    JOIN PB_POSH h ON h.Store_CODE = a.Store_CODE AND h.POS_CODE = a.POS_CODE AND h.HDATE = a.HDATE
                  AND h.BillType = a.BillType AND h.HNO = a.HNO
   WHERE a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE = HDATE AND h.BillNumber = LINK_ID
     AND a.SNO LIKE SEQNO AND COALESCE(a.CardCompanyCode, '') LIKE CardCompany AND a.PaymentType LIKE PaymentType
   ORDER BY a.SNO;
END //

DELIMITER ;

INSERT IGNORE INTO PB_POSDevice (Store_CODE, POS_CODE, SettingType, ModelCode, ModelName, Port) VALUES
  ('1000', '01', 'X00', '', '', '');
