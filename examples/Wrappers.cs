// 001, 002, 009 (the card terminals' ActiveX/COM wrappers) and 003 (the UCharge card client) on their stand-ins:
// no terminal control is registered here and no card gateway answers on 127.0.0.1, so each says so; 003 also
// reads a swiped card's tracks.
using System;
using AxSMTSNDRCVTERMLib;
using AxTaldeMex;
using MiviLin;
using UCharge;

namespace Examples
{
    public static class WrappersExample
    {
        private static void Try(string call, Func<object> run)
        {
            try { Console.WriteLine(call + ": " + run()); }
            catch (Exception e) { Console.WriteLine(call + ": " + e.GetType().Name + " " + e.Message); }
        }

        public static void Run()
        {
            Try("001 AxCallemexSndRcvVCAT.SetTRData(1, \"0100\")", () => new AxCallemexSndRcvVCAT().SetTRData(1, "0100"));
            Try("002 AxCallemexSndRcvTerm.PortOpen(1, 9600)", () => new AxCallemexSndRcvTerm().PortOpen(1, 9600));
            Try("009 DravezaPosOcxClass.Init()", () => new DravezaPosOcxClass().Init());

            var card = new UCardParse();
            int tracks = card.ParseAllTracks("%B4111111111111111^DOE/JANE^2912101000000000000000000000000?;4111111111111111=29121010000000000000?");
            Console.WriteLine("003 UCardParse: " + tracks + " tracks, " + card.PAN + " " + card.AccountHolderName + " expires " + card.ExpDate);
            var sale = new UCredit { pUserName = "demo", pPassword = "demo", pTransType = UCredit.TransTypeID.Sale, pCardNum = card.PAN, pExpDate = card.ExpDate, pAmount = "12.50" };
            UResponse reply = sale.ProcessCredit();
            Console.WriteLine("003 UCredit sale of 12.50: " + reply.Message + ", " + reply.Message1.Split('\n')[0].Trim());
        }
    }
}
