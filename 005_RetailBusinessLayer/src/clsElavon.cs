/*
 * Turns a CardInfo, its track data and the merchant credentials into an Elavon request, sends it
 * through ProcessElavon and returns the response, keeping both XML strings in RequestXML and
 * ResponseXML. The lower-cased TranType chooses which request fields are filled, and each
 * recognised type makes one ProcessTransaction call, while an unrecognised one sends nothing.
 * Swiped and keyed sales differ in which card data they carry and in how the holder name is split.
 * A separate handler finds the machine's public IP address by trying several echo services in
 * turn.
 */
using System;
using System.Data.SqlClient;
using Retail.DataAccess;
using PrinoLix.App_Code;
using System.Windows.Forms;

namespace Retail.BusinessLayer
{
    class clsElavon
    {


        /// <summary>
        /// Set from the out values of the last ProcessCard call; an unmatched TranType leaves both
        /// as empty strings.
        /// </summary>
        public string RequestXML { get; set; }
        public string ResponseXML { get; set; }

        /// <summary>
        /// Returns the processor's response for a matched TranType, or a new empty ResponseData
        /// when nothing is sent.
        /// </summary>
        public PrinoLix.Elavon.ResponseData ProcessCard(CardInfo _CardInfo, CardTrack cardTrackData, CardCompanyInfo _CardCompanyInfo)
        {
            PrinoLix.Elavon.ProcessElavon elavon = new PrinoLix.Elavon.ProcessElavon();

            PrinoLix.Elavon.RequestData requestData = new PrinoLix.Elavon.RequestData();
            PrinoLix.Elavon.ResponseData responseData = new PrinoLix.Elavon.ResponseData();

            string requestXML = string.Empty;
            string responseXML = string.Empty;


            // Credentials and connection settings are copied untrimmed, so spaces in the stored
            // settings reach the request.
            string merchantID = _CardCompanyInfo.MerchantID;
            string userID = _CardCompanyInfo.UserID;
            string pin = _CardCompanyInfo.PIN;


            string IP = _CardCompanyInfo.IPAddress1;
            string apiUrl = _CardCompanyInfo.APIURL;



            requestData.MerchantID = merchantID;
            requestData.UserID = userID;
            requestData.PIN = pin;
            requestData.IP = IP;

            requestData.ApiUrl = apiUrl;

            //사용할 트랜잭션 값만 입력하도록 하자
            requestData.TranType = _CardInfo.TranType;


            // A null TranType throws NullReferenceException here; each matched case makes exactly
            // one ProcessTransaction call.
            switch (requestData.TranType.ToLower())
            {
                case "ccsale":
                    // Only the exact text 'Swiped' counts as card present. Any other entry method,
                    // including 'swiped' or an empty value, is sent as 'N' and takes the keyed
                    // branch below.
                    if (cardTrackData.EntryMethod == "Swiped")
                    {
                        requestData.CardPresent = "Y";
                    }
                    else
                    {
                        requestData.CardPresent = "N";
                    }

                    requestData.Amount = _CardInfo.PurchaseAmt;
                    requestData.Gratuity = _CardInfo.Gratuity;
                    requestData.Server = "";

                    if (cardTrackData.EntryMethod == "Swiped")
                    {
                        requestData.Track2Data = cardTrackData.Track2Data;
                    }
                    else
                    {
                        // The keyed branch sends the number, expiry, CVC and address instead of
                        // track data, so a keyed sale needs CardInfo.Address to be set.
                        requestData.CardNumber = _CardInfo.CardNo;
                        requestData.ExpDate = _CardInfo.ExpirationDate;
                        // A three-character expiry such as '125' becomes '0125'; a null
                        // ExpirationDate passes the empty-string test and throws at Length.
                        if (requestData.ExpDate != "" && requestData.ExpDate.Length == 3)
                        {
                            requestData.ExpDate = "0" + requestData.ExpDate;
                        }
                        requestData.CVV2CVC2 = _CardInfo.CVC;
                        requestData.Street = _CardInfo.Address.Address1;
                        requestData.Zipcode = _CardInfo.Address.POSTCODE;
                    }


                    if (!string.IsNullOrEmpty(cardTrackData.CardHolder))
                    {
                        if (cardTrackData.EntryMethod == "Swiped")
                        {
                            // The track name is split on '/', with the first part going to
                            // FirstName and the second to LastName: 'SMITH/JOHN' gives FirstName
                            // 'SMITH' and LastName 'JOHN', and any third part is dropped.
                            string[] words = cardTrackData.CardHolder.Split('/');
                            for (int i = 0; i < words.Length; i++)
                            {
                                if (i == 0)
                                {
                                    requestData.FirstName = words[0].ToString();
                                }
                                else if (i == 1)
                                {
                                    requestData.LastName = words[1].ToString();
                                }
                            }
                            if (requestData.FirstName != null)
                            {
                                if (requestData.FirstName.Length > 20)
                                {
                                    requestData.FirstName = requestData.FirstName.Substring(0, 19);
                                }
                            }
                            // A name with no '/' assigns no LastName in the loop above, so this
                            // test guards the length check.
                            if (requestData.LastName != null)
                            {
                                if (requestData.LastName.Length > 20)
                                {
                                    requestData.LastName = requestData.LastName.Substring(0, 19);
                                }
                            }
                        }
                        else
                        {
                            // Keyed entries put the whole holder name in LastName and leave
                            // FirstName unassigned.
                            if (cardTrackData.CardHolder.Trim().Length > 20)
                            {
                                requestData.LastName = cardTrackData.CardHolder.Substring(0, 19);
                            }
                            else
                            {
                                requestData.LastName = cardTrackData.CardHolder;
                            }
                        }
                    }

                    requestData.CVVIndicator = "1";
                    requestData.Shift = "";
                    requestData.InvoiceNumber = _CardInfo.OrderNo;

                    responseData = elavon.ProcessTransaction(requestData, out requestXML, out responseXML);

                    break;


                case "ccreturn":
                    // A return sends TRANS_ID and ApprovedAmt only; PurchaseAmt is not used for
                    // Elavon returns.
                    requestData.TransactionID = _CardInfo.TRANS_ID;
                    requestData.Amount = _CardInfo.ApprovedAmt;
                    responseData = elavon.ProcessTransaction(requestData, out requestXML, out responseXML);
                    break;

                case "ccupdatetip":
                    // A tip update sends the new Gratuity against TRANS_ID, with empty server and
                    // shift and no amount.
                    requestData.Gratuity = _CardInfo.Gratuity;
                    requestData.Server = "";
                    requestData.Shift = "";
                    requestData.TransactionID = _CardInfo.TRANS_ID;
                    responseData = elavon.ProcessTransaction(requestData, out requestXML, out responseXML);
                    break;

                case "ccvoid":
                    requestData.TransactionID = _CardInfo.TRANS_ID;
                    responseData = elavon.ProcessTransaction(requestData, out requestXML, out responseXML);
                    break;

                case "settle":
                    // Settlement sends only the credentials, IP and API URL that were set before
                    // the switch.
                    responseData = elavon.ProcessTransaction(requestData, out requestXML, out responseXML);
                    break;

            }



            RequestXML = requestXML;
            ResponseXML = responseXML;
            return responseData;
        }




