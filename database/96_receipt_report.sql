-- The till's closing report (005's BLReceiptReport, the till's X and Z reports) on the till's own tables: its sale
-- bills (PB_POSH bill type 10, a refund a bill of negative amounts) of the business days BHDATE..EHDATE with their
-- lines, payments (PaymentType the tender's PF code; PF100 cash) and vouchers, its cashier-outs (PB_WorkChange),
-- its cash put in and taken out (PB_CashInOut, 94_reports.sql) and the items' categories (PB_Item.CategoryCode,
-- PB_ItemCategory). Re-runnable. Columns inside the procedure carry their table alias (a bare name is the parameter).
USE retail;

DELIMITER //

-- The result sets in the order the loaders read them:
--  1 HDATE: the last business day with a bill, blank when there is none (nothing to report);
--  2 the batches: each closing of the period of kind ProcessType (PB_WorkChange.ProcessType, '1' cashier-outs when
--    blank, '2' day ends), then the open batch (no EndTime) when bills were made after the last closing;
--  3 the cash flow by account: cash taken out (DCSection D) and put in (C) by account name;
--  4 the sales totals; a returned line is one of negative quantity (or ReturnCHK '1');
--  5 the cash drawer opens: the bills tendered in cash;
--  6-8 the tenders, the same rows in each: 6 what was counted (cash: the batches' counted cash; any other tender:
--    its payments), 7 what left the drawer beside the bills (cash: taken out less put in less the batches' opening
--    cash) with each tender's number of payments, 8 the payments; 6 + 7 - 8 is over (more) or short;
--  9 the sales by item category, 10 by hour (1-24, the hour begun; midnight's is 24), with their share in percent;
-- 11 the report total: the cash the bills took.
CREATE OR REPLACE PROCEDURE sp_PB_POSReceiptReport_GetAll(IN Store_CODE varchar(10), IN POS_CODE varchar(10),
  IN BHDATE varchar(8), IN EHDATE varchar(8), IN ProcessType varchar(10))
BEGIN
  DECLARE kind varchar(10) DEFAULT COALESCE(NULLIF(ProcessType, ''), '1');
  DECLARE lastEnd datetime;
  DECLARE opening decimal(18,4);
  DECLARE counted decimal(18,4);

  CREATE OR REPLACE TEMPORARY TABLE tmp_ReportBill AS
  SELECT h.HDATE, h.BillType, h.HNO, CAST(COALESCE(NULLIF(h.SaleDate, ''), h.Reg_Date) AS datetime) AS BillTime,
         CAST(COALESCE(NULLIF(h.Total, ''), '0') AS decimal(18,4)) AS Total,
         (SELECT COALESCE(SUM(CAST(a.PayAmount AS decimal(18,4))), 0) FROM PB_POSAC a
           WHERE a.Store_CODE = h.Store_CODE AND a.POS_CODE = h.POS_CODE AND a.HDATE = h.HDATE AND a.BillType = h.BillType
             AND a.HNO = h.HNO AND a.PaymentType = 'PF100') AS Cash,
         h.TenderAmount, h.ChangeAmount, h.DiscountAmount, h.Tax, h.ShipAmount, h.Deposit, h.CreditAmount,
         h.CommissionAmount, h.VoucherAmount
    FROM PB_POSH h
   WHERE h.Store_CODE = Store_CODE AND h.POS_CODE = POS_CODE AND h.BillType = '10' AND h.HDATE BETWEEN BHDATE AND EHDATE;

  CREATE OR REPLACE TEMPORARY TABLE tmp_ReportLine AS
  SELECT d.Item_CODE, b.BillTime, CAST(COALESCE(NULLIF(d.Quantity, ''), '0') AS decimal(18,4)) AS Quantity,
         CAST(COALESCE(NULLIF(d.Amount, ''), '0') AS decimal(18,4)) AS Amount,
         CAST(COALESCE(NULLIF(d.Cost, ''), '0') AS decimal(18,4)) AS Cost, d.ReturnCHK
    FROM tmp_ReportBill b
    JOIN PB_POSD d ON d.Store_CODE = Store_CODE AND d.POS_CODE = POS_CODE AND d.HDATE = b.HDATE AND d.BillType = b.BillType AND d.HNO = b.HNO;

  CREATE OR REPLACE TEMPORARY TABLE tmp_ReportPay AS
  SELECT a.PaymentType, CAST(COALESCE(NULLIF(a.PayAmount, ''), '0') AS decimal(18,4)) AS PayAmount
    FROM tmp_ReportBill b
    JOIN PB_POSAC a ON a.Store_CODE = Store_CODE AND a.POS_CODE = POS_CODE AND a.HDATE = b.HDATE AND a.BillType = b.BillType AND a.HNO = b.HNO;

  SELECT COALESCE(MAX(b.HDATE), '') AS HDATE FROM tmp_ReportBill b;

  SELECT MAX(w.EndTime) INTO lastEnd FROM PB_WorkChange w
   WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE AND w.ProcessType = kind AND w.EndTime IS NOT NULL;
  CREATE OR REPLACE TEMPORARY TABLE tmp_ReportBatch AS
  SELECT w.StartTime, w.EndTime, w.INO AS BatchNumber, 'Closed' AS BatchStatus, w.BeginningBalance AS SaleReadyAmount,
         w.CashierOutAmount AS CasherCashTotal
    FROM PB_WorkChange w
   WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE AND w.ProcessType = kind AND w.EndTime IS NOT NULL
     AND w.HDATE BETWEEN BHDATE AND EHDATE;
  INSERT INTO tmp_ReportBatch
  SELECT COALESCE(lastEnd, MIN(b.BillTime)), NULL,
         (SELECT COUNT(*) + 1 FROM PB_WorkChange w WHERE w.Store_CODE = Store_CODE AND w.POS_CODE = POS_CODE
             AND w.ProcessType = kind AND w.HDATE = EHDATE), 'Open', 0, 0
    FROM tmp_ReportBill b WHERE lastEnd IS NULL OR b.BillTime > lastEnd HAVING COUNT(*) > 0;
  SELECT COALESCE(u.Name, POS_CODE) AS POSName, t.StartTime, t.EndTime, t.BatchNumber, t.BatchStatus, kind AS ProcessType,
         t.SaleReadyAmount, t.CasherCashTotal
    FROM tmp_ReportBatch t
    LEFT JOIN PB_POSUnit u ON u.Store_CODE = Store_CODE AND u.POS_CODE = POS_CODE
   ORDER BY t.EndTime IS NULL, t.EndTime;
  SELECT COALESCE(SUM(t.SaleReadyAmount), 0), COALESCE(SUM(t.CasherCashTotal), 0) INTO opening, counted FROM tmp_ReportBatch t;

  CREATE OR REPLACE TEMPORARY TABLE tmp_ReportFlow AS
  SELECT COALESCE((SELECT MIN(x.ACCOUNT_CODE) FROM PB_Account x WHERE x.Name = c.AccountName), '') AS ACCOUNT_CODE,
         COALESCE(c.AccountName, '') AS AccountName, IF(c.InOutType = 'I', 'C', 'D') AS DCSection,
         COUNT(*) AS TransactionCount, SUM(c.Amount) AS Amount
    FROM PB_CashInOut c
   WHERE c.Store_CODE = Store_CODE AND c.POS_CODE = POS_CODE AND c.HDATE BETWEEN BHDATE AND EHDATE
   GROUP BY c.AccountName, IF(c.InOutType = 'I', 'C', 'D');
  SELECT f.* FROM tmp_ReportFlow f ORDER BY f.DCSection DESC, f.AccountName;

  SELECT COALESCE(SUM(CAST(b.TenderAmount AS decimal(18,4))), 0) AS TenderAmount,
         (SELECT COALESCE(SUM(l.Amount), 0) FROM tmp_ReportLine l WHERE l.Quantity >= 0 AND COALESCE(l.ReturnCHK, '') <> '1') AS ItemAmount,
         (SELECT COALESCE(SUM(l.Amount), 0) FROM tmp_ReportLine l WHERE l.Quantity < 0 OR l.ReturnCHK = '1') AS ReturnItemAmount,
         COALESCE(SUM(CAST(b.ChangeAmount AS decimal(18,4))), 0) AS ChangeAmount,
         COALESCE(SUM(CAST(b.DiscountAmount AS decimal(18,4))), 0) AS DiscountAmount, COUNT(*) AS CustomerCount,
         COALESCE(SUM(CAST(b.Tax AS decimal(18,4))), 0) AS Tax, COALESCE(SUM(CAST(b.ShipAmount AS decimal(18,4))), 0) AS ShipAmount,
         COALESCE(SUM(CAST(b.Deposit AS decimal(18,4))), 0) AS DEPOSIT, COALESCE(SUM(CAST(b.CreditAmount AS decimal(18,4))), 0) AS CreditAmount,
         (SELECT COALESCE(SUM(l.Cost * l.Quantity), 0) FROM tmp_ReportLine l) AS ItemCost,
         COALESCE(SUM(CAST(b.CommissionAmount AS decimal(18,4))), 0) AS CommissionAmount,
         COALESCE(SUM(CAST(b.VoucherAmount AS decimal(18,4))), 0) AS VoucherAmount,
         (SELECT COALESCE(SUM(CAST(v.IssueAmount AS decimal(18,4))), 0) FROM tmp_ReportBill r
            JOIN PB_VoucherEntry v ON v.Store_CODE = Store_CODE AND v.POS_CODE = POS_CODE AND v.HDATE = r.HDATE
             AND v.BillType = r.BillType AND v.HNO = r.HNO
           WHERE r.Total < 0) AS ReturnVoucherAmount
    FROM tmp_ReportBill b;

  SELECT COUNT(*) AS CashDrawOpenCount FROM tmp_ReportBill b WHERE b.Cash <> 0;

  CREATE OR REPLACE TEMPORARY TABLE tmp_ReportTender AS
  SELECT t.PaymentType AS BAS_CODE, COALESCE(MIN(s.Name), t.PaymentType) AS Name,
         COALESCE((SELECT SUM(p.PayAmount) FROM tmp_ReportPay p WHERE p.PaymentType = t.PaymentType), 0) AS Paid,
         (SELECT COUNT(*) FROM tmp_ReportPay p WHERE p.PaymentType = t.PaymentType) AS Payments
    FROM (SELECT DISTINCT p.PaymentType FROM tmp_ReportPay p UNION SELECT 'PF100') t
    LEFT JOIN PB_BASD s ON s.BAS_CODE = t.PaymentType
   GROUP BY t.PaymentType;
  SELECT t.BAS_CODE, t.Name, IF(t.BAS_CODE = 'PF100', counted, t.Paid) AS SaleAmount, t.Payments AS SaleCount, '' AS Status
    FROM tmp_ReportTender t ORDER BY t.BAS_CODE;
  SELECT t.BAS_CODE, t.Name,
         IF(t.BAS_CODE = 'PF100', (SELECT COALESCE(SUM(IF(f.DCSection = 'D', f.Amount, -f.Amount)), 0) FROM tmp_ReportFlow f) - opening, 0) AS SaleAmount,
         t.Payments AS SaleCount, '' AS Status
    FROM tmp_ReportTender t ORDER BY t.BAS_CODE;
  SELECT t.BAS_CODE, t.Name, t.Paid AS SaleAmount, t.Payments AS SaleCount, '' AS Status
    FROM tmp_ReportTender t ORDER BY t.BAS_CODE;

  SELECT COALESCE(c.Name, i.CategoryCode, '') AS CategoryItemName, SUM(l.Amount) AS SaleAmount, SUM(l.Quantity) AS SaleCount,
         ROUND(100 * SUM(l.Amount) / NULLIF((SELECT SUM(x.Amount) FROM tmp_ReportLine x), 0)) AS SaleWeight
    FROM tmp_ReportLine l
    LEFT JOIN PB_Item i ON i.Item_CODE = l.Item_CODE
    LEFT JOIN PB_ItemCategory c ON c.CategoryCode = i.CategoryCode
   GROUP BY i.CategoryCode, c.Name ORDER BY CategoryItemName;

  SELECT CAST(IF(HOUR(b.BillTime) = 0, 24, HOUR(b.BillTime)) AS char) AS Hour, SUM(b.Total) AS SaleAmount, COUNT(*) AS SaleCount,
         ROUND(100 * SUM(b.Total) / NULLIF((SELECT SUM(x.Total) FROM tmp_ReportBill x), 0)) AS SaleWeight
    FROM tmp_ReportBill b
   GROUP BY IF(HOUR(b.BillTime) = 0, 24, HOUR(b.BillTime)) ORDER BY IF(HOUR(b.BillTime) = 0, 24, HOUR(b.BillTime));

  SELECT COALESCE(SUM(b.Cash), 0) AS SalesTotal FROM tmp_ReportBill b;

  DROP TEMPORARY TABLE tmp_ReportBill, tmp_ReportLine, tmp_ReportPay, tmp_ReportBatch, tmp_ReportFlow, tmp_ReportTender;
END //

DELIMITER ;
