/*
 * Exercises the base-code screen (BLBASE: groups, captions and codes) and the option screen
 * (BLOption: option values and their language captions) against the database returned by SignIn.
 * SignIn sets the shared BackOffice access layer and the LoginEmployee singleton fields, and every
 * test here calls it first. Each test deletes or resets its own T12x rows before it writes through
 * the BL. Results are checked through a fresh BLBASE or a DLBASD read, or through the process-wide
 * g_BasInfo and LoginLanguage. The Sql helper here only executes a statement;
 * BLReceivingRegisterTests has the version that returns rows.
 */
using System.Collections.Generic;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Tests.MRA;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's base-code and option screens through BLBASE and BLOption, against the local
    /// MariaDB, as the BackOffice calls them once its employee of store 1000 has signed in.
    /// </summary>
    public class BLBaseCodeTests
    {
        /// <summary>The BackOffice's database and the signed-in employee (the seed's store 1000).</summary>
        internal static IAccessLayer SignIn()
        {
            // The settings made here live in process-wide singletons, so they hold for every later
            // call in the test run until another SignIn or setup overwrites them.
            IAccessLayer db = MRAServiceProviderTests.Database();
            LoginSystem.Instance.SetConfigFile("BackOffice");
            VarDataLayer.AccessBackoffice = db;
            LoginEmployee.Instance.Store_CODE = "1000";
            LoginEmployee.Instance.Employee_CODE = "SERVICE";
            LoginEmployee.Instance.RoleID = "1";
            LoginEmployee.Instance.UseLanguageField = "English";
            return db;
        }

        /// <summary>Runs the SQL with its parameters given as name, value, ... (clearing a test's rows).</summary>
        internal static void Sql(IAccessLayer db, string sql, params object[] nameValues)
        {
            // nameValues is a flat array of pairs, for example "@V", vendor. NewCommand turns the
            // pairs into the command's parameters.
            CommandParameter cm = CDataLayerBase.NewCommand(sql, nameValues);
            db.ExecSqlParam(ref cm);
        }

        [Fact]
        public void GroupsWithTheirCaptionsAndCodesAreSavedReadBackRenamedAndDeleted()
        {
            IAccessLayer db = SignIn();
            // Header, caption and code rows of both groups are cleared, so a rerun starts with
            // neither group present.
            Sql(db, "DELETE FROM PB_BASH WHERE BASH_CODE IN ('T121', 'T122')");
            Sql(db, "DELETE FROM PB_BASF WHERE BASH_CODE IN ('T121', 'T122')");
            Sql(db, "DELETE FROM PB_BASD WHERE BASH_CODE IN ('T121', 'T122')");

            var bl = new BLBASE();
            bl.GetData();
            var colours = (BASH)bl.NewItem();
            colours.BASH_CODE = "T121";
            colours.Name = "Colours";
            bl.SaveData(colours);
            var sizes = (BASH)bl.NewItem();
            sizes.BASH_CODE = "T122";
            sizes.Name = "Sizes";
            bl.SaveData(sizes);
            // Captions and codes are created against their parent group and saved with
            // SaveData(group, child). Read back, the group is expected to carry them in m_ListBasF
            // and m_ListBasD.
            var caption = (BASF)bl.NewItemBASF(colours);
            caption.FieldName = "Field1";
            caption.Caption = "RGB";
            bl.SaveData(colours, caption);
            var red = (BASD)bl.NewItemBASD(colours);
            red.BAS_CODE = "T12101";
            red.Name = "Red";
            red.Field1 = "FF0000";
            bl.SaveData(colours, red);

            List<BASH> groups = (List<BASH>)new BLBASE().GetData();
            BASH saved = groups.Single(g => g.BASH_CODE == "T121");
            Assert.Equal("Colours", saved.Name);
            Assert.Equal("RGB", saved.m_ListBasF.Single().Caption);
            Assert.Equal("FF0000", saved.m_ListBasD.Single().Field1);
            // HIDE was never set on T122, so "0" is the value the save and read-back are expected
            // to give it.
            Assert.Equal("0", groups.Single(g => g.BASH_CODE == "T122").HIDE);

            BASH renamed = groups.Single(g => g.BASH_CODE == "T122");
            renamed.Name = "Shoe sizes";
            // RowState decides what SaveData does with an object that was read back: Modified
            // updates it and Deleted removes it. The final read expects T121 gone and T122
            // renamed.
            renamed.RowState = E_RowState.Modified;
            bl.SaveData(renamed);
            saved.RowState = E_RowState.Deleted;
            bl.SaveData(saved);

            groups = (List<BASH>)new BLBASE().GetData();
            Assert.DoesNotContain(groups, g => g.BASH_CODE == "T121");
            Assert.Equal("Shoe sizes", groups.Single(g => g.BASH_CODE == "T122").Name);
        }

        [Fact]
        public void OptionsAreWrittenAndTheRenamedCaptionsReachTheLanguagePack()
        {
            IAccessLayer db = SignIn();
            Sql(db, "DELETE FROM PB_BASD WHERE BAS_CODE IN ('T12301', 'T12302')");
            // The options are inserted directly under group A01. A0111's Name_basd is set to its
            // own code so the test starts from a known caption.
            Sql(db, "INSERT INTO PB_BASD (BASH_CODE, BAS_CODE, Name, Field1) VALUES ('A01', 'T12301', 'Receipt footer', 'Thanks'), ('A01', 'T12302', 'Receipt copies', '1')");
            Sql(db, "UPDATE PB_BASD SET Name_basd = 'A0111' WHERE BAS_CODE = 'A0111'");

            var bl = new BLOption();
            bl.GetData();
            // CopyObject gives copies, so editing them leaves the cached g_BasInfo entries
            // unchanged until SaveData. The assertions then show that SaveData writes the new
            // values back into that cache.
            BASD footer = (BASD)Retail.Util.ObjectUtil.Instance.CopyObject(VarObject.g_BasInfo.GetBASD("T12301"));
            BASD copies = (BASD)Retail.Util.ObjectUtil.Instance.CopyObject(VarObject.g_BasInfo.GetBASD("T12302"));
            BASD label = (BASD)Retail.Util.ObjectUtil.Instance.CopyObject(VarObject.g_BasInfo.GetBASD("A0111"));
            footer.Field1 = "See you soon";
            copies.Field1 = "2";
            label.Name_basd = "Member no.";
            bl.SaveData(new List<BASD> { footer, copies, label });

            Assert.Equal("See you soon", VarObject.g_BasInfo.GetBASD("T12301").Field1);
            // A caption change is expected to reach two places: the table, and the language pack
            // that LoginLanguage reads by BAS_CODE.
            Assert.Equal("Member no.", LoginLanguage.Instance.GetValue("A0111"));
            // The LIKE pattern T123% returns both inserted options, in code order: the footer
            // first, then the copies.
            List<BASD> stored = new DLBASD { AccessLayer = db }.GetData("A01", "T123%");
            Assert.Equal(new[] { "See you soon", "2" }, stored.Select(d => d.Field1));
            Assert.Equal("Member no.", new DLBASD { AccessLayer = db }.GetData("A01", "A0111").Single().Name_basd);
            // A0111's caption is put back so later tests and runs see the same starting value.
            Sql(db, "UPDATE PB_BASD SET Name_basd = 'A0111' WHERE BAS_CODE = 'A0111'");
        }
    }
}
