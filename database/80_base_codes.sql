-- Base codes and options (BLBASE, BLOption): saving base-code groups (PB_BASH) and their field
-- captions (PB_BASF) through DLBase.SaveEntities, and the option codes BLOption.SaveData and
-- BLMember read. The save procedures take every column of the entity as a parameter.
USE retail;

-- A0111-A0113, A0183-A0191: captions the user may rename (BLOption.SaveData puts Name_basd in the
-- language pack under the code Name); A0114 Field1 "0": customers are searched in every store.
INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Name_basd, Field1) VALUES
  ('A01', 'A0111', 'A0111', 'A0111', NULL),
  ('A01', 'A0112', 'A0112', 'A0112', NULL),
  ('A01', 'A0113', 'A0113', 'A0113', NULL),
  ('A01', 'A0114', 'Customers of every store', NULL, '0'),
  ('A01', 'A0183', 'A0183', 'A0183', NULL),
  ('A01', 'A0184', 'A0184', 'A0184', NULL),
  ('A01', 'A0185', 'A0185', 'A0185', NULL),
  ('A01', 'A0186', 'A0186', 'A0186', NULL),
  ('A01', 'A0187', 'A0187', 'A0187', NULL),
  ('A01', 'A0188', 'A0188', 'A0188', NULL),
  ('A01', 'A0189', 'A0189', 'A0189', NULL),
  ('A01', 'A0190', 'A0190', 'A0190', NULL),
  ('A01', 'A0191', 'A0191', 'A0191', NULL);

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_BASH_Insert(IN BASH_CODE varchar(10), IN Name varchar(100), IN HIDE char(1))
BEGIN
  INSERT INTO PB_BASH (BASH_CODE, Name, HIDE)
  VALUES (BASH_CODE, Name, COALESCE(HIDE, '0'));
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASH_Update(IN BASH_CODE varchar(10), IN Name varchar(100), IN HIDE char(1))
BEGIN
  UPDATE PB_BASH h
     SET h.Name = Name, h.HIDE = COALESCE(HIDE, '0')
   WHERE h.BASH_CODE = BASH_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASH_Delete(IN BASH_CODE varchar(10), IN Name varchar(100), IN HIDE char(1))
BEGIN
  DELETE h FROM PB_BASH h WHERE h.BASH_CODE = BASH_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASF_Insert(IN BASH_CODE varchar(10), IN FieldName varchar(20), IN Caption varchar(100))
BEGIN
  INSERT INTO PB_BASF (BASH_CODE, FieldName, Caption)
  VALUES (BASH_CODE, FieldName, Caption);
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASF_Update(IN BASH_CODE varchar(10), IN FieldName varchar(20), IN Caption varchar(100))
BEGIN
  UPDATE PB_BASF f
     SET f.Caption = Caption
   WHERE f.BASH_CODE = BASH_CODE AND f.FieldName = FieldName;
END //

CREATE OR REPLACE PROCEDURE sp_PB_BASF_Delete(IN BASH_CODE varchar(10), IN FieldName varchar(20), IN Caption varchar(100))
BEGIN
  DELETE f FROM PB_BASF f WHERE f.BASH_CODE = BASH_CODE AND f.FieldName = FieldName;
END //

DELIMITER ;
