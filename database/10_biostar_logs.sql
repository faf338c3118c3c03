-- Tables and procedures of the BioStar logs DorriZo's sync jobs work through: members and their
-- fingerprints, the access grant/revoke log, the user sync queue, the subscription lines and
-- pauses they come from, and the switch that keeps a sync's own saves from marking the tables
-- changed (base code A0217: Field4 access log, Field5 user queue). Columns inside procedures
-- carry their table alias (a bare name is the parameter).
USE retail;

CREATE TABLE IF NOT EXISTS PB_Member (
  Member_CODE varchar(20) NOT NULL PRIMARY KEY,
  Store_CODE varchar(10),
  Name varchar(100),
  Phone varchar(50),
  HIDE char(1) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS PB_FingerPrint (
  Member_CODE varchar(20) NOT NULL,
  Template_Type varchar(10) NOT NULL,
  Quality0 varchar(10),
  template0 text, template1 text,
  template_image0 longtext, template_image1 longtext, raw_image0 longtext, raw_image1 longtext,
  PRIMARY KEY (Member_CODE, Template_Type)
);

-- Items: the access groups a subscription item (ItemType I0109) gives.
CREATE TABLE IF NOT EXISTS PB_Item (
  Item_CODE varchar(30) NOT NULL PRIMARY KEY
);
ALTER TABLE PB_Item
  ADD COLUMN IF NOT EXISTS ItemName varchar(200),
  ADD COLUMN IF NOT EXISTS ItemType varchar(10),
  ADD COLUMN IF NOT EXISTS IsService tinyint NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS Barcode varchar(50),
  ADD COLUMN IF NOT EXISTS BioStarAGs_SeparatedComa varchar(500);

CREATE TABLE IF NOT EXISTS PB_POSD_SUB (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL, SNO int NOT NULL,
  StartDate varchar(30), EndDate varchar(30),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO)
);

CREATE TABLE IF NOT EXISTS PB_POSD_SUB_Pause (
  Store_CODE varchar(10) NOT NULL, POS_CODE varchar(10) NOT NULL, HDATE varchar(8) NOT NULL,
  BillType varchar(10) NOT NULL, HNO varchar(10) NOT NULL, SNO int NOT NULL,
  Pause_Code varchar(20) NOT NULL, Pause_StartDate varchar(30), Pause_EndDate varchar(30),
  PRIMARY KEY (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, Pause_Code)
);

