-- BioStar server settings (Retail.DataLayer.BASBioStarServer): A0219 the server (Field1 address: the local
-- stand-in stubs/BioStarServer on 127.0.0.1, Field2 login ID, Field3 password); A0220 the sales sync (Field1
-- active, Field2 0 manual / 1 automatic, Field3 create missing users, Field4 move the expiry to the sales);
-- A0221 the customers sync (Field1 active, Field2 0 insert / 1 update / 2 both, Field3 tries, Field4 days
-- active, Field5/Field6 send name/phone, Field7/Field8 characters taken out, Field9 fingerprint owners only).
-- Both syncs ship switched off.
USE retail;

INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) VALUES
  ('A02', 'A0219', 'BioStar server', 'http://127.0.0.1:5070/', 'admin', 'admin', NULL, NULL, NULL, NULL, NULL, NULL),
  ('A02', 'A0220', 'BioStar sales sync', '0', '1', '1', '1', NULL, NULL, NULL, NULL, NULL),
  ('A02', 'A0221', 'BioStar customers sync', '0', '2', '5', '30', '1', '1', '', '', '0');
