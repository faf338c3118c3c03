-- The POS/BackOffice sync (017 Retail.Daemon), its other jobs beside the upload (60_daemon.sql):
-- the master data the BackOffice sends down (sp_PB_Demon_Master, or its twelve parts _Base1.._Base12),
-- the till's last uploaded day sent back (sp_PB_Demon_LastUpload), the held-back uploads
-- (sp_PB_GetPendingSync_Dates), the cashier-outs and logins sent with their own procedures, and the
-- first-setting screen's steps (sp_PB_Demon_DeletePOS, sp_PB_StorePOSSetting_Insert,
-- sp_PB_Database_RestoreAfter). Every data table of a result is applied by sp_PB_Demon_Apply; the
-- last table is the manifest. Re-runnable.
USE retail;

-- Cashier-outs are keyed by their business day and number; logins carry the iris data the till
-- reads; Reg_Date is when a row last changed, which the master sync sends from.
ALTER TABLE PB_WorkChange
  ADD COLUMN IF NOT EXISTS HDATE varchar(8) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS INO varchar(10) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS Reg_Date datetime(3) NULL DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3);
ALTER TABLE PB_EmployeeLogin
  ADD COLUMN IF NOT EXISTS IrisData longblob,
  ADD COLUMN IF NOT EXISTS Reg_Date datetime(3) NULL DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3);
ALTER TABLE PB_Employee ADD COLUMN IF NOT EXISTS Reg_Date datetime(3) NULL DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3);
ALTER TABLE PB_Item ADD COLUMN IF NOT EXISTS Reg_Date datetime(3) NULL DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3);
ALTER TABLE PB_POSUnit ADD COLUMN IF NOT EXISTS Restore_Date datetime NULL;
ALTER TABLE PB_StorePOSSetting
  ADD COLUMN IF NOT EXISTS BackofficeExcutePath varchar(260),
  ADD COLUMN IF NOT EXISTS POSExcutePath varchar(260),
  ADD COLUMN IF NOT EXISTS MacAddress varchar(50),
  ADD COLUMN IF NOT EXISTS TrainingMode char(1);

CREATE TABLE IF NOT EXISTS PB_POSDevice (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  SettingType varchar(10) NOT NULL,
  PRIMARY KEY (Store_CODE, POS_CODE, SettingType)
);
ALTER TABLE PB_POSDevice
  ADD COLUMN IF NOT EXISTS ModelCode varchar(20),
  ADD COLUMN IF NOT EXISTS Port varchar(50),
  ADD COLUMN IF NOT EXISTS Reg_Date datetime(3) NULL DEFAULT CURRENT_TIMESTAMP(3) ON UPDATE CURRENT_TIMESTAMP(3);

CREATE TABLE IF NOT EXISTS PB_ItemImage (
  Item_CODE varchar(30) NOT NULL PRIMARY KEY,
  Image longblob
);

CREATE TABLE IF NOT EXISTS PB_PointSetting (
  MemberLevel varchar(10) NOT NULL,
  PaymentType varchar(10) NOT NULL,
  PointRate varchar(30),
  PRIMARY KEY (MemberLevel, PaymentType)
);

DELIMITER //

-- The master tables the BackOffice sends a till, as [part, table]: sp_PB_Demon_Master sends every
-- part, sp_PB_Demon_Master_BaseN part N. A promotion is sent whole (PB_Promotion has no Reg_Date): the
-- till clears its rows before applying it (sp_PB_Promotion_DeleteSubInfo).
CREATE OR REPLACE FUNCTION fn_PB_Demon_MasterTables() RETURNS text DETERMINISTIC
RETURN '[[1,"PB_BASH"],[1,"PB_BASF"],[1,"PB_BASD"],[2,"PB_Store"],[2,"PB_StoreLogo"],[2,"PB_Company"],
  [3,"PB_POSUnit"],[3,"PB_WareHouse"],[3,"PB_POSDevice"],[4,"PB_Employee"],[4,"PB_EmployeeLogin"],[4,"PB_POSWorkDisplay"],
  [5,"PB_RolePolicy"],[5,"PB_RoleMenuControl"],[6,"PB_Item"],[6,"PB_ItemImage"],[7,"PB_ItemCategory"],[7,"PB_CategoryItem"],
  [8,"PB_Tax"],[8,"PB_TaxSalesH"],[8,"PB_TaxSalesD"],[8,"PB_TaxLocation"],[9,"PB_Customer"],
  [10,"PB_ReceiptPrintSetting"],[10,"PB_ReceiptFormat"],[10,"PB_LanguagePack"],[11,"PB_PointSetting"],[11,"PB_Promotion"],[12,"PB_WorkChange"]]' //

