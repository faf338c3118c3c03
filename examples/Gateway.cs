// 007 (PrinoLix) through 005's clsFirstData: a swiped Visa card's authorization of 12.50 built into a First Data
// request and sent; 007's licence check refuses it, as it must without an activation.
using System;
using PrinoLix.App_Code;
using Retail.BusinessLayer;

namespace Examples
{
    public static class GatewayExample
    {
        public static void Run()
        {
            var track = new CardTrack();
            track.ParseCardTrack("%B4111111111111111^DOE/JANE^2912101000000000000000000000000?;4111111111111111=29121010000000000000?");
            Console.WriteLine("card: " + track.PAN + " " + track.CardHolder + " expires " + track.ExpDate + " (" + track.EntryMethod + ")");

            var firstData = new clsFirstData();
            var card = new CardInfo { TranType = "Authorization", TenderType = "Credit", PurchaseAmt = "12.50", OrderNo = "1001", CardNo = track.PAN, ExpirationDate = track.ExpDate };
            var merchant = new CardCompanyInfo { ProjectID = "RCTST0000000001", MerchantID = "RCTST1000000001", TerminalID = "00000001", GroupID = "20001", DatawireURL = "http://127.0.0.1:9/rc" };
            string request = firstData.PrepareRequestData(card, track, merchant);
            Console.WriteLine("request: " + request.Length + " characters of GMF XML, card type " + CardType.GetCardType(track.PAN));

            string reply;
            var response = firstData.ProcessCard(out reply);
            Console.WriteLine("response: " + response.ReturnCode + " " + response.RespCode + " " + response.AddtlRespData);
        }
    }
}