        private void txtCardNo_KeyUp(object sender, KeyEventArgs e)
        {

        }


        /// <summary>
        /// Looks up the public IP address by asking four echo services in turn, keeping the first
        /// non-empty reply, with line feeds removed, in the local direction.
        /// </summary>
        private void btnGetIP_Click(object sender, EventArgs e)
        {
            String direction = string.Empty;
            try
            {
                // An empty reply is turned into an exception, so it falls through to the next
                // service just as a network failure does.
                direction = new System.Net.WebClient().DownloadString("https://api.ipify.org");
                if (!String.IsNullOrEmpty(direction))
                {
                    direction = direction.Replace("\n", "");
                }
                else
                {
                    throw new Exception();
                }
            }
            catch
            {
                try
                {
                    direction = new System.Net.WebClient().DownloadString("http://icanhazip.com/");
                    if (!String.IsNullOrEmpty(direction))
                    {
                        direction = direction.Replace("\n", "");
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                catch
                {
                    try
                    {
                        direction = new System.Net.WebClient().DownloadString("http://bot.whatismyipaddress.com/");
                        if (!String.IsNullOrEmpty(direction))
                        {
                            direction = direction.Replace("\n", "");
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    catch
                    {
                        // Last fallback. Its catch is empty, so if all four services fail the
                        // handler ends quietly with direction empty.
                        try
                        {
                            direction = new System.Net.WebClient().DownloadString("http://ipinfo.io/ip");
                            if (!String.IsNullOrEmpty(direction))
                            {
                                direction = direction.Replace("\n", "");
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                        catch
                        {

                        }
                    }


                }

            }



        }




    }
}
