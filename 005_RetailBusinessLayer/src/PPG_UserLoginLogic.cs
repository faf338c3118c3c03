namespace Retail.BusinessLayer
{
    /// <summary>
    /// Login defaults of the programs: the login a program without a signed-in user (the service,
    /// the auto mail sender) uses, and the customer code of an installation that has none set.
    /// </summary>
    public static class PPG_UserLoginLogic
    {
        public const string DefaultCompanyCode = "100000";
        public const string DefaultUserLoginID = "<SERVICE_LOGIN_ID>";
    }
}
