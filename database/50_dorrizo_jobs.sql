-- DorriZo's jobs: the bills the management reports read (PB_POSH, PB_POSD, PB_POSAC of
-- 10_service_jobs.sql, with PB_Item of 10_biostar_logs.sql for item names) and the report
-- procedures ReportsRepository runs when a get_reports command reaches the service's socket
-- listener. Dates are the bills' HDATE,
-- yyyyMMdd, compared as text between @Start_Date and @End_Date (both inclusive).
-- Payment types (PB_POSAC.PaymentType) are POSAC.UnitCodePaymentType's tender codes: PF100 cash,
-- PF102 / PF103 / PF109 cards (credit, debit, keyed in), PF101 check, PF107 credit (house account),
-- PF106 point, PF104 gift card; others count as Other.
-- The BackOffice backup's schedule is base code A0216 (20_start_seed.sql).
-- Columns inside procedures are written with their table alias: MariaDB reads a bare name as
-- the parameter. Amounts are stored as text (as 10_service_jobs.sql keeps them) and summed as
-- decimals. Re-runnable: tables and columns are added only where absent.
USE retail;

-- The bills' tables are 10_service_jobs.sql's; the reports read these further columns.
ALTER TABLE PB_POSH
  ADD COLUMN IF NOT EXISTS Employee_CODE varchar(20),
  ADD COLUMN IF NOT EXISTS Surcharge varchar(30),
  ADD COLUMN IF NOT EXISTS DeliveryCharge varchar(30),
  ADD COLUMN IF NOT EXISTS TipAmount varchar(30),
  ADD COLUMN IF NOT EXISTS Guests int NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS Table_CODE varchar(10);
ALTER TABLE PB_POSAC
  ADD COLUMN IF NOT EXISTS Appno varchar(50),
  ADD COLUMN IF NOT EXISTS IDNo varchar(50);

-- Items (10_biostar_logs.sql) carry their category for the dashboard.
ALTER TABLE PB_Item
  ADD COLUMN IF NOT EXISTS CategoryCode varchar(20);

