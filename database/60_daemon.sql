-- The POS/BackOffice sync (017 Retail.Daemon), its upload job: the till's own database retail_pos
-- beside the BackOffice's retail, the till's sync dates in both (PB_StorePOSSetting), and the
-- procedures DemonProcess.ApplyUpload calls: sp_PB_Demon_Upload2 on the till (the rows not yet
-- uploaded, then the manifest), sp_PB_Demon_Apply on the BackOffice (a table's rows as XML) and
-- sp_PB_StorePOSSetting_Update on both. The other jobs: 61_daemon_sync.sql. Re-runnable.
CREATE DATABASE IF NOT EXISTS retail_pos CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

USE retail;

CREATE TABLE IF NOT EXISTS PB_StorePOSSetting (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  Reg_Employee varchar(20),
  ProgramVersion varchar(50),
  SchemaVersion varchar(50),
  IsPosConnection char(1),
  SyncMaster datetime(3) NULL,
  SyncUpload datetime(3) NULL,
  SyncPOSData datetime(3) NULL,
  PRIMARY KEY (Store_CODE, POS_CODE)
);

DELIMITER //

-- The sync dates of a till; a date left NULL keeps its value.
CREATE OR REPLACE PROCEDURE sp_PB_StorePOSSetting_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10),
  IN Reg_Employee varchar(20), IN ProgramVersion varchar(50), IN SchemaVersion varchar(50), IN IsPosConnection char(1),
  IN SyncMaster varchar(30), IN SyncUpload varchar(30), IN SyncPOSData varchar(30))
BEGIN
  INSERT INTO PB_StorePOSSetting (Store_CODE, POS_CODE, Reg_Employee, ProgramVersion, SchemaVersion, IsPosConnection, SyncMaster, SyncUpload, SyncPOSData)
  VALUES (Store_CODE, POS_CODE, Reg_Employee, ProgramVersion, SchemaVersion, IsPosConnection, SyncMaster, SyncUpload, SyncPOSData)
  ON DUPLICATE KEY UPDATE Reg_Employee = VALUES(Reg_Employee), ProgramVersion = VALUES(ProgramVersion),
    SchemaVersion = VALUES(SchemaVersion), IsPosConnection = VALUES(IsPosConnection),
    SyncMaster = COALESCE(VALUES(SyncMaster), PB_StorePOSSetting.SyncMaster),
    SyncUpload = COALESCE(VALUES(SyncUpload), PB_StorePOSSetting.SyncUpload),
    SyncPOSData = COALESCE(VALUES(SyncPOSData), PB_StorePOSSetting.SyncPOSData);
END //

-- Applies a table's rows sent as XML (<DataSet><DataTable><Column>value</Column>...</DataTable>...),
-- as the daemon writes them, to the table of that name in database Db: each row replaces the row of
-- the same key. The columns are those of the table that the XML holds; a column a row leaves out (a
-- NULL) is NULL. ExtractValue leaves the XML escapes as they are: they are turned back here; a date
-- column takes the XML's date and time without its offset. Each database's sp_PB_Demon_Apply calls it.
CREATE OR REPLACE PROCEDURE sp_PB_Demon_ApplyTo(IN Db varchar(64), IN TableName varchar(128), IN XmlData longtext)
BEGIN
  DECLARE n int;
  DECLARE i int DEFAULT 1;
  DECLARE cols text;
  DECLARE vals text;
  SET SESSION group_concat_max_len = 1000000;
  SELECT GROUP_CONCAT(CONCAT('`', c.COLUMN_NAME, '`') ORDER BY c.ORDINAL_POSITION),
         GROUP_CONCAT(CONCAT('IF(ExtractValue(@demon_xml, ''count(/DataSet/DataTable[#]/', c.COLUMN_NAME, ')'') = 0, NULL, ',
           IF(c.DATA_TYPE IN ('datetime', 'timestamp', 'date'), 'REPLACE(REGEXP_SUBSTR(', ''),
           'REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ExtractValue(@demon_xml, ''/DataSet/DataTable[#]/', c.COLUMN_NAME, '''), ',
           '''&lt;'', ''<''), ''&gt;'', ''>''), ''&quot;'', ''"''), ''&apos;'', ''''''''), ''&amp;'', ''&'')',
           IF(c.DATA_TYPE IN ('datetime', 'timestamp', 'date'), ', ''^[0-9-]+(T[0-9:.]+)?''), ''T'', '' '')', ''), ')') ORDER BY c.ORDINAL_POSITION)
    INTO cols, vals
    FROM information_schema.COLUMNS c
   WHERE c.TABLE_SCHEMA = Db AND c.TABLE_NAME = TableName
     AND (LOCATE(CONCAT('<', c.COLUMN_NAME, '>'), XmlData) > 0 OR LOCATE(CONCAT('<', c.COLUMN_NAME, ' />'), XmlData) > 0);
  SET @demon_xml = XmlData;
  SET n = ExtractValue(XmlData, 'count(/DataSet/DataTable)');
  WHILE i <= n DO
    SET @demon_sql = CONCAT('REPLACE INTO `', Db, '`.`', TableName, '` (', cols, ') VALUES (', REPLACE(vals, '#', i), ')');
    PREPARE demon_stmt FROM @demon_sql;
    EXECUTE demon_stmt;
    DEALLOCATE PREPARE demon_stmt;
    SET i = i + 1;
  END WHILE;
