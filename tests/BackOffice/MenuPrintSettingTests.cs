/*
 * Drives four BackOffice settings screens through their business classes against the database:
 * menus, till report formats, BackOffice report formats with a store's print settings for a
 * document type, and a till's receipt print settings. Each test signs in with
 * BackOfficeLogin.Start and first deletes its own rows with raw SQL. All of those rows carry a T21
 * prefix, which keeps them apart from seeded data, so a rerun starts clean. Each test then stores
 * two rows and reads them back. It changes one and deletes the other, and checks that only the
 * changed row is left.
 */
using System.Collections.Generic;
using System.Linq;
using Retail.BusinessLayer;
using Retail.Object;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's menu, report format and print setting screens through their business
    /// classes, against the local MariaDB (database/89_backoffice_misc.sql): two rows each stored,
    /// read back, changed and deleted.
    /// </summary>
    public class MenuPrintSettingTests
    {
        /// <summary>
        /// Builds a menu under parent T21M with its form row and its English title in the language
        /// pack. The id is also the language id, so the title can be found by it.
        /// </summary>
        private static MenuManager Menu(string id, string title, string uiClass, E_RowState state)
        {
            var menu = new MenuManager { MenuID = id, ParentMenuID = "T21M", TitleName = title, LanguageID = id, UIClass = uiClass };
            menu.m_MenuFormManager.FormParameter = "1";
            menu.m_LanguagePack.ID = id;
            menu.m_LanguagePack.English = title;
            // Assignment runs right to left, so the menu, its form row and its language pack row
            // all get the same state.
            menu.RowState = menu.m_MenuFormManager.RowState = menu.m_LanguagePack.RowState = state;
            return menu;
        }

        [Fact]
        public void MenusAreSavedWithTheirFormAndTitle_ListedForTheLayoutAndTheRole_RenamedAndDeleted()
        {
            BackOfficeLogin.Start();
            // The INSERT IGNORE grants role 1 the menu T21M1 only; IGNORE keeps a rerun from
            // failing on the row left by an earlier run.
            BackOfficeLogin.Sql("DELETE FROM PB_MenuManager WHERE MenuID LIKE 'T21M%'; DELETE FROM PB_MenuFormManager WHERE MenuID LIKE 'T21M%';" +
                " DELETE FROM PB_LanguagePack WHERE LanguageCode LIKE 'T21M%'; INSERT IGNORE INTO PB_RoleMenuControl (RoleID, MenuID, UseLevel) VALUES ('1', 'T21M1', '9')");
            var bl = new BLMenuManager();
            bl.Insert_Data(Menu("T21M1", "Stock list", "Retail.Main.BackOffice.frmStockList", E_RowState.Add));
            bl.Insert_Data(Menu("T21M2", "Stock tools", null, E_RowState.Add));

            List<MenuManager> menus = bl.GetData("T21M%");
            Assert.Equal(new[] { "Stock list", "Stock tools" }, menus.Select(m => m.TitleName));
            // Single fails unless exactly one test menu comes back from the layout query, and that
            // one must be T21M1.
            Assert.Equal("T21M1", new BLMenuManager().GetFormLayoutMenu().Single(m => m.MenuID.StartsWith("T21M")).MenuID);
            Assert.Equal("Stock list", bl.GetMenuManagerByMenuId("T21M1").TitleName);
            // T21M2 has no UI class and no role grant, and the lookup gives null for it.
            Assert.Null(bl.GetMenuManagerByMenuId("T21M2"));

            // The rename is queued and run as one batch, the executing list is cleared, and then
            // the delete is queued and run as a second batch with the other flag value.
            MenuManager renamed = bl.Find_List("T21M1");
            renamed.TitleName = renamed.m_LanguagePack.English = "Stock count";
            bl.Excute_Data(renamed, E_RowState.Update);
            bl.Excute_Batch(false);
            bl.ClearExcutingMenu();
            bl.Excute_Data(bl.Find_List("T21M2"), E_RowState.Delete);
            bl.Excute_Batch(true);

            MenuManager left = new BLMenuManager().GetData("T21M%").Single();
            Assert.Equal("Stock count", left.TitleName);
            // Reads the language pack table directly, so the rename is checked in the stored title
            // text and not only in the menu's TitleName.
            var texts = (List<LanguagePack>)new Retail.DataLayer.DLLanguagePack().GetData();
            Assert.Equal("Stock count", texts.Single(t => t.ID.StartsWith("T21M")).English);
        }

        [Fact]
        public void TillReportFormatsAreSavedReadRenamedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_ReportFormat WHERE ReceiptCode LIKE 'T21R%'");
            var bl = new BLReportFormat();
            // Loads bl's list before NewItem and SaveData, so the check on bl.ReportFormatList at
            // the end sees the saves made through bl.
            bl.GetData();
            foreach (var (code, name) in new[] { ("T21R1", "Gift receipt"), ("T21R2", "Kitchen slip") })
            {
                var f = (ReportFormat)bl.NewItem();
                f.ReceiptCode = code;
                f.Name = name;
                f.PrintCount = 2;
                bl.SaveData(f);
            }

            // A fresh instance reads from the database, so the two names prove both saves were
            // stored.
            var formats = ((List<ReportFormat>)new BLReportFormat().GetData()).Where(f => f.ReceiptCode.StartsWith("T21R")).ToList();
            Assert.Equal(new[] { "Gift receipt", "Kitchen slip" }, formats.Select(f => f.Name));
            formats[0].Name = "Gift slip";
            formats[0].RowState = E_RowState.Modify;
            new BLReportFormat().SaveData(formats[0]); // from a screen that has not loaded the list
            formats[1].RowState = E_RowState.Delete;
            bl.SaveData(formats[1]);

            ReportFormat left = ((List<ReportFormat>)new BLReportFormat().GetData()).Single(f => f.ReceiptCode.StartsWith("T21R"));
            Assert.Equal("Gift slip", left.Name);
            // bl's own list holds one T21R row after bl deletes the other, even though the rename
            // went through a different instance.
            Assert.Single(bl.ReportFormatList, f => f.ReceiptCode.StartsWith("T21R"));
        }

        /// <summary>The BackOffice's documents: its report formats, the store's print settings of a document type, and what it prints.</summary>
        [Fact]
        public void BackOfficeFormatsAndTheirPrintSettingsAreSaved_ChangedAndDeleted_AndGiveTheDocumentsFormats()
        {
            BackOfficeLogin.Start();
            // The print settings below belong to store 1000; the current store is set to match
            // before the document formats are asked for.
            LoginStore.Instance.Store_CODE = "1000";
            // BillType LIKE 'T21%' removes the T21PO settings that earlier runs left.
            BackOfficeLogin.Sql("DELETE FROM PB_BackOfficeReportFormat WHERE ReceiptCode LIKE 'T21B%'; DELETE FROM PB_ReportPrintSetting WHERE BillType LIKE 'T21%'");
            var formats = new BLReportFormat();
            formats.GetBackOfficeData();
            foreach (var (code, name) in new[] { ("T21B1", "Purchase order"), ("T21B2", "Purchase order, short") })
            {
                var f = (ReportFormat)formats.NewItem();
                f.ReceiptCode = code;
                f.Name = name;
                formats.SaveBackOfficeData(f);
            }
            var bl = new BLReportPrintSetting();
            bl.GetData("1000");
            bl.SaveData(new List<ReportPrintSetting>
            {
                new ReportPrintSetting { Store_CODE = "1000", BillType = "T21PO", INO = "1", ReportCode = "T21B1", ReceiptCode = "T21B1", PrintCount = "1", RowState = E_RowState.Add },
                new ReportPrintSetting { Store_CODE = "1000", BillType = "T21PO", INO = "2", ReportCode = "T21B2", ReceiptCode = "T21B2", PrintCount = "2", RowState = E_RowState.Add },
            });

            // Each format comes back with the print count of its setting, in INO order: T21B1 with
            // 1, then T21B2 with 2.
            Assert.Equal(new[] { "T21B1:1", "T21B2:2" }, BackOfficeDocuments.GetPrintingFormat("T21PO").Select(f => f.ReceiptCode + ":" + f.PrintCount));
            var settings = ((List<ReportPrintSetting>)new BLReportPrintSetting().GetData("1000")).Where(s => s.BillType == "T21PO").ToList();
            Assert.Equal(new[] { "1", "2" }, settings.Select(s => s.PrintCount));
            settings[0].PrintCount = "3";
            settings[0].RowState = E_RowState.Update;
            settings[1].RowState = E_RowState.Delete;
            bl.SaveData(settings);
            // Reloads the format list so that the T21B2 row saved above is deleted in its turn.
            var all = (List<ReportFormat>)formats.GetBackOfficeData();
            ReportFormat second = all.Single(f => f.ReceiptCode == "T21B2");
            second.RowState = E_RowState.Delete;
            formats.SaveBackOfficeData(second);

            ReportFormat printed = BackOfficeDocuments.GetPrintingFormat("T21PO").Single();
            Assert.Equal("T21B1", printed.ReceiptCode);
            // The format's count is an int while the setting's is the string "3"; the value
            // changed in the setting shows up on the printed format.
            Assert.Equal(3, printed.PrintCount);
            Assert.Equal("Purchase order", ((List<ReportFormat>)new BLReportFormat().GetBackOfficeData()).Single(f => f.ReceiptCode.StartsWith("T21B")).Name);
        }

        /// <summary>A till's receipt settings: a three-letter code is a receipt (with its lines), a longer one a report.</summary>
        [Fact]
        public void ReceiptPrintSettingsAreSavedWithTheirReceiptLines_ChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            // Seeds two format lines for the three-letter receipt code T21; INSERT IGNORE keeps
            // reruns from failing on the existing rows.
            BackOfficeLogin.Sql("DELETE FROM PB_ReceiptPrintSetting WHERE Store_CODE = '1000' AND POS_CODE = 'T21';" +
                " INSERT IGNORE INTO PB_ReceiptFormat (ReceiptCode, SNO, FormatText) VALUES ('T21', 1, '{StoreName}'), ('T21', 2, '{Total}')");
            var bl = new BLReceiptPrintSetting();
            bl.GetData("1000", "T21");
            // Bill type 10 points at the three-letter receipt T21, and bill type 20 points at the
            // four-letter code R001.
            bl.SaveData(new List<ReceiptPrintSetting>
            {
                new ReceiptPrintSetting { Store_CODE = "1000", POS_CODE = "T21", BillType = "10", INO = "1", ReceiptCode = "T21", HIDE = "0", RowState = E_RowState.Add },
                new ReceiptPrintSetting { Store_CODE = "1000", POS_CODE = "T21", BillType = "20", INO = "1", ReceiptCode = "R001", HIDE = "0", RowState = E_RowState.Add },
            });

            var settings = (List<ReceiptPrintSetting>)new BLReceiptPrintSetting().GetData("1000", "T21");
            Assert.Equal(new[] { "T21", "R001" }, settings.Select(s => s.ReceiptCode));
            // Only the three-letter code's setting gets its receipt lines, in SNO order.
            Assert.Equal(new[] { "{StoreName}", "{Total}" }, settings[0].ReceiptFormatList.Select(f => f.FormatText));
            settings[1].HIDE = "1";
            settings[1].RowState = E_RowState.Update;
            // Deleting the first setting while updating the second tests both row states in one
            // SaveData call.
            settings[0].RowState = E_RowState.Delete;
            bl.SaveData(settings);

            ReceiptPrintSetting left = ((List<ReceiptPrintSetting>)new BLReceiptPrintSetting().GetData("1000", "T21")).Single();
            Assert.Equal("1", left.HIDE);
            // GetDataByType filters bl's loaded list by bill type, and the one row left is the
            // bill type 20 setting.
            Assert.Single(bl.GetDataByType("20"));
        }
    }
}
