-- The web service's subscribers (008_RetailWebService): Global reads every row whose ExpiryDate is
-- not past, hourly, through ClientsConnectionString (Web.config: database retail). A subscriber's
-- ProductKey is compared with the product key in a caller's token; DbServer, DbName, DbUsername and
-- DbPassword say where that subscriber's store database is, and the product keeps them encrypted
-- with its registration library (RegistrationHelpers.EncryptDecrypt).
-- The seed subscriber points at the local MariaDB (database retail). Its values are written in plain
-- text: the registration library's key is the maker's and is not here, so nothing can encrypt them,
-- and its stand-in refuses to decrypt any value. Global therefore loads no subscriber, and the web
-- service refuses every token (its subscription check stays in force).
USE retail;

CREATE TABLE IF NOT EXISTS MembersWebService (
  ID          INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductKey  NVARCHAR(100) NOT NULL,
  DbServer    NVARCHAR(400) NOT NULL,
  DbName      NVARCHAR(400) NOT NULL,
  DbUsername  NVARCHAR(400) NOT NULL,
  DbPassword  NVARCHAR(400) NOT NULL,
  ExpiryDate  DATETIME      NOT NULL,
  UNIQUE KEY UX_MembersWebService_ProductKey (ProductKey)
);

INSERT IGNORE INTO MembersWebService (ProductKey, DbServer, DbName, DbUsername, DbPassword, ExpiryDate)
VALUES ('LOCAL-STORE', '127.0.0.1', 'retail', 'retail', 'retail', DATE_ADD(CURRENT_DATE, INTERVAL 1 YEAR));
