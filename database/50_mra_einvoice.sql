-- MRA e-invoicing settings of each POS (MRA_ServiceProvider, 011 VelveTro.Base): the service's address
-- (a local stand-in: stubs/MRAServer on 127.0.0.1), the POS's MRA credentials, the service's public key,
-- and the token and session key the service last gave.
USE retail;

CREATE TABLE IF NOT EXISTS PB_POS_MRA (
  Store_CODE varchar(10) NOT NULL,
  POS_CODE varchar(10) NOT NULL,
  MRA_URL varchar(200),
  MRA_ID varchar(50),
  UserName varchar(100),
  Password varchar(200),
  AreaCode varchar(20),
  PublicKey text,
  Token varchar(500),
  TokenExpiryDate datetime NULL,
  MRAKey varchar(200),
  PRIMARY KEY (Store_CODE, POS_CODE)
);

-- Store 1000, POS 01 (MRA_Enabled stays 0 in PB_POSUnit): the stand-in as started by
-- `mono bin/MRAServer.exe 5071 EBS-1000-01 pos01 pos01 mra-public-key.xml`; its public key goes into PublicKey.
INSERT IGNORE INTO PB_POS_MRA (Store_CODE, POS_CODE, MRA_URL, MRA_ID, UserName, Password, AreaCode) VALUES
  ('1000', '01', 'http://127.0.0.1:5071/', 'EBS-1000-01', 'pos01', 'pos01', '100');

-- Currencies (base code group CA: Field3 the rate, Field6 the ISO code). BLPOSH_EINVOICE reads the default
-- currency (A0102 names its code) and the rupee's rate, by which amounts are turned into MUR.
INSERT IGNORE INTO PB_BASH (BASH_CODE, Name) VALUES ('CA', 'Currency');
INSERT IGNORE INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Field3, Field6) VALUES
  ('CA', 'USD', 'US Dollar', '1', 'USD'),
  ('CA', 'MUR', 'Mauritian Rupee', '0.022', 'MUR');