-- The master rows of parts FirstPart..LastPart for a till, a table each, then the manifest. A table
-- with a Store_CODE sends the till's store's rows; one with a Reg_Date the rows changed after
-- StartDate, unless NewData is '1' (a till filled anew gets every row). Each row comes flagged as
-- uploaded, so the till does not send it back.
CREATE OR REPLACE PROCEDURE sp_PB_Demon_MasterParts(IN Store_CODE varchar(10), IN POS_CODE varchar(10),
  IN StartDate varchar(30), IN NewData varchar(1), IN FirstPart int, IN LastPart int)
BEGIN
  DECLARE done int DEFAULT 0;
  DECLARE tbl varchar(64);
  DECLARE idx int DEFAULT 0;
  DECLARE endDate datetime(3) DEFAULT NOW(3);
  DECLARE cur CURSOR FOR
    SELECT j.TableName FROM JSON_TABLE(fn_PB_Demon_MasterTables(), '$[*]'
      COLUMNS (Seq FOR ORDINALITY, Part int PATH '$[0]', TableName varchar(64) PATH '$[1]')) j
     WHERE j.Part BETWEEN FirstPart AND LastPart ORDER BY j.Seq;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  CREATE OR REPLACE TEMPORARY TABLE demon_manifest (TableIndex int, TableName varchar(64), ExcuteType varchar(10), TriggerStop int, EndDate datetime(3));
  SET @demon_store = Store_CODE, @demon_start = StartDate;
  OPEN cur;
  tables: LOOP
    FETCH cur INTO tbl;
    IF done THEN LEAVE tables; END IF;
    SET @demon_sql = CONCAT('SELECT t.*, ''1'' AS UPLOAD_FLAG FROM `', tbl, '` t WHERE 1 = 1',
      IF(EXISTS (SELECT 1 FROM information_schema.COLUMNS c WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = tbl AND c.COLUMN_NAME = 'Store_CODE'),
         ' AND t.Store_CODE = @demon_store', ''),
      IF(COALESCE(NewData, '0') <> '1' AND EXISTS (SELECT 1 FROM information_schema.COLUMNS c WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = tbl AND c.COLUMN_NAME = 'Reg_Date'),
         ' AND t.Reg_Date > @demon_start', ''));
    PREPARE demon_stmt FROM @demon_sql;
    EXECUTE demon_stmt;
    DEALLOCATE PREPARE demon_stmt;
    INSERT INTO demon_manifest VALUES (idx, tbl, 'U', 0, endDate);
    SET idx = idx + 1;
  END LOOP;
  CLOSE cur;
  SELECT m.TableIndex, m.TableName, m.ExcuteType, m.TriggerStop, m.EndDate FROM demon_manifest m ORDER BY m.TableIndex;
  DROP TEMPORARY TABLE demon_manifest;
END //

CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 1, 12); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base1(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 1, 1); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base2(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 2, 2); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base3(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 3, 3); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base4(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 4, 4); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base5(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 5, 5); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base6(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 6, 6); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base7(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 7, 7); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base8(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 8, 8); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base9(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 9, 9); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base10(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 10, 10); END //
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base11(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30), IN NewData varchar(1))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NewData, 11, 11); END //
-- The last part is called without NewData: the cashier-outs changed since StartDate.
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Master_Base12(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30))
BEGIN CALL sp_PB_Demon_MasterParts(Store_CODE, POS_CODE, StartDate, NULL, 12, 12); END //