END //

-- A table's rows sent as XML, applied here. ExcuteType and TriggerStop are taken; every type is
-- applied this way here.
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Apply(IN TableName varchar(128), IN ExcuteType varchar(10), IN TriggerStop int, IN XmlData longtext)
BEGIN
  CALL retail.sp_PB_Demon_ApplyTo(DATABASE(), TableName, XmlData);
END //

DELIMITER ;

USE retail_pos;

-- The till's copies of the tables it uploads, each with its upload flag.
CREATE TABLE IF NOT EXISTS PB_POSH LIKE retail.PB_POSH;
ALTER TABLE PB_POSH ADD COLUMN IF NOT EXISTS UPLOAD_FLAG char(1) NOT NULL DEFAULT '0';
CREATE TABLE IF NOT EXISTS PB_EmployeeLogin LIKE retail.PB_EmployeeLogin;
ALTER TABLE PB_EmployeeLogin ADD COLUMN IF NOT EXISTS UPLOAD_FLAG char(1) NOT NULL DEFAULT '0';
CREATE TABLE IF NOT EXISTS PB_WorkChange LIKE retail.PB_WorkChange;
ALTER TABLE PB_WorkChange ADD COLUMN IF NOT EXISTS UPLOAD_FLAG char(1) NOT NULL DEFAULT '0';
CREATE TABLE IF NOT EXISTS PB_StorePOSSetting LIKE retail.PB_StorePOSSetting;

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_StorePOSSetting_Update(IN Store_CODE varchar(10), IN POS_CODE varchar(10),
  IN Reg_Employee varchar(20), IN ProgramVersion varchar(50), IN SchemaVersion varchar(50), IN IsPosConnection char(1),
  IN SyncMaster varchar(30), IN SyncUpload varchar(30), IN SyncPOSData varchar(30))
BEGIN
  INSERT INTO PB_StorePOSSetting (Store_CODE, POS_CODE, Reg_Employee, ProgramVersion, SchemaVersion, IsPosConnection, SyncMaster, SyncUpload, SyncPOSData)
  VALUES (Store_CODE, POS_CODE, Reg_Employee, ProgramVersion, SchemaVersion, IsPosConnection, SyncMaster, SyncUpload, SyncPOSData)
  ON DUPLICATE KEY UPDATE Reg_Employee = VALUES(Reg_Employee), ProgramVersion = VALUES(ProgramVersion),
    SchemaVersion = VALUES(SchemaVersion), IsPosConnection = VALUES(IsPosConnection),
    SyncMaster = COALESCE(VALUES(SyncMaster), PB_StorePOSSetting.SyncMaster),
    SyncUpload = COALESCE(VALUES(SyncUpload), PB_StorePOSSetting.SyncUpload),
    SyncPOSData = COALESCE(VALUES(SyncPOSData), PB_StorePOSSetting.SyncPOSData);
END //

-- What the till has not uploaded yet: its bills of this till, its login changes and its work
-- changes (rows still flagged 0), then the manifest: each table's index, name, how it is applied,
-- its row count, and the time the upload runs up to. StartDate (where a held-back range starts) is
-- taken; every row not yet flagged is sent.
CREATE OR REPLACE PROCEDURE sp_PB_Demon_Upload2(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN StartDate varchar(30))
BEGIN
  DECLARE endDate datetime(3) DEFAULT NOW(3);
  SELECT h.* FROM PB_POSH h WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.UPLOAD_FLAG = '0';
  SELECT l.* FROM PB_EmployeeLogin l WHERE l.UPLOAD_FLAG = '0';
  SELECT w.* FROM PB_WorkChange w WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE AND w.UPLOAD_FLAG = '0';
  SELECT 0 AS TableIndex, 'PB_POSH' AS TableName, 'U' AS ExcuteType, 0 AS TriggerStop, endDate AS EndDate,
         (SELECT COUNT(*) FROM PB_POSH h WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.UPLOAD_FLAG = '0') AS `Rows`
  UNION ALL
  SELECT 1, 'PB_EmployeeLogin', 'U', 0, endDate, (SELECT COUNT(*) FROM PB_EmployeeLogin l WHERE l.UPLOAD_FLAG = '0')
  UNION ALL
  SELECT 2, 'PB_WorkChange', 'U', 0, endDate,
         (SELECT COUNT(*) FROM PB_WorkChange w WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE AND w.UPLOAD_FLAG = '0');
END //

DELIMITER ;