-- Each bill with its payments by kind (the kinds of the sales summary), for the reports below.
CREATE OR REPLACE VIEW vw_PB_POSH_Paid AS
SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO,
       COALESCE(SUM(CASE WHEN p.PaymentType = 'PF100' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Cash,
       COALESCE(SUM(CASE WHEN p.PaymentType IN ('PF102', 'PF103', 'PF109') THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Card,
       COALESCE(SUM(CASE WHEN p.PaymentType = 'PF101' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Cheque,
       COALESCE(SUM(CASE WHEN p.PaymentType = 'PF104' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Gift,
       COALESCE(SUM(CASE WHEN p.PaymentType = 'PF107' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS HouseAccount,
       COALESCE(SUM(CASE WHEN p.PaymentType = 'PF106' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Point,
       COALESCE(SUM(CASE WHEN p.PaymentType NOT IN ('PF100', 'PF102', 'PF103', 'PF109', 'PF101', 'PF107', 'PF106', 'PF104')
                         THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Other
  FROM PB_POSH h
  LEFT JOIN PB_POSAC p ON p.Store_CODE = h.Store_CODE AND p.POS_CODE = h.POS_CODE AND p.HDATE = h.HDATE
                      AND p.BillType = h.BillType AND p.HNO = h.HNO
 GROUP BY h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO;

DELIMITER //

-- Sales of a store day by day: 1 date and total, 2 per date and bill type (order type) the
-- guests and parts of the total, 3 per date the parts of the total and the payments by kind.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementSaleByDayReport(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT h.HDATE AS Date, SUM(CAST(h.Total AS DECIMAL(18,4))) AS TotalAmount
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.HDATE ORDER BY h.HDATE;

  SELECT h.HDATE AS Date, h.BillType AS OrderType, SUM(h.Guests) AS Guests,
         SUM(CAST(h.Amount AS DECIMAL(18,4))) AS Amount, COALESCE(SUM(CAST(h.Surcharge AS DECIMAL(18,4))), 0) AS Surcharge,
         COALESCE(SUM(CAST(h.DeliveryCharge AS DECIMAL(18,4))), 0) AS DeliveryCharge, SUM(CAST(h.Tax AS DECIMAL(18,4))) AS Tax,
         SUM(CAST(h.Amount AS DECIMAL(18,4))) AS SubTotal, SUM(CAST(h.Total AS DECIMAL(18,4))) AS TotalAmount
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.HDATE, h.BillType ORDER BY h.HDATE, h.BillType;

  SELECT h.HDATE AS Date, SUM(h.Guests) AS Guests, SUM(CAST(h.Amount AS DECIMAL(18,4))) AS SubTotal,
         COALESCE(SUM(CAST(h.DiscountAmount AS DECIMAL(18,4))), 0) AS DiscountAmount, SUM(CAST(h.Tax AS DECIMAL(18,4))) AS Tax,
         COALESCE(SUM(CAST(h.Surcharge AS DECIMAL(18,4))), 0) AS Surcharge, SUM(CAST(h.Total AS DECIMAL(18,4))) AS TotalAmount,
         SUM(v.Cash) AS Cash, SUM(v.Card) AS Card, SUM(v.Cheque) AS Cheque, SUM(v.Gift) AS Gift,
         SUM(v.HouseAccount) AS HouseAccount, SUM(v.Point) AS Point, SUM(v.Other) AS Other
    FROM PB_POSH h
    JOIN vw_PB_POSH_Paid v ON v.Store_CODE = h.Store_CODE AND v.POS_CODE = h.POS_CODE AND v.HDATE = h.HDATE
                          AND v.BillType = h.BillType AND v.HNO = h.HNO
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.HDATE ORDER BY h.HDATE;
END //

-- The bills of a store: 1 bill number (check) and total, 2 the items sold, 3 each bill with its
-- parts, payments by kind, when it was made and the bill it was split from.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementSalesDetails(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT h.HNO AS CheckNumber, CAST(h.Total AS DECIMAL(18,4)) AS TotalAmount
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;

  SELECT COALESCE(i.ItemName, d.Item_CODE) AS ItemName, CAST(d.Quantity AS DECIMAL(18,4)) AS Quantity,
         CAST(d.SalesPrice AS DECIMAL(18,4)) AS UnitPrice, COALESCE(CAST(d.DiscountAmount AS DECIMAL(18,4)), 0) AS ItemDiscount,
         CAST(d.Amount AS DECIMAL(18,4)) AS SubTotal, COALESCE(CAST(d.Tax AS DECIMAL(18,4)), 0) AS Tax
    FROM PB_POSD d
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY d.HDATE, d.POS_CODE, d.HNO, d.SNO;

  SELECT h.SaleDate AS DateTime, h.BillNumber AS TicketNumber, h.BillType AS OrderType,
         CAST(h.Amount AS DECIMAL(18,4)) AS SubTotal, COALESCE(CAST(h.DiscountAmount AS DECIMAL(18,4)), 0) AS DiscountAmount,
         h.Guests, CAST(h.Tax AS DECIMAL(18,4)) AS Tax, COALESCE(CAST(h.Surcharge AS DECIMAL(18,4)), 0) AS Surcharge,
         CAST(h.Total AS DECIMAL(18,4)) AS TotalAmount,
         v.Cash, v.Card, v.Cheque, v.Gift, v.HouseAccount, v.Point, v.Other,
         h.Reg_Date AS CreationDate, h.LINK_ID AS SpilltedFrom
    FROM PB_POSH h
    JOIN vw_PB_POSH_Paid v ON v.Store_CODE = h.Store_CODE AND v.POS_CODE = h.POS_CODE AND v.HDATE = h.HDATE
                          AND v.BillType = h.BillType AND v.HNO = h.HNO
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   ORDER BY h.HDATE, h.POS_CODE, h.HNO;
END //

-- Profit of a store's sales (amount less the lines' cost): 1 per date the profit, 2 per date
-- and item the quantity, average price, amount, cost, profit and margin (percent of the amount),
-- 3 per date the amount, cost, profit and margin.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementProfitLossReport(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT d.HDATE AS Date, SUM(CAST(d.Amount AS DECIMAL(18,4)) - CAST(d.Quantity AS DECIMAL(18,4)) * COALESCE(CAST(d.Cost AS DECIMAL(18,4)), 0)) AS ProfitLoss
    FROM PB_POSD d
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY d.HDATE ORDER BY d.HDATE;

  SELECT x.Date, x.ItemName, x.Quantity, ROUND(x.TotalAmount / NULLIF(x.Quantity, 0), 4) AS UnitPrice, x.TotalAmount, x.Cost,
         x.TotalAmount - x.Cost AS Profit, ROUND(100 * (x.TotalAmount - x.Cost) / NULLIF(x.TotalAmount, 0), 2) AS Margin
    FROM (SELECT d.HDATE AS Date, COALESCE(i.ItemName, d.Item_CODE) AS ItemName, SUM(CAST(d.Quantity AS DECIMAL(18,4))) AS Quantity,
                 SUM(CAST(d.Amount AS DECIMAL(18,4))) AS TotalAmount,
                 SUM(CAST(d.Quantity AS DECIMAL(18,4)) * COALESCE(CAST(d.Cost AS DECIMAL(18,4)), 0)) AS Cost
            FROM PB_POSD d
            LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
           WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date
           GROUP BY d.HDATE, d.Item_CODE, i.ItemName) x
   ORDER BY x.Date, x.ItemName;

  SELECT x.Date, x.TotalAmount, x.Cost, x.TotalAmount - x.Cost AS Profit,
         ROUND(100 * (x.TotalAmount - x.Cost) / NULLIF(x.TotalAmount, 0), 2) AS Margin
    FROM (SELECT d.HDATE AS Date, SUM(CAST(d.Amount AS DECIMAL(18,4))) AS TotalAmount,
                 SUM(CAST(d.Quantity AS DECIMAL(18,4)) * COALESCE(CAST(d.Cost AS DECIMAL(18,4)), 0)) AS Cost
            FROM PB_POSD d
           WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date
           GROUP BY d.HDATE) x
   ORDER BY x.Date;
END //

-- Card payments of a store: 1 per card kind the total, 2 each card payment with its bill, its
-- approval number and card number.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementSalesByCard(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT p.PaymentType AS CardType, SUM(CAST(p.PayAmount AS DECIMAL(18,4))) AS TotalAmount
    FROM PB_POSAC p
   WHERE p.Store_CODE = Store_CODE AND p.HDATE BETWEEN Start_Date AND End_Date
     AND p.PaymentType IN ('PF102', 'PF103', 'PF109')
   GROUP BY p.PaymentType ORDER BY p.PaymentType;

  SELECT p.PaymentType AS CardType, h.HNO AS CheckNumber, h.SaleDate AS Datetime, h.BillNumber AS TicketNumber,
         COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, CAST(h.Total AS DECIMAL(18,4)) AS OrderAmount,
         CAST(p.PayAmount AS DECIMAL(18,4)) AS PaidAmountViaCard, p.Appno AS refNumber, p.IDNo AS CardNo
    FROM PB_POSAC p
    JOIN PB_POSH h ON h.Store_CODE = p.Store_CODE AND h.POS_CODE = p.POS_CODE AND h.HDATE = p.HDATE
                  AND h.BillType = p.BillType AND h.HNO = p.HNO
    LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   WHERE p.Store_CODE = Store_CODE AND p.HDATE BETWEEN Start_Date AND End_Date
     AND p.PaymentType IN ('PF102', 'PF103', 'PF109')
   ORDER BY p.HDATE, p.POS_CODE, p.HNO, p.SNO;
END //

-- Sales summary of a store over the dates: 1 the sales totals, 2 the payments by kind,
-- 3 the counts (sales, guests, tables served, rotations = bills per table served).
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementSalesSummaryReport(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT COALESCE(SUM(CAST(h.Amount AS DECIMAL(18,4))), 0) AS NetSales,
         COALESCE((SELECT SUM(CAST(d.DiscountAmount AS DECIMAL(18,4))) FROM PB_POSD d
                    WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date), 0) AS ItemDiscount,
         COALESCE(SUM(CAST(h.Tax AS DECIMAL(18,4))), 0) AS Taxes,
         COALESCE(SUM(CAST(h.Surcharge AS DECIMAL(18,4))), 0) AS Surcharge,
         COALESCE(SUM(CAST(h.DeliveryCharge AS DECIMAL(18,4))), 0) AS DeliveryCharge,
         COALESCE(SUM(CAST(h.DiscountAmount AS DECIMAL(18,4))), 0) AS Discount,
         COALESCE(SUM(CAST(h.Total AS DECIMAL(18,4))), 0) AS TotalAmount
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date;

  SELECT COALESCE(SUM(CASE WHEN p.PaymentType = 'PF100' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Cash,
         COALESCE(SUM(CASE WHEN p.PaymentType IN ('PF102', 'PF103', 'PF109') THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Card,
         COALESCE(SUM(CASE WHEN p.PaymentType = 'PF101' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Cheque,
         COALESCE(SUM(CASE WHEN p.PaymentType = 'PF107' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS HouseAccount,
         COALESCE(SUM(CASE WHEN p.PaymentType = 'PF106' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Point,
         COALESCE(SUM(CASE WHEN p.PaymentType = 'PF104' THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Gift,
         COALESCE(SUM(CASE WHEN p.PaymentType NOT IN ('PF100', 'PF102', 'PF103', 'PF109', 'PF101', 'PF107', 'PF106', 'PF104')
                           OR p.PaymentType IS NULL THEN CAST(p.PayAmount AS DECIMAL(18,4)) END), 0) AS Other
    FROM PB_POSAC p
   WHERE p.Store_CODE = Store_CODE AND p.HDATE BETWEEN Start_Date AND End_Date;

  SELECT COUNT(*) AS NumberOfSales,
         COALESCE(SUM(h.Guests), 0) AS NumberOfGuests,
         COALESCE(FLOOR(SUM(h.Guests) / NULLIF(COUNT(*), 0)), 0) AS AvgNumberOfGuests,
         COUNT(DISTINCT h.Table_CODE) AS NumberOfTablesServed,
         COALESCE(FLOOR(COUNT(h.Table_CODE) / NULLIF(COUNT(DISTINCT h.Table_CODE), 0)), 0) AS NumberOfRotations
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date;
END //

-- The Count best-selling items of a store over the dates: 1 name and amount, 2 name, quantity,
-- amount and share of the items' total amount in percent.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementTopSalesItem(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8), IN Count int)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_TopSalesItem;
  CREATE TEMPORARY TABLE tmp_TopSalesItem AS
  SELECT COALESCE(i.ItemName, d.Item_CODE) AS Name, SUM(CAST(d.Quantity AS DECIMAL(18,4))) AS Quantity, SUM(CAST(d.Amount AS DECIMAL(18,4))) AS TotalAmount
    FROM PB_POSD d
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY d.Item_CODE, i.ItemName
   ORDER BY SUM(CAST(d.Amount AS DECIMAL(18,4))) DESC
   LIMIT Count;

  SELECT t.Name, t.TotalAmount FROM tmp_TopSalesItem t ORDER BY t.TotalAmount DESC;

  SELECT t.Name, t.Quantity, t.TotalAmount,
         ROUND(100 * t.TotalAmount / NULLIF((SELECT SUM(CAST(d.Amount AS DECIMAL(18,4))) FROM PB_POSD d
                                              WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date), 0), 2) AS Percentage
    FROM tmp_TopSalesItem t ORDER BY t.TotalAmount DESC;
  DROP TEMPORARY TABLE IF EXISTS tmp_TopSalesItem;
END //

-- Sales of a store over the dates by cashier (the bill's employee): 1 name and total,
-- 2 name, number of sales and the parts of the total.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementSalesByCashier(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  SELECT COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, SUM(CAST(h.Total AS DECIMAL(18,4))) AS TotalAmount
    FROM PB_POSH h
    LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.Employee_CODE, e.Name
   ORDER BY EmployeeName;

  SELECT COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, COUNT(*) AS SalesCount,
         SUM(CAST(h.Amount AS DECIMAL(18,4))) AS Subtotal, SUM(CAST(h.DiscountAmount AS DECIMAL(18,4))) AS DiscountAmount, SUM(CAST(h.TipAmount AS DECIMAL(18,4))) AS TipAmount,
         SUM(CAST(h.Surcharge AS DECIMAL(18,4))) AS Surcharge, SUM(CAST(h.Tax AS DECIMAL(18,4))) AS Tax, SUM(CAST(h.Total AS DECIMAL(18,4))) AS TotalAmount
    FROM PB_POSH h
    LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.Employee_CODE, e.Name
   ORDER BY EmployeeName;
END //

-- Discounts given in a store: 1 per bill (check) the discount on its lines and on the bill,
-- 2 each discount with its date, till, employee and kind (Item: on a line; Bill: on the bill).
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementDiscountReport(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8))
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE tmp_Discount AS
  SELECT d.Store_CODE, d.POS_CODE, d.HDATE, d.BillType, d.HNO, 'Item' AS DiscountType, CAST(d.DiscountAmount AS DECIMAL(18,4)) AS Amount
    FROM PB_POSD d
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date AND CAST(d.DiscountAmount AS DECIMAL(18,4)) <> 0
  UNION ALL
  SELECT h.Store_CODE, h.POS_CODE, h.HDATE, h.BillType, h.HNO, 'Bill', CAST(h.DiscountAmount AS DECIMAL(18,4))
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date AND CAST(h.DiscountAmount AS DECIMAL(18,4)) <> 0;

  SELECT t.HNO AS CheckNumber, SUM(t.Amount) AS Price
    FROM tmp_Discount t GROUP BY t.POS_CODE, t.HDATE, t.BillType, t.HNO ORDER BY t.HDATE, t.POS_CODE, t.HNO;

  SELECT t.HDATE AS Date, t.HNO AS CheckNumber, COALESCE(u.Name, t.POS_CODE) AS POSName,
         COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, t.DiscountType, t.Amount
    FROM tmp_Discount t
    JOIN PB_POSH h ON h.Store_CODE = t.Store_CODE AND h.POS_CODE = t.POS_CODE AND h.HDATE = t.HDATE
                  AND h.BillType = t.BillType AND h.HNO = t.HNO
    LEFT JOIN PB_POSUnit u ON u.Store_CODE = t.Store_CODE AND u.POS_CODE = t.POS_CODE
    LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
   ORDER BY t.HDATE, t.POS_CODE, t.HNO;
  DROP TEMPORARY TABLE IF EXISTS tmp_Discount;
END //

-- The management app's dashboard of a store over the dates. 1-8 one row per day with sales
-- (Date, Value), row n of each set the same day: net sales, cost of the lines, expenses (none
-- are kept here), gross profit, net profit (gross less expenses), tax, total, discount;
-- 9 sales by bill type, 10 by hour, 11 by employee (with the role); 12-15 the Count best and
-- worst categories and items (OrderInfo: 1 best, 2 worst). @Period 1 (months) is summed by the
-- caller from these days.
CREATE OR REPLACE PROCEDURE sp_PB_GetManagementDashboard(IN Store_CODE varchar(10), IN Start_Date varchar(8), IN End_Date varchar(8), IN Period int, IN Count int)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE tmp_Dashboard_Day AS
  SELECT h.HDATE AS Date, SUM(CAST(h.Amount AS DECIMAL(18,4))) AS Sales, SUM(CAST(h.Tax AS DECIMAL(18,4))) AS Tax,
         SUM(CAST(h.Total AS DECIMAL(18,4))) AS Total, COALESCE(SUM(CAST(h.DiscountAmount AS DECIMAL(18,4))), 0) AS Discount,
         COALESCE((SELECT SUM(CAST(d.Quantity AS DECIMAL(18,4)) * COALESCE(CAST(d.Cost AS DECIMAL(18,4)), 0)) FROM PB_POSD d
                    WHERE d.Store_CODE = Store_CODE AND d.HDATE = h.HDATE), 0) AS Cost
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.HDATE;

  SELECT t.Date, t.Sales AS Value FROM tmp_Dashboard_Day t ORDER BY t.Date;
  SELECT t.Date, t.Cost AS Value FROM tmp_Dashboard_Day t ORDER BY t.Date;
  SELECT t.Date, 0 AS Value FROM tmp_Dashboard_Day t ORDER BY t.Date;
  SELECT t.Date, t.Sales - t.Cost AS Value FROM tmp_Dashboard_Day t ORDER BY t.Date;
  SELECT t.Date, t.Sales - t.Cost AS Value FROM tmp_Dashboard_Day t ORDER BY t.Date;
  SELECT t.Date, t.Tax AS Value FROM tmp_Dashboard_Day t ORDER BY t.Date;
  SELECT t.Date, t.Total AS Value FROM tmp_Dashboard_Day t ORDER BY t.Date;
  SELECT t.Date, t.Discount AS Value FROM tmp_Dashboard_Day t ORDER BY t.Date;

  SELECT h.BillType AS BusinessType, COUNT(*) AS SaleCount, SUM(CAST(h.Total AS DECIMAL(18,4))) AS SaleAmt
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.BillType ORDER BY h.BillType;

  SELECT LPAD(HOUR(COALESCE(h.SaleDate, h.Reg_Date)), 2, '0') AS Hour, COUNT(*) AS SaleCountByHour, SUM(CAST(h.Total AS DECIMAL(18,4))) AS SaleAmtByHour
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY HOUR(COALESCE(h.SaleDate, h.Reg_Date)) ORDER BY HOUR(COALESCE(h.SaleDate, h.Reg_Date));

  SELECT COALESCE(e.Name, h.Employee_CODE) AS EmployeeName, COUNT(*) AS SalesCount, SUM(CAST(h.Total AS DECIMAL(18,4))) AS SalesAmount,
         r.RoleName AS GroupName
    FROM PB_POSH h
    LEFT JOIN PB_Employee e ON e.Employee_CODE = h.Employee_CODE
    LEFT JOIN PB_RolePolicy r ON r.RoleID = e.RoleID
   WHERE h.Store_CODE = Store_CODE AND h.HDATE BETWEEN Start_Date AND End_Date
   GROUP BY h.Employee_CODE, e.Name, r.RoleName ORDER BY SalesAmount DESC;

  CREATE OR REPLACE TEMPORARY TABLE tmp_Dashboard_Item AS
  SELECT d.Item_CODE, COALESCE(i.ItemName, d.Item_CODE) AS ItemName, i.CategoryCode, COALESCE(c.Name, i.CategoryCode) AS CategoryName,
         CAST(d.Quantity AS DECIMAL(18,4)) AS Qty, CAST(d.Amount AS DECIMAL(18,4)) AS Amt,
         CONCAT(d.POS_CODE, d.HDATE, d.BillType, d.HNO) AS Bill
    FROM PB_POSD d
    LEFT JOIN PB_Item i ON i.Item_CODE = d.Item_CODE
    LEFT JOIN PB_ItemCategory c ON c.CategoryCode = i.CategoryCode
   WHERE d.Store_CODE = Store_CODE AND d.HDATE BETWEEN Start_Date AND End_Date;

  SELECT 1 AS OrderByType, t.CategoryName AS Name, SUM(t.Qty) AS Qty, SUM(t.Amt) AS Amt, COUNT(DISTINCT t.Bill) AS SalesCount
    FROM tmp_Dashboard_Item t GROUP BY t.CategoryCode, t.CategoryName ORDER BY Amt DESC LIMIT Count;
  SELECT 2 AS OrderByType, t.CategoryName AS Name, SUM(t.Qty) AS Qty, SUM(t.Amt) AS Amt, COUNT(DISTINCT t.Bill) AS SalesCount
    FROM tmp_Dashboard_Item t GROUP BY t.CategoryCode, t.CategoryName ORDER BY Amt ASC LIMIT Count;
  SELECT 1 AS OrderByType, t.ItemName AS Name, SUM(t.Qty) AS Qty, SUM(t.Amt) AS Amt, COUNT(DISTINCT t.Bill) AS SalesCount
    FROM tmp_Dashboard_Item t GROUP BY t.Item_CODE, t.ItemName ORDER BY Amt DESC LIMIT Count;
  SELECT 2 AS OrderByType, t.ItemName AS Name, SUM(t.Qty) AS Qty, SUM(t.Amt) AS Amt, COUNT(DISTINCT t.Bill) AS SalesCount
    FROM tmp_Dashboard_Item t GROUP BY t.Item_CODE, t.ItemName ORDER BY Amt ASC LIMIT Count;

  DROP TEMPORARY TABLE IF EXISTS tmp_Dashboard_Day;
  DROP TEMPORARY TABLE IF EXISTS tmp_Dashboard_Item;
END //

DELIMITER ;

-- Two sales of store 1000's till 01 on 1 June 2026 by the service employee (20_start_seed.sql).
INSERT IGNORE INTO PB_Item (Item_CODE, ItemName, CategoryCode) VALUES
  ('I0001', 'Coffee', '01'),
  ('I0002', 'Sandwich', '01');

INSERT IGNORE INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, SaleDate, Reg_Date, Employee_CODE, Amount, DiscountAmount, Tax, Total, Guests, Table_CODE) VALUES
  ('1000', '01', '20260601', '10', '0001', '10000120260601100001', '2026-06-01 12:10:00', '2026-06-01 12:10:00', 'SERVICE', '13.0000', '0.0000', '1.3000', '14.3000', 2, 'T1'),
  ('1000', '01', '20260601', '10', '0002', '10000120260601100002', '2026-06-01 13:25:00', '2026-06-01 13:25:00', 'SERVICE', '4.0000', '0.0000', '0.4000', '4.4000', 1, 'T1');

INSERT IGNORE INTO PB_POSD (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, Item_CODE, Quantity, SalesPrice, Cost, DiscountAmount, Amount) VALUES
  ('1000', '01', '20260601', '10', '0001', '1', 'I0001', 2, 4.0000, 1.0000, 0.0000, 8.0000),
  ('1000', '01', '20260601', '10', '0001', '2', 'I0002', 1, 5.0000, 2.5000, 0.0000, 5.0000),
  ('1000', '01', '20260601', '10', '0002', '1', 'I0001', 1, 5.0000, 1.0000, 1.0000, 4.0000);

INSERT IGNORE INTO PB_POSAC (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, PaymentType, PayAmount) VALUES
  ('1000', '01', '20260601', '10', '0001', '1', 'PF100', 14.3000),
  ('1000', '01', '20260601', '10', '0002', '1', 'PF102', 4.4000)
  ON DUPLICATE KEY UPDATE PaymentType = VALUES(PaymentType);