-- What the till last uploaded, sent back to a till filled anew: its bills of its last business day
-- and its cashier-outs of its last one, flagged as uploaded, then the manifest.
CREATE OR REPLACE PROCEDURE sp_PB_Demon_LastUpload(IN Store_CODE varchar(10), IN POS_CODE varchar(10))
BEGIN
  DECLARE endDate datetime(3) DEFAULT NOW(3);
  SELECT h.*, '1' AS UPLOAD_FLAG FROM PB_POSH h WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE
     AND h.HDATE = (SELECT MAX(x.HDATE) FROM PB_POSH x WHERE x.Store_CODE = Store_CODE AND x.POS_CODE = POS_CODE);
  SELECT w.*, '1' AS UPLOAD_FLAG FROM PB_WorkChange w WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE
     AND w.HDATE = (SELECT MAX(x.HDATE) FROM PB_WorkChange x WHERE x.Store_CODE = Store_CODE AND x.POS_CODE = POS_CODE);
  SELECT 0 AS TableIndex, 'PB_POSH' AS TableName, 'U' AS ExcuteType, 0 AS TriggerStop, endDate AS EndDate
  UNION ALL SELECT 1, 'PB_WorkChange', 'U', 0, endDate;
END //

-- A login's password and iris data, set after its row is applied (the XML carries no binary data).
CREATE OR REPLACE PROCEDURE sp_PB_Demon_EmployeeLogin(IN Employee_CODE varchar(20), IN LoginPassword varchar(100), IN IrisData longblob)
BEGIN
  UPDATE PB_EmployeeLogin l SET l.LoginPassword = LoginPassword, l.IrisData = IrisData WHERE l.Employee_CODE = Employee_CODE;
END //

-- A cashier-out's rows, cleared before the cashier-out is applied again (the table has no key:
-- a cashier-out sent again replaces its rows instead of adding to them).
CREATE OR REPLACE PROCEDURE sp_PB_WorkChangeChild_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8), IN INO varchar(10))
BEGIN
  DELETE w FROM PB_WorkChange w WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE AND w.HDATE = HDATE AND w.INO = INO;
END //

DELIMITER ;

USE retail_pos;

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_Demon_Apply(IN TableName varchar(128), IN ExcuteType varchar(10), IN TriggerStop int, IN XmlData longtext)
BEGIN
  CALL retail.sp_PB_Demon_ApplyTo(DATABASE(), TableName, XmlData);
END //

CREATE OR REPLACE PROCEDURE sp_PB_Demon_EmployeeLogin(IN Employee_CODE varchar(20), IN LoginPassword varchar(100), IN IrisData longblob)
BEGIN
  UPDATE PB_EmployeeLogin l SET l.LoginPassword = LoginPassword, l.IrisData = IrisData WHERE l.Employee_CODE = Employee_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_WorkChangeChild_Delete(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8), IN INO varchar(10))
BEGIN
  DELETE w FROM PB_WorkChange w WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE AND w.HDATE = HDATE AND w.INO = INO;
END //

-- The pictures of the master data, set after their rows are applied.
CREATE OR REPLACE PROCEDURE sp_PB_ItemImage_Update(IN Item_CODE varchar(30), IN Image longblob)
BEGIN
  UPDATE PB_ItemImage i SET i.Image = Image WHERE i.Item_CODE = Item_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_StoreLogo_Update(IN Store_CODE varchar(10), IN StoreImage longblob)
BEGIN
  UPDATE PB_StoreLogo s SET s.StoreImage = StoreImage WHERE s.Store_CODE = Store_CODE;
END //

-- A promotion's rows, cleared before the promotion is applied again.
CREATE OR REPLACE PROCEDURE sp_PB_Promotion_DeleteSubInfo(IN PromotionCode varchar(20))
BEGIN
  DELETE p FROM PB_Promotion p WHERE p.PromotionCode = PromotionCode;
END //

-- The point settings, cleared before the ones sent are applied.
CREATE OR REPLACE PROCEDURE sp_PB_PointSetting_Delete()
BEGIN
  DELETE FROM PB_PointSetting;
END //

-- Empties the till's copies of the BackOffice's data before it is filled anew: every master row, and
-- of the tables the till uploads, the rows already uploaded (what is still to send stays).
CREATE OR REPLACE PROCEDURE sp_PB_Demon_DeletePOS()
BEGIN
  DECLARE done int DEFAULT 0;
  DECLARE tbl varchar(64);
  DECLARE cur CURSOR FOR
    SELECT j.TableName FROM JSON_TABLE(retail.fn_PB_Demon_MasterTables(), '$[*]' COLUMNS (TableName varchar(64) PATH '$[1]')) j
    UNION SELECT 'PB_POSH';
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  OPEN cur;
  tables: LOOP
    FETCH cur INTO tbl;
    IF done THEN LEAVE tables; END IF;
    SET @demon_sql = CONCAT('DELETE FROM `', tbl, '`',
      IF(EXISTS (SELECT 1 FROM information_schema.COLUMNS c WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = tbl AND c.COLUMN_NAME = 'UPLOAD_FLAG'),
         ' WHERE UPLOAD_FLAG = ''1''', ''));
    EXECUTE IMMEDIATE @demon_sql;
  END LOOP;
  CLOSE cur;