CREATE TABLE IF NOT EXISTS PB_BioStarAccess (
  ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ParentLogID int NOT NULL DEFAULT 0,
  Store_CODE varchar(10), POS_CODE varchar(10), HDATE varchar(8), BillType varchar(10), HNO varchar(10), SNO int,
  Item_Code varchar(30), Customer_Code varchar(20), BillNumber varchar(40), Pause_Code varchar(20),
  GenerationType varchar(1), OperationType varchar(1), TransactionType varchar(1),
  AccessGroupsIDs_SeparatedComa_ToBeEffacted varchar(500), Effacted_AccessGroupsIDs_SeparatedComa varchar(500),
  OperationScheduledDate varchar(30),
  OperationFinished tinyint NOT NULL DEFAULT 0, OperationSuccess tinyint NOT NULL DEFAULT 0, OperationCancelled tinyint NOT NULL DEFAULT 0,
  FaileCounter int NOT NULL DEFAULT 0, LastFaileDate varchar(30), LastErrorMessage text, OtherNotes text,
  CreationDate datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS PB_BioStarUserSync (
  ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Customer_Code varchar(20), GenerationType varchar(1),
  OperationFinished tinyint NOT NULL DEFAULT 0, OperationSuccess tinyint NOT NULL DEFAULT 0, OperationCancelled tinyint NOT NULL DEFAULT 0,
  FaileCounter int NOT NULL DEFAULT 0, LastFaileDate varchar(30), LastErrorMessage text, OtherNotes text,
  CreationDate datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Whether saving to a table marks it changed for the sync (DisableSyncTriger/EnableSyncTriger).
CREATE TABLE IF NOT EXISTS PB_SyncTrigger (
  TableName varchar(64) NOT NULL PRIMARY KEY,
  Enabled tinyint NOT NULL DEFAULT 1
);

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_SyncTrigger_Set(IN TableName varchar(64), IN Enabled tinyint)
BEGIN
  INSERT INTO PB_SyncTrigger (TableName, Enabled) VALUES (TableName, Enabled)
  ON DUPLICATE KEY UPDATE Enabled = VALUES(Enabled);
END //

-- Marks a table changed in base code A0217 (Field4 access log, Field5 user queue) unless its
-- sync trigger is off; to the microsecond, as the daemon's last-run time it is compared with.
CREATE OR REPLACE PROCEDURE sp_PB_SyncTrigger_Mark(IN TableName varchar(64))
BEGIN
  IF COALESCE((SELECT t.Enabled FROM PB_SyncTrigger t WHERE t.TableName = TableName), 1) = 1 THEN
    IF TableName = 'PB_BioStarAccess' THEN
      UPDATE PB_BASD d SET d.Field4 = DATE_FORMAT(NOW(6), '%Y-%m-%d %H:%i:%s.%f') WHERE d.BAS_CODE = 'A0217';
    ELSE
      UPDATE PB_BASD d SET d.Field5 = DATE_FORMAT(NOW(6), '%Y-%m-%d %H:%i:%s.%f') WHERE d.BAS_CODE = 'A0217';
    END IF;
  END IF;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BioStarAccess_GetView(IN Customer_Code varchar(20), IN BillNumber varchar(40), IN Store_Code varchar(10),
  IN POS_Code varchar(10), IN Item_Code varchar(30), IN OperationType varchar(1), IN TransactionType varchar(1), IN GenerationType varchar(1),
  IN OperationFinished varchar(1), IN OperationSuccess varchar(1), IN OperationCancelled varchar(1),
  IN CreationDate_B1 varchar(30), IN CreationDate_B2 varchar(30), IN ScheduledDate_B1 varchar(30), IN ScheduledDate_B2 varchar(30))
BEGIN
  SELECT a.* FROM PB_BioStarAccess a
   WHERE a.Customer_Code LIKE Customer_Code AND COALESCE(a.BillNumber, '') LIKE BillNumber
     AND a.Store_CODE LIKE Store_Code AND a.POS_CODE LIKE POS_Code AND a.Item_Code LIKE Item_Code
     AND a.OperationType LIKE OperationType AND a.TransactionType LIKE TransactionType AND a.GenerationType LIKE GenerationType
     AND a.OperationFinished LIKE OperationFinished AND a.OperationSuccess LIKE OperationSuccess AND a.OperationCancelled LIKE OperationCancelled
     AND (COALESCE(CreationDate_B1, '') = '' OR a.CreationDate >= CreationDate_B1)
     AND (COALESCE(CreationDate_B2, '') = '' OR a.CreationDate <= CreationDate_B2)
     AND (COALESCE(ScheduledDate_B1, '') = '' OR a.OperationScheduledDate >= ScheduledDate_B1)
     AND (COALESCE(ScheduledDate_B2, '') = '' OR a.OperationScheduledDate <= ScheduledDate_B2)
   ORDER BY a.ID;
END //

-- A new log; a revoke takes the latest grant of the same bill line and transaction as its parent.
CREATE OR REPLACE PROCEDURE sp_PB_BioStarAccess_Insert(IN Store_CODE varchar(10), IN POS_CODE varchar(10), IN HDATE varchar(8),
  IN BillType varchar(10), IN HNO varchar(10), IN SNO int, IN Item_Code varchar(30), IN Customer_Code varchar(20),
  IN BillNumber varchar(40), IN Pause_Code varchar(20), IN GenerationType varchar(1), IN OperationType varchar(1),
  IN TransactionType varchar(1), IN AccessGroupsIDs_SeparatedComa_ToBeEffacted varchar(500), IN OperationScheduledDate varchar(30))
BEGIN
  DECLARE parentID int DEFAULT 0;
  IF OperationType = '1' THEN
    SELECT COALESCE(MAX(g.ID), 0) INTO parentID FROM PB_BioStarAccess g
     WHERE g.BillNumber = BillNumber AND g.SNO = SNO AND g.TransactionType = TransactionType AND g.OperationType = '0'
       AND COALESCE(g.Pause_Code, '') = COALESCE(Pause_Code, '');
  END IF;
  INSERT INTO PB_BioStarAccess (ParentLogID, Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, Item_Code, Customer_Code, BillNumber,
    Pause_Code, GenerationType, OperationType, TransactionType, AccessGroupsIDs_SeparatedComa_ToBeEffacted, OperationScheduledDate)
  VALUES (parentID, Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, Item_Code, Customer_Code, BillNumber,
    Pause_Code, GenerationType, OperationType, TransactionType, AccessGroupsIDs_SeparatedComa_ToBeEffacted, OperationScheduledDate);
  CALL sp_PB_SyncTrigger_Mark('PB_BioStarAccess');
END //

CREATE OR REPLACE PROCEDURE sp_PB_BioStarAccess_Update(IN ID int, IN Effacted_AccessGroupsIDs_SeparatedComa varchar(500),
  IN OperationFinished tinyint, IN OperationSuccess tinyint, IN OperationCancelled tinyint, IN FaileCounter int,
  IN LastFaileDate varchar(30), IN LastErrorMessage text, IN OtherNotes text)
BEGIN
  UPDATE PB_BioStarAccess a
     SET a.Effacted_AccessGroupsIDs_SeparatedComa = Effacted_AccessGroupsIDs_SeparatedComa,
         a.OperationFinished = OperationFinished, a.OperationSuccess = OperationSuccess, a.OperationCancelled = OperationCancelled,
         a.FaileCounter = FaileCounter, a.LastFaileDate = LastFaileDate, a.LastErrorMessage = LastErrorMessage, a.OtherNotes = OtherNotes
   WHERE a.ID = ID;
  CALL sp_PB_SyncTrigger_Mark('PB_BioStarAccess');
END //

-- The subscription lines of a bill with the access groups their items give.
CREATE OR REPLACE PROCEDURE sp_PB_BioStarAccess_GetBeforeSaveSales(IN BillNumber varchar(40))
BEGIN
  SELECT d.SNO, d.Item_CODE, i.BioStarAGs_SeparatedComa
    FROM PB_POSH h
    JOIN PB_POSD d ON d.Store_CODE = h.Store_CODE AND d.POS_CODE = h.POS_CODE AND d.HDATE = h.HDATE AND d.BillType = h.BillType AND d.HNO = h.HNO
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE h.BillNumber = BillNumber AND d.ItemType = 'I0109';
END //

-- The sale grants already logged for a bill line (the groups a pause takes away and gives back).
CREATE OR REPLACE PROCEDURE sp_PB_BioStarAccess_GetBeforeSavePause(IN BillNumber varchar(40), IN SNO int)
BEGIN
  SELECT a.* FROM PB_BioStarAccess a
   WHERE a.BillNumber = BillNumber AND a.SNO = SNO AND a.TransactionType = '0' AND a.OperationType = '0'
   ORDER BY a.ID;
END //

-- Unfinished logs whose time has come; one that failed after LastFaileBefore waits for a later try.
CREATE OR REPLACE PROCEDURE sp_PB_BioStarAccess_GetElapsed(IN LastFaileBefore varchar(30))
BEGIN
  SELECT a.* FROM PB_BioStarAccess a
   WHERE a.OperationFinished = 0 AND a.OperationScheduledDate <= DATE_FORMAT(NOW(), '%Y-%m-%d %H:%i:%s')
     AND (COALESCE(a.LastFaileDate, '') = '' OR a.LastFaileDate <= LastFaileBefore)
   ORDER BY a.OperationScheduledDate, a.ID;
END //

-- Every log of a customer, with the quantity returned since on its bill line.
CREATE OR REPLACE PROCEDURE sp_PB_BioStarAccess_GetCustomerLogs(IN Customer_Code varchar(20))
BEGIN
  SELECT a.*,
         (SELECT COALESCE(SUM(-CAST(r.Quantity AS decimal(18,3))), 0) FROM PB_POSH rh
            JOIN PB_POSD r ON r.Store_CODE = rh.Store_CODE AND r.POS_CODE = rh.POS_CODE AND r.HDATE = rh.HDATE AND r.BillType = rh.BillType AND r.HNO = rh.HNO
           WHERE rh.LINK_ID = a.BillNumber AND r.ReturnCHK = '1' AND r.Item_CODE = a.Item_Code) AS ReturnQuantity
    FROM PB_BioStarAccess a
   WHERE a.Customer_Code = Customer_Code
   ORDER BY a.ID;
END //

-- Subscriptions sold (table 0) and their pauses (table 1) that have no access log yet.
CREATE OR REPLACE PROCEDURE sp_PB_BioStarAccess_GetOldNotSynced()
BEGIN
  SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO, d.SNO, d.Item_CODE, h.Customer_CODE AS Customer_Code,
         h.BillNumber, s.StartDate, s.EndDate, i.BioStarAGs_SeparatedComa AS AccessGroupsIDs_SeparatedComa_ToBeEffacted
    FROM PB_POSH h
    JOIN PB_POSD d ON d.Store_CODE = h.Store_CODE AND d.POS_CODE = h.POS_CODE AND d.HDATE = h.HDATE AND d.BillType = h.BillType AND d.HNO = h.HNO
    JOIN PB_POSD_SUB s ON s.Store_CODE = d.Store_CODE AND s.POS_CODE = d.POS_CODE AND s.HDATE = d.HDATE AND s.BillType = d.BillType AND s.HNO = d.HNO AND s.SNO = d.SNO
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE h.BillType = '10' AND d.ItemType = 'I0109' AND COALESCE(d.ReturnCHK, '0') <> '1'
     AND NOT EXISTS (SELECT 1 FROM PB_BioStarAccess a WHERE a.BillNumber = h.BillNumber AND a.SNO = d.SNO);
  SELECT p.Store_CODE, p.POS_CODE, p.HDATE, p.BillType, p.HNO, p.SNO, d.Item_CODE, h.Customer_CODE AS Customer_Code,
         h.BillNumber, p.Pause_Code, p.Pause_StartDate, p.Pause_EndDate, i.BioStarAGs_SeparatedComa AS AccessGroupsIDs_SeparatedComa_ToBeEffacted
    FROM PB_POSD_SUB_Pause p
    JOIN PB_POSH h ON h.Store_CODE = p.Store_CODE AND h.POS_CODE = p.POS_CODE AND h.HDATE = p.HDATE AND h.BillType = p.BillType AND h.HNO = p.HNO
    JOIN PB_POSD d ON d.Store_CODE = p.Store_CODE AND d.POS_CODE = p.POS_CODE AND d.HDATE = p.HDATE AND d.BillType = p.BillType AND d.HNO = p.HNO AND d.SNO = p.SNO
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE NOT EXISTS (SELECT 1 FROM PB_BioStarAccess a WHERE a.BillNumber = h.BillNumber AND a.SNO = p.SNO AND a.Pause_Code = p.Pause_Code);
END //

CREATE OR REPLACE PROCEDURE sp_PB_BioStarUserSync_GetView(IN Customer_Code varchar(20), IN GenerationType varchar(1),
  IN OperationFinished varchar(1), IN OperationSuccess varchar(1), IN OperationCancelled varchar(1),
  IN CreationDate_B1 varchar(30), IN CreationDate_B2 varchar(30))
BEGIN
  SELECT u.* FROM PB_BioStarUserSync u
   WHERE u.Customer_Code LIKE Customer_Code AND u.GenerationType LIKE GenerationType
     AND u.OperationFinished LIKE OperationFinished AND u.OperationSuccess LIKE OperationSuccess AND u.OperationCancelled LIKE OperationCancelled
     AND (COALESCE(CreationDate_B1, '') = '' OR u.CreationDate >= CreationDate_B1)
     AND (COALESCE(CreationDate_B2, '') = '' OR u.CreationDate <= CreationDate_B2)
   ORDER BY u.ID;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BioStarUserSync_Insert(IN Customer_Code varchar(20), IN GenerationType varchar(1))
BEGIN
  INSERT INTO PB_BioStarUserSync (Customer_Code, GenerationType) VALUES (Customer_Code, GenerationType);
  CALL sp_PB_SyncTrigger_Mark('PB_BioStarUserSync');
END //

CREATE OR REPLACE PROCEDURE sp_PB_BioStarUserSync_Update(IN ID int, IN OperationFinished tinyint, IN OperationSuccess tinyint,
  IN OperationCancelled tinyint, IN FaileCounter int, IN LastFaileDate varchar(30), IN LastErrorMessage text, IN OtherNotes text)
BEGIN
  UPDATE PB_BioStarUserSync u
     SET u.OperationFinished = OperationFinished, u.OperationSuccess = OperationSuccess, u.OperationCancelled = OperationCancelled,
         u.FaileCounter = FaileCounter, u.LastFaileDate = LastFaileDate, u.LastErrorMessage = LastErrorMessage, u.OtherNotes = OtherNotes
   WHERE u.ID = ID;
  CALL sp_PB_SyncTrigger_Mark('PB_BioStarUserSync');
END //

CREATE OR REPLACE PROCEDURE sp_PB_BioStarUserSync_GetElapsed()
BEGIN
  SELECT u.* FROM PB_BioStarUserSync u WHERE u.OperationFinished = 0 ORDER BY u.ID;
END //

-- Queues the members not queued before, those with fingerprints only when asked, at most Top.
CREATE OR REPLACE PROCEDURE sp_PB_BioStarUserSync_InsertOldUsers(IN WithFingerPrintOnly tinyint, IN Top int)
BEGIN
  INSERT INTO PB_BioStarUserSync (Customer_Code, GenerationType)
  SELECT m.Member_CODE, '1' FROM PB_Member m
   WHERE m.HIDE = '0'
     AND NOT EXISTS (SELECT 1 FROM PB_BioStarUserSync u WHERE u.Customer_Code = m.Member_CODE)
     AND (WithFingerPrintOnly = 0 OR EXISTS (SELECT 1 FROM PB_FingerPrint f WHERE f.Member_CODE = m.Member_CODE))
   ORDER BY m.Member_CODE
   LIMIT Top;
  CALL sp_PB_SyncTrigger_Mark('PB_BioStarUserSync');
END //

-- A store's members (alias A), with conditions and order given as SQL text by the business layer.
CREATE OR REPLACE PROCEDURE sp_PB_Member_GetList(IN Store_Code varchar(10), IN Conditions text, IN OrderBy text)
BEGIN
  SET @sql = CONCAT('SELECT A.Member_CODE AS Customer_CODE, A.Name, A.Phone FROM PB_Member A WHERE A.HIDE = ''0'' AND (A.Store_CODE = ? OR A.Store_CODE IS NULL) ',
                    COALESCE(Conditions, ''), CASE WHEN COALESCE(OrderBy, '') = '' THEN '' ELSE CONCAT(' ORDER BY ', OrderBy) END);
  SET @store = Store_Code;
  PREPARE stmt FROM @sql;
  EXECUTE stmt USING @store;
  DEALLOCATE PREPARE stmt;
END //

CREATE OR REPLACE PROCEDURE sp_PB_FingerPrint_GetWithNoImages(IN Member_Code varchar(20), IN Template_Type varchar(10))
BEGIN
  SELECT f.Member_CODE, f.Template_Type, f.Quality0, f.template0, f.template1
    FROM PB_FingerPrint f
   WHERE f.Member_CODE = Member_Code AND f.Template_Type LIKE Template_Type;
END //

DELIMITER ;
