/*
 * Sends card payment transactions and returns each reply as a dictionary keyed by FieldName. A
 * transaction goes either as a call on a web service proxy or as a positional field list over a
 * dial-up modem. When an IP call fails and backup dialing is enabled, the route switches to
 * dial-up for that call and for every later one. Debit and EBT methods first read PIN data from a
 * serial PIN pad. responseFieldsData holds the latest reply or recorded error, and once it carries
 * a non-empty ErrorMessage the transaction methods return it without contacting the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using System.IO.Ports;
using ObvoTro;

namespace UChargeLibrary
{
    /// <summary>
    /// Each instance is built from one settings object and keeps state between calls: the chosen
    /// route, a lazily made modem helper and PIN pad port, and the last reply. The constructor does
    /// not throw for failures inside its body. It leaves an ErrorMessage that later transaction
    /// calls find in their stored-error check.
    /// </summary>
    public class TransactionContainer : IDisposable
    {
        /// <summary>
        /// Separator between the alternating name and value tokens of a dial-up reply; only
        /// convertResponseDialup splits on it.
        /// </summary>
        const char CH_FS = (char)0x1c;
        /// <summary>
        /// Web service proxy for the IP route. It is assigned only in the constructor, when the IP
        /// route is chosen and the URL is non-empty. Otherwise it stays null, and Dispose sets it
        /// back to null.
        /// </summary>
        private UChargeLibrary.UChargeServer.UCTransaction ucTC;
        /// <summary>
        /// PIN pad port, created on first use by InitPinpadPort and then reused for every later PIN
        /// request on this instance.
        /// </summary>
        private SerialPort serialPort;
        /// <summary>
        /// Connection settings. TranMethodType is overwritten with DialUp when an IP failure falls
        /// back, and each method reads it again to pick its route.
        /// </summary>
        private TransactionSetting trSetting;
        /// <summary>
        /// Result of the latest call, shared by all methods. The converters replace it with a new
        /// dictionary on each reply, and the catch blocks add ErrorMessage to it. A non-empty
        /// ErrorMessage makes the transaction methods return it unchanged.
        /// </summary>
        private Dictionary<FieldName, string> responseFieldsData;
        /// <summary>
        /// Modem helper. It is made by the constructor in dial-up mode, or lazily by the first
        /// dial-up call or PreDial, and is reused afterwards.
        /// </summary>
        private DialUpOperation dialup;
        /// <summary>
        /// Set when a failed IP attempt switches the route to dial-up and never cleared, so every
        /// later dial-up reply from this instance carries the fallback note.
        /// </summary>
        private bool is2ndDial = false;

        /// <summary>
        /// Chooses and prepares the route. In IP mode it installs the system proxy and builds ucTC;
        /// a failure there either switches to dial-up when BackupDial is set or is rethrown to the
        /// outer catch. Dial-up mode, chosen directly or by fallback, validates the modem settings
        /// and builds the DialUpOperation.
        /// </summary>
        public TransactionContainer(TransactionSetting setting)
        {
            try
            {
                trSetting = setting;

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        // Automatically setup proxy. So the user doesn't need to configure DefaultProxy in .Net configuration file. 

                        System.Net.IWebProxy proxyConfig = System.Net.WebRequest.GetSystemWebProxy();
                        // WebRequest.DefaultWebProxy is static, so assigning it affects every web
                        // request in the process, not only this container's. The system-configured
                        // proxy is given the logged-on user's default network credentials.
                        proxyConfig.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;

                        System.Net.WebRequest.DefaultWebProxy = proxyConfig;


                        // The empty-URL check throws inside the inner try, so with BackupDial set
                        // an empty URL leads to the dial-up route like any other IP setup failure.
                        if (string.IsNullOrEmpty(trSetting.Url))
                        {
                            throw new TransactionContainerException("UCharge URL is null or empty.");
                        }

                        // The route stays IP only when this proxy is built without an exception.
                        ucTC = new UChargeLibrary.UChargeServer.UCTransaction(trSetting.Url);
                    }
                    catch (Exception err)
                    {
                        // The fallback rewrites the route to DialUp. The dial-up block below is a
                        // separate if rather than an else, so it runs in this same constructor
                        // call.
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                // Reached both for a configured dial-up route and after the fallback above.
                // CheckDialupSetting throws when the modem port is 0 or the first dial number is
                // empty, and the outer catch turns that into the stored error.
                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    dialup = new DialUpOperation(trSetting);
                }
            }
            catch (Exception exp)
            {
                // Nothing earlier in the constructor assigns responseFieldsData, so a fresh
                // dictionary is made here and holds the error message alone.
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }

                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
        }

        /// <summary>
        /// Copies a reply into a new responseFieldsData by reflecting over its public fields rather
        /// than its properties. It checks no field type before comparing the value with the empty
        /// string.
        /// </summary>
        private Dictionary<FieldName, string> convertResponseFields(UChargeServer.UCResponse ucRs)
        {
            responseFieldsData = new Dictionary<FieldName, string>();

            System.Reflection.FieldInfo[] fields = ucRs.GetType().GetFields();

            foreach (System.Reflection.FieldInfo fi in fields)
            {
                object o = fi.GetValue(ucRs);

                if (o != null && (string)o != "")
                {
                    // Enum.Parse with ignoreCase true maps, for example, a field named
                    // errorMessage to FieldName.ErrorMessage. A field name with no matching member
                    // makes Enum.Parse throw.
                    FieldName fd = (FieldName)Enum.Parse(typeof(FieldName), fi.Name, true);

                    responseFieldsData.Add(fd, o.ToString());
                }
            }

            return responseFieldsData;
        }

        /// <summary>
        /// Converts a web service reply into the result used by every IP path. It replaces
        /// responseFieldsData with a new dictionary, then adds each public string-typed property
        /// whose value is non-null and non-empty, keyed by the FieldName member of the same name
        /// with case ignored. The returned object is the field itself, so an ErrorMessage in the
        /// reply becomes the stored error for later calls. A caller that edits the returned
        /// dictionary also edits that state.
        /// </summary>
        private Dictionary<FieldName, string> convertResponseProperties(UChargeServer.UCResponse ucRs)
        {
            responseFieldsData = new Dictionary<FieldName, string>();

            System.Reflection.PropertyInfo[] properties = ucRs.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo fi in properties)
            {
                // Properties are filtered by the simple type name String. This guarantees that the
                // cast to string below only sees string values.
                if ("String".Equals(fi.PropertyType.Name))
                {
                    object o = fi.GetValue(ucRs, null);

                    // Empty values are dropped, so to callers a missing key and an empty reply
                    // value look the same.
                    if (o != null && (string)o != "")
                    {
                        // Each kept property name must name a FieldName member, ignoring case, or
                        // Enum.Parse throws ArgumentException. Because conversion runs inside the
                        // IP try blocks, that exception is handled like any other IP failure,
                        // including the dial-up fallback.
                        FieldName fd = (FieldName)Enum.Parse(typeof(FieldName), fi.Name, true);

                        responseFieldsData.Add(fd, o.ToString());
                    }
                }
            }

            return responseFieldsData;
        }

        /// <summary>
        /// Parses a dial-up reply of alternating name and value tokens separated by CH_FS into a
        /// new responseFieldsData. Example: a reply of ErrorMessage, separator, Declined splits
        /// into [ErrorMessage, Declined]. At index 1 the name at index 0 matches a FieldName
        /// member, so ErrorMessage maps to Declined.
        /// </summary>
        private Dictionary<FieldName, string> convertResponseDialup(string sRes)
        {
            responseFieldsData = new Dictionary<FieldName, string>();

            char[] split = { CH_FS };
            // Split keeps empty tokens. Two separators in a row still occupy a position, so the
            // name/value alternation is kept.
            string[] trObjArr = sRes.Split(split);

            for (int i = 0; i < trObjArr.Count(); i++)
            {
                // Only odd indexes act: the token before each one is the name and the token itself
                // is the value. With an odd token count the last token has no partner and is
                // ignored; for example, five tokens give pairs (0,1) and (2,3), and index 4 is
                // dropped.
                if (i % 2 == 1)
                {
                    foreach (object en in Enum.GetValues(typeof(FieldName)))
                    {
                        // The match is an exact, case-sensitive comparison with each member name,
                        // so a name in another case, or not in the enum, is skipped. The
                        // ignoreCase Parse that follows therefore only sees exact names.
                        if (en.ToString() == trObjArr[i - 1])
                        {
                            FieldName fd = (FieldName)Enum.Parse(typeof(FieldName), trObjArr[i - 1], true);
                            responseFieldsData.Add(fd, trObjArr[i]);
                        }
                    }
                }
            }

            if (is2ndDial)
            {
                // The note goes on a copy that is returned. The kept reply, which the transaction
                // methods check first, holds only the reply's own ErrorMessage, so a note alone
                // does not stop the next call on this instance.
                Dictionary<FieldName, string> notedFieldsData = new Dictionary<FieldName, string>(responseFieldsData);
                // Example: a reply ErrorMessage of Declined becomes Declined (IP Transaction
                // failed. Dial up's used.). A reply without one gets the note alone as its
                // ErrorMessage.
                if (notedFieldsData.ContainsKey(FieldName.ErrorMessage))
                {
                    notedFieldsData[FieldName.ErrorMessage] = notedFieldsData[FieldName.ErrorMessage] + " (IP Transaction failed. Dial up's used.)";
                }
                else
                {
                    notedFieldsData.Add(FieldName.ErrorMessage, "IP Transaction failed. Dial up's used.");
                }
                return notedFieldsData;
            }
            // When no fallback has happened, the caller receives the stored dictionary itself
            // rather than a copy.
            return responseFieldsData;
        }

        /// <summary>
        /// Creates the PIN pad port only when none exists yet, so one SerialPort object serves
        /// every PIN request for the life of the instance.
        /// </summary>
        private void InitPinpadPort()
        {
            if (serialPort == null)
            {
                try
                {
                    // Line settings are 1200 baud, even parity, 7 data bits and one stop bit, and
                    // the port name is PinPadPortnum converted with ToString. The SerialPort
                    // constructor does not open the port. Any exception it raises is replaced
                    // below by a TransactionContainerException naming the port number.
                    serialPort = new SerialPort(trSetting.PinPadPortnum.ToString(), 1200, System.IO.Ports.Parity.Even, 7, StopBits.One);
                }
                catch (Exception)
                {
                    throw new TransactionContainerException("Cannot open serial port " + trSetting.PinPadPortnum);
                }
            }

        }

        /// <summary>
        /// CreditPurchase
        /// </summary>
        public Dictionary<FieldName, string> CreditPurchase(string trackData, string cardNumber, string expDate, string zipCode, string streetAddress,
            string amount1, string amount2, string cvv, string cvvData, string customerCodeInCommercialCard, bool avsOnlyTran, bool isCommercialCard, bool allowDupeTran)
        {
            // Every transaction method follows this shape: return a stored error, try the IP route
            // if it is selected, fall back or rethrow on failure, then run the dial-up route if it
            // is selected. An exception anywhere else lands in the outer catch, whose message is
            // added as ErrorMessage and returned.
            try
            {
                // Stored-error check. A non-empty ErrorMessage left by the constructor, PreDial or
                // an earlier call is returned as is, and no request is sent. An ErrorMessage key
                // whose value is empty does not stop the call.
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                // The route is read from trSetting on every call, so a fallback taken by an
                // earlier call sends this one straight to dial-up.
                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        // A new request is built per call. The credentials come from the settings,
                        // and the other properties are copied from the arguments without
                        // validation here.
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.ZipCode = zipCode;
                        ucRq.StreetAddress = streetAddress;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.CvvPresence = cvv;
                        ucRq.CvvData = cvvData;
                        ucRq.CustomerCodeInCommercialCard = customerCodeInCommercialCard;
                        // The three booleans travel as bool.ToString() text, True or False. For
                        // example, avsOnlyTran false becomes False.
                        ucRq.AvsOnlyTran = avsOnlyTran.ToString();
                        ucRq.IsCommercialCard = isCommercialCard.ToString();
                        ucRq.AllowDupeTran = allowDupeTran.ToString();

                        // An exception from this call or from converting its reply is caught below
                        // and counts as an IP failure.
                        UChargeServer.UCResponse ucRs = ucTC.CreditPurchase(ucRq);
                        
                        // Returning here skips the dial-up block, so a successful IP call never
                        // dials.
                        return convertResponseProperties(ucRs);
                    }
                    catch (Exception ex)
                    {
                        // With BackupDial set, the route becomes DialUp and control falls through
                        // to the dial-up block in this same call, so the transaction is then sent
                        // by modem. Without it, throw rethrows to the outer catch, which records
                        // the message.
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                // CheckDialupSetting runs here as well as in the constructor, because after a
                // fallback from IP this block is reached without the constructor's dial-up check.
                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order for CreditPurchase is user id, password, operation name, then the
                    // thirteen arguments in parameter order, with the booleans last as True or
                    // False. That makes sixteen entries. The list carries no field names, so each
                    // value is identified only by its position.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("CreditPurchase");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(zipCode);
                    trObjList.Add(streetAddress);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(cvv);
                    trObjList.Add(cvvData);
                    trObjList.Add(customerCodeInCommercialCard);
                    trObjList.Add(avsOnlyTran.ToString());
                    trObjList.Add(isCommercialCard.ToString());
                    trObjList.Add(allowDupeTran.ToString());

                    // When the constructor chose dial-up, the helper already exists. After an IP
                    // fallback it is made here on first need and reused by later calls.
                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    // The modem reply string goes through convertResponseDialup, which also adds
                    // the fallback note when is2ndDial is set.
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                // The catch writes into the stored dictionary, so the recorded message also stops
                // later calls. When an earlier reply is stored, the message is added beside that
                // reply's fields.
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            // Reached after a recorded exception, or when TranMethodType is neither IP nor DialUp.
            // In that second case the stored dictionary comes back unchanged, and it is null if
            // nothing has been stored yet.
            return responseFieldsData;
        }

        /// <summary>
        /// CreditVoid
        /// </summary>
        public Dictionary<FieldName, string> CreditVoid(string trackData, string cardNumber, string expDate, string amount1, string amount2, string batchNumber, string itemNumber, string tranDateTime)
        {
            // Same flow as CreditPurchase with a smaller request: no address, CVV, commercial-card
            // or duplicate fields, but a batch number, item number and transaction date-time.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.BatchNumber = batchNumber;
                        ucRq.ItemNumber = itemNumber;
                        ucRq.TranDateTime = tranDateTime;

                        // The proxy method carries the same name as this method, and its reply is
                        // mapped by convertResponseProperties like every IP reply.
                        UChargeServer.UCResponse ucRs = ucTC.CreditVoid(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        // A fallback taken in a void changes the route for every later method on
                        // this instance, not only for voids.
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, CreditVoid, track data, card number, expiry date,
                    // the two amounts, batch number, item number, transaction date-time, which is
                    // eleven entries.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("CreditVoid");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(batchNumber);
                    trObjList.Add(itemNumber);
                    trObjList.Add(tranDateTime);

                    // The helper may have been made by an earlier dial-up call of any kind; one
                    // DialUpOperation serves all of them.
                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// CreditReturn
        /// </summary>
        public Dictionary<FieldName, string> CreditReturn(string trackData, string cardNumber, string expDate, string amount1, string amount2, bool isCommericalCard, bool allowDupeTran)
        {
            // Same flow as CreditPurchase. The request carries card data, two amounts and the
            // commercial-card and duplicate flags, without address, CVV or customer code.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.IsCommercialCard = isCommericalCard.ToString();
                        ucRq.AllowDupeTran = allowDupeTran.ToString();

                        UChargeServer.UCResponse ucRs = ucTC.CreditReturn(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        // Without BackupDial, the rethrown IP exception is recorded by the outer
                        // catch, and that stored error then blocks every later call on this
                        // instance.
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, CreditReturn, track, card number, expiry, the two
                    // amounts, then the commercial-card flag and the duplicate flag. For example,
                    // false and true are added as False then True.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("CreditReturn");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(isCommericalCard.ToString());
                    trObjList.Add(allowDupeTran.ToString());

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// CreditAdjustment
        /// </summary>
        public Dictionary<FieldName, string> CreditAdjustment(string trackData, string cardNumber, string expDate, string amount1, string amount2, string batchNumber, string itemNumber, string tranDateTime)
        {
            // Same flow and the same request fields as CreditVoid; only the proxy method and the
            // operation name differ.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.BatchNumber = batchNumber;
                        ucRq.ItemNumber = itemNumber;
                        ucRq.TranDateTime = tranDateTime;

                        UChargeServer.UCResponse ucRs = ucTC.CreditAdjustment(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        // Even when the IP call may have been received before failing, the
                        // fallback sends the same adjustment by modem in this call.
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // The same eight values as CreditVoid's list follow, in the same order, after
                    // the operation name CreditAdjustment.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("CreditAdjustment");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(batchNumber);
                    trObjList.Add(itemNumber);
                    trObjList.Add(tranDateTime);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// CreditForce
        /// </summary>
        public Dictionary<FieldName, string> CreditForce(string trackData, string cardNumber, string expDate, string amount1, string amount2, string approvalCode, string customerCodeInCommercialCard, bool isCommericalCard)
        {
            // Same flow as CreditPurchase. The request adds an approval code and the
            // commercial-card customer code, and it sets no address, CVV or duplicate flag.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.ApprovalCode = approvalCode;
                        ucRq.CustomerCodeInCommercialCard = customerCodeInCommercialCard;
                        ucRq.IsCommercialCard = isCommericalCard.ToString();

                        UChargeServer.UCResponse ucRs = ucTC.CreditForce(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, CreditForce, track, card number, expiry, the two
                    // amounts, approval code, customer code, commercial-card flag, which is eleven
                    // entries.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("CreditForce");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(approvalCode);
                    trObjList.Add(customerCodeInCommercialCard);
                    trObjList.Add(isCommericalCard.ToString());

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// CreditPreAuthorization
        /// </summary>
        public Dictionary<FieldName, string> CreditPreAuthorization(string trackData, string cardNumber, string expDate, string zipCode, string streetAddress,
            string amount1, string amount2, string cvv, string cvvData, string customerCodeInCommercialCard, bool isCommercialCard)
        {
            // Same flow and request as CreditPurchase, except that AvsOnlyTran and AllowDupeTran
            // are not set.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.ZipCode = zipCode;
                        ucRq.StreetAddress = streetAddress;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.CvvPresence = cvv;
                        ucRq.CvvData = cvvData;
                        ucRq.CustomerCodeInCommercialCard = customerCodeInCommercialCard;
                        ucRq.IsCommercialCard = isCommercialCard.ToString();

                        UChargeServer.UCResponse ucRs = ucTC.CreditPreAuthorization(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // The dial-up list matches CreditPurchase's up to the customer code and then
                    // ends with the commercial-card flag alone, so thirteen values after the
                    // operation name become eleven.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("CreditPreAuthorization");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(zipCode);
                    trObjList.Add(streetAddress);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(cvv);
                    trObjList.Add(cvvData);
                    trObjList.Add(customerCodeInCommercialCard);
                    trObjList.Add(isCommercialCard.ToString());

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// CreditPreAuthorizationCompletion
        /// </summary>
        public Dictionary<FieldName, string> CreditPreAuthorizationCompletion(string trackData, string cardNumber, string expDate, string amount1, string amount2,
            string approvalCode, string tranDateTime, bool allowDupeTran)
        {
            // Same flow. The request carries the card data and amounts plus an approval code, a
            // transaction date-time and the duplicate flag.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.ApprovalCode = approvalCode;
                        ucRq.TranDateTime = tranDateTime;
                        ucRq.AllowDupeTran = allowDupeTran.ToString();

                        UChargeServer.UCResponse ucRs = ucTC.CreditPreAuthorizationCompletion(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, CreditPreAuthorizationCompletion, track, card
                    // number, expiry, the two amounts, approval code, transaction date-time,
                    // duplicate flag.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("CreditPreAuthorizationCompletion");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(approvalCode);
                    trObjList.Add(tranDateTime);
                    trObjList.Add(allowDupeTran.ToString());

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// Runs one PIN entry on the pad for the given card number and amount and returns the pad's
        /// reply text. Port setup failure, an unusable pad and a non-None result from
        /// GetPinNumFromPinPad are raised as TransactionContainerException. The debit and EBT
        /// callers catch that exception and store its message.
        /// </summary>
        private string getPinPadData(string cardNumber, string amount1)
        {
            string response = "";
            try
            {
                // A port setup failure passes on to the caller. A second request reuses the port
                // made by the first.
                InitPinpadPort();
            }
            catch (TransactionContainerException tex)
            {
                throw tex;
            }

            // A new PinPadOperation is built for each request around the shared port, carrying
            // this card number and amount.
            PinPadOperation pinPad = new PinPadOperation(serialPort, cardNumber, amount1);

            // CanUsePinPad is checked before any PIN is requested, and a false result stops here
            // with a device message.
            if (!pinPad.CanUsePinPad())
            {
                throw new TransactionContainerException("Communicating with PIN pad failed.  Please check the device or its configuration");
            }

            PinPadErr pinPadError = pinPad.GetPinNumFromPinPad();

            // Error mapping: PinPadCancel and ConnectionErr get their own messages, and every
            // other non-None value gets the generic system message.
            if (pinPadError != PinPadErr.None)
            {
                if (pinPadError == PinPadErr.PinPadCancel)
                {
                    throw new TransactionContainerException("PIN Pad Canceled");
                }
                else if (pinPadError == PinPadErr.ConnectionErr)
                {
                    throw new TransactionContainerException("PIN Pad Connection Error");
                }
                else
                {
                    throw new TransactionContainerException("System Error in pin pad communication");
                }
            }

            response = pinPad.ReceivedFromPinPad;

            // A reply that is null, empty or shorter than 36 characters yields null rather than an
            // error, and the caller then sends that null as the PIN data. For example, a
            // 35-character reply returns null, while a 36-character one is kept.
            if (string.IsNullOrEmpty(response) || response.Length < 36)
            {
                return null;
            }
            else
            {
                // Each 0x02 and 0x03 character in the kept reply becomes '!'. The length does not
                // change, so a 40-character reply stays 40 characters long.
                response = response.Replace((char)0x02, '!');
                response = response.Replace((char)0x03, '!');

                return response;
            }
        }

        /// <summary>
        /// DebitPurchase
        /// </summary>
        public Dictionary<FieldName, string> DebitPurchase(string trackData, string amount1, bool allowDupeTran)
        {
            // pindata stays empty when the PIN step fails, and the error recorded below then makes
            // the method return before any request is built.
            string pindata = "";

            try
            {
                // The card number for the pad comes from track 2 of the swipe. This method has no
                // keyed card number parameter, so the swipe is its only source.
                string cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));


                pindata = getPinPadData(cardnum, amount1);
            }
            catch (TransactionContainerException tex)
            {
                // PIN step failures are logged and stored as ErrorMessage instead of being thrown.
                // This branch logs only the message, and the general branch below also logs the
                // stack trace.
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                // This check runs after the PIN step, so the pad is asked for a PIN even when an
                // earlier error is already stored. A PIN failure recorded just above stops the
                // call here.
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        // The raw swipe goes as TrackData and the pad reply as PinPadNumber. No
                        // separate card number or expiry is sent.
                        ucRq.TrackData = trackData;
                        ucRq.Amount1 = amount1;
                        ucRq.PinPadNumber = pindata;
                        ucRq.AllowDupeTran = allowDupeTran.ToString();

                        UChargeServer.UCResponse ucRs = ucTC.DebitPurchase(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        // After a fallback the PIN already read is reused by the dial-up block
                        // below, so the customer is not prompted twice in one call.
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, DebitPurchase, track data, amount, PIN data,
                    // duplicate flag, which is seven entries.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("DebitPurchase");
                    trObjList.Add(trackData);
                    trObjList.Add(amount1);
                    trObjList.Add(pindata);
                    trObjList.Add(allowDupeTran.ToString());

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// DebitReturn
        /// </summary>
        public Dictionary<FieldName, string> DebitReturn(string trackData, string amount1)
        {
            // Same two-phase flow as DebitPurchase: the PIN first, then the routed request, which
            // here carries no duplicate flag.
            string pindata = "";

            try
            {
                string cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));


                // The amount given to the pad is the same amount1 that goes to the host.
                pindata = getPinPadData(cardnum, amount1);
            }
            catch (TransactionContainerException tex)
            {
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.Amount1 = amount1;
                        ucRq.PinPadNumber = pindata;

                        // The request holds only credentials, track data, amount and PIN data.
                        UChargeServer.UCResponse ucRs = ucTC.DebitReturn(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, DebitReturn, track data, amount, PIN data, which
                    // is six entries.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("DebitReturn");
                    trObjList.Add(trackData);
                    trObjList.Add(amount1);
                    trObjList.Add(pindata);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// DebitPurchaseWithCashBack
        /// </summary>
        public Dictionary<FieldName, string> DebitPurchaseWithCashBack(string trackData, string amount1, string amount2, bool allowDupeTran)
        {
            // Same flow as DebitPurchase with a second amount.
            string pindata = "";

            try
            {
                string cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));


                // Only amount1 goes to the PIN pad; amount2 is sent to the host but is not passed
                // to getPinPadData.
                pindata = getPinPadData(cardnum, amount1);
            }
            catch (TransactionContainerException tex)
            {
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.PinPadNumber = pindata;
                        ucRq.AllowDupeTran = allowDupeTran.ToString();

                        UChargeServer.UCResponse ucRs = ucTC.DebitPurchaseWithCashBack(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, DebitPurchaseWithCashBack, track data, amount1,
                    // amount2, PIN data, duplicate flag.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("DebitPurchaseWithCashBack");
                    trObjList.Add(trackData);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(pindata);
                    trObjList.Add(allowDupeTran.ToString());

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// SettlementTerminal
        /// </summary>
        public Dictionary<FieldName, string> SettlementTerminal()
        {
            // Settlement calls send only the credentials and an operation name, through the same
            // stored-error, IP, fallback and dial-up flow as the card transactions.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;

                        // The IP request holds only the user id and password.
                        UChargeServer.UCResponse ucRs = ucTC.SettlementTerminal(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    // The dial-up operation name differs from the method name: SettlementTerminal
                    // sends SettlementTerminalBasedBatchUpload.
                    trObjList.Add("SettlementTerminalBasedBatchUpload");

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// SettlementHost
        /// </summary>
        public Dictionary<FieldName, string> SettlementHost()
        {
            // Same shape as SettlementTerminal, with its own proxy method and dial-up operation
            // name.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;

                        UChargeServer.UCResponse ucRs = ucTC.SettlementHost(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    // The dial-up name here is SettlementHostBasedMerchantInit, not
                    // SettlementHost.
                    trObjList.Add("SettlementHostBasedMerchantInit");

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// Settlement
        /// </summary>
        public Dictionary<FieldName, string> Settlement()
        {
            // Same shape as the two settlement variants above, calling ucTC.Settlement on the IP
            // route.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;

                        UChargeServer.UCResponse ucRs = ucTC.Settlement(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    // Unlike the two variants above, this method uses its own name, Settlement, as
                    // the dial-up operation name.
                    trObjList.Add("Settlement");

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// EbtFoodStampPurchase
        /// </summary>
        public Dictionary<FieldName, string> EbtFoodStampPurchase(string trackData, string cardNumber, string expDate, string amount1)
        {
            // cardnum is used only for the PIN pad. The request itself carries trackData and
            // cardNumber exactly as given.
            string pindata = "";
            string cardnum = null;

            try
            {
                // EBT purchases accept swiped or keyed cards: the pad gets the track 2 card number
                // when trackData is non-empty, and otherwise the cardNumber argument.
                if (!string.IsNullOrEmpty(trackData))
                {
                    cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));
                }
                else cardnum = cardNumber;

                pindata = getPinPadData(cardnum, amount1);
            }
            catch (TransactionContainerException tex)
            {
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                // As in the debit methods, this check follows the PIN step, so a PIN failure from
                // above ends the call here.
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        // Both the swipe and the keyed number are sent, and either may be empty.
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.PinPadNumber = pindata;

                        UChargeServer.UCResponse ucRs = ucTC.EbtFoodStampPurchase(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, EbtFoodStampPurchase, track data, card number,
                    // expiry, amount, PIN data. An empty track or card entry still holds its
                    // position.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("EbtFoodStampPurchase");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(pindata);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// EbtCashBenefitPurchase
        /// </summary>
        public Dictionary<FieldName, string> EbtCashBenefitPurchase(string trackData, string cardNumber, string expDate, string amount1)
        {
            // Same flow and the same request fields as EbtFoodStampPurchase; only the proxy method
            // and the dial-up operation name differ.
            string pindata = "";
            string cardnum = null;

            try
            {
                // The card number source follows the same rule as the other EBT methods: track 2
                // when a swipe is present, else the keyed number.
                if (!string.IsNullOrEmpty(trackData))
                {
                    cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));
                }
                else cardnum = cardNumber;

                pindata = getPinPadData(cardnum, amount1);
            }
            catch (TransactionContainerException tex)
            {
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.PinPadNumber = pindata;

                        UChargeServer.UCResponse ucRs = ucTC.EbtCashBenefitPurchase(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, EbtCashBenefitPurchase, track data, card number,
                    // expiry, amount, PIN data.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("EbtCashBenefitPurchase");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(pindata);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// EbtCashBenefitPurchaseWithCashBack
        /// </summary>
        public Dictionary<FieldName, string> EbtCashBenefitPurchaseWithCashBack(string trackData, string cardNumber, string expDate, string amount1, string amount2)
        {
            // Same as EbtCashBenefitPurchase with a second amount.
            string pindata = "";
            string cardnum = null;

            try
            {
                if (!string.IsNullOrEmpty(trackData))
                {
                    cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));
                }
                else cardnum = cardNumber;

                // Only amount1 is passed to the pad; amount2 goes to the host alone.
                pindata = getPinPadData(cardnum, amount1);
            }
            catch (TransactionContainerException tex)
            {
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.Amount2 = amount2;
                        ucRq.PinPadNumber = pindata;

                        UChargeServer.UCResponse ucRs = ucTC.EbtCashBenefitPurchaseWithCashBack(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, EbtCashBenefitPurchaseWithCashBack, track data,
                    // card number, expiry, amount1, amount2, PIN data, which is nine entries.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("EbtCashBenefitPurchaseWithCashBack");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(amount2);
                    trObjList.Add(pindata);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// EbtFoodStampReturn
        /// </summary>
        public Dictionary<FieldName, string> EbtFoodStampReturn(string trackData, string cardNumber, string expDate, string amount1)
        {
            // Same flow and request fields as EbtFoodStampPurchase, sent as a return.
            string pindata = "";
            string cardnum = null;

            try
            {
                if (!string.IsNullOrEmpty(trackData))
                {
                    cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));
                }
                else cardnum = cardNumber;

                pindata = getPinPadData(cardnum, amount1);
            }
            catch (TransactionContainerException tex)
            {
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.PinPadNumber = pindata;

                        UChargeServer.UCResponse ucRs = ucTC.EbtFoodStampReturn(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, EbtFoodStampReturn, track data, card number,
                    // expiry, amount, PIN data.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("EbtFoodStampReturn");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(pindata);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// EbtFoodStampBalanceInquiry
        /// </summary>
        public Dictionary<FieldName, string> EbtFoodStampBalanceInquiry(string trackData, string cardNumber, string expDate)
        {
            // Balance inquiry: the same PIN step and routing as the EBT purchases, with no amount
            // argument.
            string pindata = "";
            string cardnum = null;

            try
            {
                if (!string.IsNullOrEmpty(trackData))
                {
                    cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));
                }
                else cardnum = cardNumber;

                // The pad is given the fixed amount text 0.00 because there is no amount, and the
                // request below sets no Amount1.
                pindata = getPinPadData(cardnum, "0.00");
            }
            catch (TransactionContainerException tex)
            {
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.PinPadNumber = pindata;

                        UChargeServer.UCResponse ucRs = ucTC.EbtFoodStampBalanceInquiry(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, EbtFoodStampBalanceInquiry, track data, card
                    // number, expiry, PIN data. That is four values after the name, since there is
                    // no amount.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("EbtFoodStampBalanceInquiry");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(pindata);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// EbtCashBenefitBalanceInquiry
        /// </summary>
        public Dictionary<FieldName, string> EbtCashBenefitBalanceInquiry(string trackData, string cardNumber, string expDate)
        {
            // Same as EbtFoodStampBalanceInquiry, with its own proxy method and dial-up operation
            // name.
            string pindata = "";
            string cardnum = null;

            try
            {
                if (!string.IsNullOrEmpty(trackData))
                {
                    cardnum = ExtractCardNumFromTrack2Data(ExtractTrack2DataFromSwipedCard(trackData));
                }
                else cardnum = cardNumber;

                // Like the other inquiry, it passes the fixed amount 0.00 to the pad.
                pindata = getPinPadData(cardnum, "0.00");
            }
            catch (TransactionContainerException tex)
            {
                Utility.Log("getPinPadData Exception: " + tex.Message);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, tex.Message);
            }
            catch (Exception ex)
            {
                Utility.Log("getPinPadData Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);

                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, ex.Message);
            }

            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.TrackData = trackData;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.PinPadNumber = pindata;

                        UChargeServer.UCResponse ucRs = ucTC.EbtCashBenefitBalanceInquiry(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, EbtCashBenefitBalanceInquiry, track data, card
                    // number, expiry, PIN data.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("EbtCashBenefitBalanceInquiry");
                    trObjList.Add(trackData);
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(pindata);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// EbtFoodStampVoucherClear
        /// </summary>
        public Dictionary<FieldName, string> EbtFoodStampVoucherClear(string cardNumber, string expDate, string amount1, string approvalCode, string voucherNumber)
        {
            // Keyed-only EBT call with no PIN step and no track data. It starts straight at the
            // stored-error check and sends the card number, expiry, amount, approval code and
            // voucher number.
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return responseFieldsData;
                }

                if (trSetting.TranMethodType == TransactionMethodType.IP)
                {
                    try
                    {
                        UChargeServer.UCRequest ucRq = new UChargeServer.UCRequest();
                        ucRq.UCUserId = trSetting.UCId;
                        ucRq.UCPassword = trSetting.UCPassword;
                        ucRq.CardNumber = cardNumber;
                        ucRq.ExpDate = expDate;
                        ucRq.Amount1 = amount1;
                        ucRq.ApprovalCode = approvalCode;
                        ucRq.VoucherNumber = voucherNumber;

                        UChargeServer.UCResponse ucRs = ucTC.EbtFoodStampVoucherClear(ucRq);
                        return convertResponseProperties(ucRs);
                    }
                    catch(Exception ex)
                    {
                        if (trSetting.BackupDial)
                        {
                            trSetting.TranMethodType = TransactionMethodType.DialUp;
                            is2ndDial = true;
                        }
                        else throw;
                    }
                }

                if (trSetting.TranMethodType == TransactionMethodType.DialUp)
                {
                    CheckDialupSetting();

                    // Wire order: id, password, EbtFoodStampVoucherClear, card number, expiry,
                    // amount, approval code, voucher number, which is eight entries.
                    List<string> trObjList = new List<string>();
                    trObjList.Add(trSetting.UCId);
                    trObjList.Add(trSetting.UCPassword);
                    trObjList.Add("EbtFoodStampVoucherClear");
                    trObjList.Add(cardNumber);
                    trObjList.Add(expDate);
                    trObjList.Add(amount1);
                    trObjList.Add(approvalCode);
                    trObjList.Add(voucherNumber);

                    if (dialup == null)
                    {
                        dialup = new DialUpOperation(trSetting);
                    }
                    return convertResponseDialup(dialup.DoDialUpTran(true, trObjList));
                }
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
            return responseFieldsData;
        }

        /// <summary>
        /// The card checks and track parsers are static pass-throughs to Utility, so they need no
        /// container instance and touch none of its state.
        /// </summary>
        public static bool IsValidVisaCard(string cardNum)
        {
            return Utility.IsValidVisaCard(cardNum);
        }
        public static bool IsValidMasterCard(string cardNum)
        {
            return Utility.IsValidMasterCard(cardNum);
        }
        public static bool IsValidAmexCard(string cardNum)
        {
            return Utility.IsValidAmexCard(cardNum);
        }
        public static bool IsValidDinersClubCard(string cardNum)
        {
            return Utility.IsValidDinersClubCard(cardNum);
        }
        public static bool IsValidDiscoverCard(string cardNum)
        {
            return Utility.IsValidDiscoverCard(cardNum);
        }
        public static bool IsValidJcbCard(string cardNum)
        {
            return Utility.IsValidJcbCard(cardNum);
        }

        public static bool IsValidCupCard(string cardNum)
        {
            return Utility.IsValidCupCard(cardNum);
        }

        /// <summary>
        /// Track 1 wrapper; the debit and EBT methods use only the track 2 helpers.
        /// </summary>
        public static string ExtractTrack1DataFromSwipedCard(string swipedCardInfo)
        {
            return Utility.ExtractTrack1DataFromSwipedCard(swipedCardInfo);
        }

        /// <summary>
        /// The debit and EBT methods chain this with ExtractCardNumFromTrack2Data to get the card
        /// number for the PIN pad.
        /// </summary>
        public static string ExtractTrack2DataFromSwipedCard(string swipedCardInfo)
        {
            return Utility.ExtractTrack2DataFromSwipedCard(swipedCardInfo);
        }

        /// <summary>
        /// Pass-through to Utility.ExtractCardIssuer; no instance state is read.
        /// </summary>
        public static CardIssuer ExtractCardIssuer(string cardNum)
        {
            return Utility.ExtractCardIssuer(cardNum);
        }

        public static string ExtractCardHolderNameFromTrack1Data(string track1Data)
        {
            return Utility.ExtractCardHolderNameFromTrack1Data(track1Data);
        }
        public static string ExtractExpDateFromTrack1Data(string track1Data)
        {
            return Utility.ExtractExpDateFromTrack1Data(track1Data);
        }

        // track2Data will be in the format of ;ccccccccccccccc=mmmmYYYYYYYYYYYYYYYYYYYYYYYY
        public static string ExtractExpDateFromTrack2Data(string track2Data)
        {
            return Utility.ExtractExpDateFromTrack2Data(track2Data);
        }

        // track1Data will be in the format of %Bcccccccccccccc^XXXXXXXXXXXXXXXXX^mmmmmmmmmmmmmmmmmmmmmmmmmmmm
        public static string ExtractCardNumFromTrack1Data(string track1Data)
        {
            return Utility.ExtractCardNumFromTrack1Data(track1Data);
        }

        // track2Data will be in the format of ;ccccccccccccccc=mmmmYYYYYYYYYYYYYYYYYYYYYYYY
        public static string ExtractCardNumFromTrack2Data(string track2Data)
        {
            return Utility.ExtractCardNumFromTrack2Data(track2Data);
        }
        /// <summary>
        /// Validates the two settings that every dial-up path here needs: ModemPortnum must be
        /// non-zero and DialNumber1 non-empty. Callers run it inside their try blocks, so its
        /// exception becomes a stored ErrorMessage.
        /// </summary>
        private void CheckDialupSetting()
        {
            if (trSetting.ModemPortnum == 0)
            {
                throw new TransactionContainerException("Modem port is not set.");
            }

            if (string.IsNullOrEmpty(trSetting.DialNumber1))
            {
                throw new TransactionContainerException("Dial Number1 is not set.");
            }
        }

        /// <summary>
        /// Calls DialUpOperation.PreDial after the same stored-error check and dial-up validation,
        /// creating the helper if needed. It does not look at TranMethodType and returns nothing,
        /// so a failure is visible only as the stored ErrorMessage that the next transaction call
        /// returns.
        /// </summary>
        public void PreDial()
        {
            try
            {
                if (responseFieldsData != null && responseFieldsData.ContainsKey(FieldName.ErrorMessage) && !string.IsNullOrEmpty(responseFieldsData[FieldName.ErrorMessage]))
                {
                    return;
                }

                CheckDialupSetting();

                if (dialup == null)
                {
                    dialup = new DialUpOperation(trSetting);
                }

                dialup.PreDial();
            }
            catch (Exception exp)
            {
                if (responseFieldsData == null)
                {
                    responseFieldsData = new Dictionary<FieldName, string>();
                }
                responseFieldsData.Add(FieldName.ErrorMessage, exp.Message);
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reached only through an IDisposable
        /// reference such as a using statement. It only drops the proxy reference; afterwards an IP
        /// call meets a null ucTC, and the resulting exception is handled like any other IP
        /// failure.
        /// </summary>
        void IDisposable.Dispose()
        {
            ucTC = null;
        }
    }
}