END //

-- Gives back the space of the till's working tables.
CREATE OR REPLACE PROCEDURE sp_PB_Database_Shrink()
BEGIN
  OPTIMIZE TABLE PB_POSH, PB_WorkChange, PB_EmployeeLogin;
END //

-- The business days with rows held back: not uploaded yet, though a later upload has run. First the
-- days of bills, then those of cashier-outs and login changes.
CREATE OR REPLACE PROCEDURE sp_PB_GetPendingSync_Dates(IN Store_CODE varchar(10), IN POS_CODE varchar(10))
BEGIN
  DECLARE syncUpload datetime(3);
  SELECT s.SyncUpload INTO syncUpload FROM PB_StorePOSSetting s WHERE s.Store_CODE = Store_CODE AND s.POS_CODE = POS_CODE;
  SELECT DISTINCT STR_TO_DATE(h.HDATE, '%Y%m%d') AS Reg_Date FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.UPLOAD_FLAG = '0' AND STR_TO_DATE(h.HDATE, '%Y%m%d') < DATE(syncUpload);
  SELECT DISTINCT STR_TO_DATE(w.HDATE, '%Y%m%d') AS Reg_Date FROM PB_WorkChange w
   WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE AND w.UPLOAD_FLAG = '0' AND STR_TO_DATE(w.HDATE, '%Y%m%d') < DATE(syncUpload)
  UNION SELECT DATE(l.Reg_Date) FROM PB_EmployeeLogin l WHERE l.UPLOAD_FLAG = '0' AND l.Reg_Date < DATE(syncUpload);
END //

-- The till's setting as a till filled anew records it (sync dates as yyyyMMdd_HHmmss).
CREATE OR REPLACE PROCEDURE sp_PB_StorePOSSetting_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10),
  IN BackofficeExcutePath varchar(260), IN POSExcutePath varchar(260), IN MacAddress varchar(50), IN TrainingMode char(1),
  IN SyncMaster varchar(30), IN SyncUpload varchar(30), IN SyncPOSData varchar(30), IN Reg_Employee varchar(20))
BEGIN
  INSERT INTO PB_StorePOSSetting (Store_CODE, POS_CODE, BackofficeExcutePath, POSExcutePath, MacAddress, TrainingMode,
    SyncMaster, SyncUpload, SyncPOSData, Reg_Employee, IsPosConnection)
  VALUES (Store_CODE, POS_CODE, BackofficeExcutePath, POSExcutePath, MacAddress, TrainingMode,
    STR_TO_DATE(SyncMaster, '%Y%m%d_%H%i%s'), STR_TO_DATE(SyncUpload, '%Y%m%d_%H%i%s'), STR_TO_DATE(SyncPOSData, '%Y%m%d_%H%i%s'), Reg_Employee, '1')
  ON DUPLICATE KEY UPDATE BackofficeExcutePath = VALUES(BackofficeExcutePath), POSExcutePath = VALUES(POSExcutePath),
    MacAddress = VALUES(MacAddress), TrainingMode = VALUES(TrainingMode), SyncMaster = VALUES(SyncMaster),
    SyncUpload = VALUES(SyncUpload), SyncPOSData = VALUES(SyncPOSData), Reg_Employee = VALUES(Reg_Employee);
END //

-- After a restore from a backup: the time the restored till's master data runs up to.
CREATE OR REPLACE PROCEDURE sp_PB_Database_RestoreAfter(IN StoreCode varchar(10), IN POSCode varchar(10))
BEGIN
  SELECT COALESCE((SELECT s.SyncMaster FROM PB_StorePOSSetting s WHERE s.Store_CODE = StoreCode AND s.POS_CODE = POSCode), '1900-01-01') AS SyncMaster;
END //

DELIMITER ;
