-- Test schema of tests/DataAccess: a procedure with input and output parameters returning two
-- result sets, a table for TOP queries, and a procedure that writes to it.
CREATE DATABASE IF NOT EXISTS retail_test CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
USE retail_test;

CREATE TABLE IF NOT EXISTS PB_TestItem (
  Item_CODE  VARCHAR(20)   NOT NULL PRIMARY KEY,
  ItemName   VARCHAR(100)  NOT NULL,
  SalesPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
  RegDate    DATETIME      NULL
);

INSERT IGNORE INTO PB_TestItem (Item_CODE, ItemName, SalesPrice, RegDate) VALUES
  ('I001', 'Apple',  1.50, '2024-01-01 10:00:00'),
  ('I002', 'Banana', 0.75, '2024-01-02 10:00:00'),
  ('I003', 'Cherry', 4.20, '2024-01-03 10:00:00'),
  ('I004', 'Date',   3.10, '2024-01-04 10:00:00');

CREATE TABLE IF NOT EXISTS PB_TestLog (
  LogNo   INT          NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Batch   VARCHAR(40)  NOT NULL,
  Message VARCHAR(200) NULL
);

DELIMITER $$

-- Items priced at least @MinPrice: the count and their total come back in the OUTPUT
-- parameters; result set 1 is the items, result set 2 the count and @Note echoed with a suffix.
DROP PROCEDURE IF EXISTS sp_PB_TestItem_Select$$
CREATE PROCEDURE sp_PB_TestItem_Select(
  IN    MinPrice  DECIMAL(18,2),
  IN    Note      VARCHAR(100),
  OUT   ItemCount INT,
  OUT   Total     DECIMAL(18,2),
  INOUT Counter   INT)
BEGIN
  SELECT COUNT(*), IFNULL(SUM(SalesPrice), 0) INTO ItemCount, Total
    FROM PB_TestItem WHERE SalesPrice >= MinPrice;
  SET Counter = IFNULL(Counter, 0) + 1;
  SELECT Item_CODE, ItemName, SalesPrice FROM PB_TestItem WHERE SalesPrice >= MinPrice ORDER BY Item_CODE;
  SELECT ItemCount AS ItemCount, CONCAT(IFNULL(Note, ''), '-ok') AS Note;
END$$

DROP PROCEDURE IF EXISTS sp_PB_TestLog_Insert$$
CREATE PROCEDURE sp_PB_TestLog_Insert(IN Batch VARCHAR(40), IN Message VARCHAR(200))
BEGIN
  INSERT INTO PB_TestLog (Batch, Message) VALUES (Batch, Message);
END$$

DELIMITER ;
