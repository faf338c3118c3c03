-- Tax locations and their other names (BLTaxLocation through DLTaxLocation's SaveEntities). The
-- save procedures take every column of the entity as a parameter.
USE retail;

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_PB_TaxLocation_Get()
BEGIN
  SELECT t.* FROM PB_TaxLocation t ORDER BY t.TaxLocation_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxLocationAlias_Get()
BEGIN
  SELECT a.* FROM PB_TaxLocationAlias a ORDER BY a.TaxLocation_CODE, a.Arias;
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxLocation_Insert(IN TaxLocation_CODE varchar(10), IN Name varchar(100), IN Type varchar(10))
BEGIN
  INSERT INTO PB_TaxLocation (TaxLocation_CODE, Name, Type) VALUES (TaxLocation_CODE, Name, Type);
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxLocation_Update(IN TaxLocation_CODE varchar(10), IN Name varchar(100), IN Type varchar(10))
BEGIN
  UPDATE PB_TaxLocation t SET t.Name = Name, t.Type = Type WHERE t.TaxLocation_CODE = TaxLocation_CODE;
END //

-- A location goes with its other names.
CREATE OR REPLACE PROCEDURE sp_PB_TaxLocation_Delete(IN TaxLocation_CODE varchar(10), IN Name varchar(100), IN Type varchar(10))
BEGIN
  DELETE a FROM PB_TaxLocationAlias a WHERE a.TaxLocation_CODE = TaxLocation_CODE;
  DELETE t FROM PB_TaxLocation t WHERE t.TaxLocation_CODE = TaxLocation_CODE;
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxLocationAlias_Insert(IN TaxLocation_CODE varchar(10), IN Arias varchar(100))
BEGIN
  INSERT INTO PB_TaxLocationAlias (TaxLocation_CODE, Arias) VALUES (TaxLocation_CODE, Arias);
END //

-- An alias is both its columns: a changed one is kept as it is now, a new name stored once.
CREATE OR REPLACE PROCEDURE sp_PB_TaxLocationAlias_Update(IN TaxLocation_CODE varchar(10), IN Arias varchar(100))
BEGIN
  INSERT INTO PB_TaxLocationAlias (TaxLocation_CODE, Arias)
  SELECT TaxLocation_CODE, Arias FROM DUAL
   WHERE NOT EXISTS (SELECT 1 FROM PB_TaxLocationAlias a WHERE a.TaxLocation_CODE = TaxLocation_CODE AND a.Arias = Arias);
END //

CREATE OR REPLACE PROCEDURE sp_PB_TaxLocationAlias_Delete(IN TaxLocation_CODE varchar(10), IN Arias varchar(100))
BEGIN
  DELETE a FROM PB_TaxLocationAlias a WHERE a.TaxLocation_CODE = TaxLocation_CODE AND a.Arias = Arias;
END //

DELIMITER ;
