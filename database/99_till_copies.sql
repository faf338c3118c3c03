-- The till's copies (retail_pos) of the master tables 61_daemon_sync.sql lists, loaded last so that they
-- get the columns every earlier file gives the BackOffice's tables. Re-runnable.
USE retail_pos;

DELIMITER //

-- The till's copies of the master tables, with every column the BackOffice's have.
BEGIN NOT ATOMIC
  DECLARE done int DEFAULT 0;
  DECLARE tbl varchar(64);
  DECLARE col text;
  DECLARE cur CURSOR FOR
    SELECT j.TableName FROM JSON_TABLE(retail.fn_PB_Demon_MasterTables(), '$[*]' COLUMNS (TableName varchar(64) PATH '$[1]')) j
    UNION SELECT 'PB_POSH' UNION SELECT 'PB_StorePOSSetting';
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  OPEN cur;
  tables: LOOP
    FETCH cur INTO tbl;
    IF done THEN LEAVE tables; END IF;
    EXECUTE IMMEDIATE CONCAT('CREATE TABLE IF NOT EXISTS retail_pos.`', tbl, '` LIKE retail.`', tbl, '`');
    SELECT GROUP_CONCAT(CONCAT('ADD COLUMN IF NOT EXISTS `', c.COLUMN_NAME, '` ', c.COLUMN_TYPE)) INTO col
      FROM information_schema.COLUMNS c WHERE c.TABLE_SCHEMA = 'retail' AND c.TABLE_NAME = tbl;
    EXECUTE IMMEDIATE CONCAT('ALTER TABLE retail_pos.`', tbl, '` ', col);
  END LOOP;
  CLOSE cur;
END //

DELIMITER ;
