namespace ZENMETOR.Util.Security
{
    /// <summary>
    /// Builds the SQL Server connection string of one database setup from the INI file: the
    /// section named by the key code holds DBIP, DBName, UserID and Password.
    /// </summary>
    public class IniDatabaseInfoProvider
    {
        public const string DBKeyCode = "LIVEDB";
        public const string TrainingDBKeyCode = "TRAININGDB";

        private readonly string keyCode;

        public IniDatabaseInfoProvider(string keyCode)
        {
            this.keyCode = keyCode;
        }

        public string ConnectionString
        {
            get
            {
                return "Data Source=" + clsUtil.readini(keyCode, "DBIP") +
                    ";Persist Security Info=True;User ID=" + clsUtil.readini(keyCode, "UserID") +
                    ";Initial Catalog=" + clsUtil.readini(keyCode, "DBName") +
                    ";Connect Timeout=30;Password=" + clsUtil.readini(keyCode, "Password");
            }
        }
    }
}
