-- BackOffice maintenance (005's BL* maintenance classes through their DL classes): the zip codes
-- with their delivery fees (BLZipCode / DLZipCode). The save procedures take every column of the
-- entity as a parameter (CDataLayerBase.AddParameters); SEQ is given by the table.
USE retail;

CREATE TABLE IF NOT EXISTS PB_ZipCode (
  SEQ int NOT NULL AUTO_INCREMENT,
  ZIP varchar(20) NOT NULL,
  Delivery_Fee decimal(18,2) NOT NULL DEFAULT 0,
  Delivery_EMPCharge decimal(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (SEQ)
);

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_ZipCode_Get(IN SearchText varchar(50))
BEGIN
  SELECT z.SEQ, z.ZIP, z.Delivery_Fee, z.Delivery_EMPCharge
    FROM PB_ZipCode z
   WHERE z.ZIP LIKE CONCAT('%', COALESCE(SearchText, ''), '%')
   ORDER BY z.ZIP;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ZipCode_Insert(IN SEQ varchar(10), IN ZIP varchar(20), IN Delivery_Fee varchar(20), IN Delivery_EMPCharge varchar(20))
BEGIN
  INSERT INTO PB_ZipCode (ZIP, Delivery_Fee, Delivery_EMPCharge)
  VALUES (ZIP, COALESCE(NULLIF(Delivery_Fee, ''), 0), COALESCE(NULLIF(Delivery_EMPCharge, ''), 0));
END //

CREATE OR REPLACE PROCEDURE sp_PB_ZipCode_Update(IN SEQ varchar(10), IN ZIP varchar(20), IN Delivery_Fee varchar(20), IN Delivery_EMPCharge varchar(20))
BEGIN
  UPDATE PB_ZipCode z
     SET z.ZIP = ZIP, z.Delivery_Fee = COALESCE(NULLIF(Delivery_Fee, ''), 0), z.Delivery_EMPCharge = COALESCE(NULLIF(Delivery_EMPCharge, ''), 0)
   WHERE z.SEQ = SEQ;
END //

CREATE OR REPLACE PROCEDURE sp_PB_ZipCode_Delete(IN SEQ varchar(10), IN ZIP varchar(20), IN Delivery_Fee varchar(20), IN Delivery_EMPCharge varchar(20))
BEGIN
  DELETE FROM PB_ZipCode WHERE PB_ZipCode.SEQ = SEQ;
END //

DELIMITER ;
