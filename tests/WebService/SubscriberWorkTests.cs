using System.Data;
using Retail.DataAccess;
using Retail.Util;
using Retail.WebService;
using Xunit;

namespace Retail.Tests.WebService
{
    /// <summary>
    /// What RetailService does behind its token check: a subscriber (SubscriperInfo, as Global builds it)
    /// runs the command a client sent compressed, and the service sends the command back compressed,
    /// with the result sets, against the local MariaDB (database/, procedure sp_PB_TestItem_Select).
    /// </summary>
    public class SubscriberWorkTests
    {
        static SubscriperInfo Subscriber()
        {
            return new SubscriperInfo
            {
                ProductKey = "LOCAL-STORE",
                DatabaseInfo = new DatabaseInfo
                {
                    Server = "127.0.0.1",
                    Database = "retail_test",
                    User = EncryptUtil.Instance.EncryptString("retail"),
                    Password = EncryptUtil.Instance.EncryptString("retail"),
                    ConnectMode = DatabaseInfo.Mode.Sql
                }
            };
        }

        static CommandParameter ItemSelect()
        {
            var command = new CommandParameter("sp_PB_TestItem_Select");
            command.AddParameter("@MinPrice", 3m);
            command.AddParameter("@Note", "web");
            command.AddParameter("@ItemCount", null, ParameterDirection.Output, SqlDbType.Int);
            command.AddParameter("@Total", null, ParameterDirection.Output, SqlDbType.Decimal);
            command.AddParameter("@Counter", 5, ParameterDirection.InputOutput, SqlDbType.Int);
            return command;
        }

        [Fact]
        public void ExecProcThenGetProc_CommandParameterRoundTrip()
        {
            var mssql = Subscriber();

            // ExecProc: the client's param comes in compressed and goes back with the output values.
            byte[] param = ObjectUtil.Instance.CompressObject(ItemSelect());
            var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
            mssql.ExecProc(ref decparam);
            param = ObjectUtil.Instance.CompressObject(decparam);

            var back = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
            Assert.Equal(2, ConvertUtil.Instance.ToInt32(back["@ItemCount"]));
            Assert.Equal(7.30m, ConvertUtil.Instance.ToDecimal(back["@Total"]));
            Assert.Equal(6, ConvertUtil.Instance.ToInt32(back["@Counter"]));

            // GetProc: the client sends back the command it got; its in/out value goes on counting.
            decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
            DataSet ds = mssql.GetProc(ref decparam);
            param = ObjectUtil.Instance.CompressObject(decparam);
            byte[] result = ObjectUtil.Instance.CompressObject(ds);

            Assert.Equal(7, ConvertUtil.Instance.ToInt32(((CommandParameter)ObjectUtil.Instance.DeCompressObject(param))["@Counter"]));
            Assert.Equal(2, ((DataSet)ObjectUtil.Instance.DeCompressObject(result)).Tables[0].Rows.Count);
        }
    }
}
