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
