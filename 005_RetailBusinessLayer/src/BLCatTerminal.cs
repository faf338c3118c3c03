/*
 * Card-terminal adapter whose settings come from the POS device record with code "V00" for the
 * current store and POS. Open decides readiness from a shared-port check, then a fixed set of
 * model codes, then a trial open of the serial port, in that order. Cancel builds a parameter list
 * from a stored POSAC and passes it through Approval, counting only result code "0000" as success.
 */
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using System;

namespace Retail.BusinessLayer
{
    public class BLCatTerminal : VANBase
    {
        /// <summary>
        /// Device record looked up in the constructor, from which Open takes the serial port name.
        /// The as cast leaves it null if the lookup returns no POSDevice.
        /// </summary>
        Retail.Object.POSDevice POSDeviceCAT;

        public BLCatTerminal(POSDevice posdevice)
            : base(posdevice)
        {
            try
            {
                // The posdevice argument goes to the base class, while this class reads its own
                // record for the current store and POS.
                DLPOSDevice dlPosDevice = new DLPOSDevice();
                POSDeviceCAT =
                    dlPosDevice.GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00")
                    as POSDevice;
            }
            catch { throw; }
        }

        public override bool State { get; protected set; }

        public override void Open()
        {
            try
            {
                // Cleared first so that any failed path leaves State false.
                State = false;
                DLPOSDevice dlPosDevice = new DLPOSDevice();
                var posdeviceVAN = dlPosDevice.GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as POSDevice;
                var posdeviceTP = dlPosDevice.GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "B00") as POSDevice;
                // When the terminal shares a port with the "B00" device, opening the serial port
                // here would collide with it, so readiness follows whether the thermal printer
                // device exists. A missing "V00" record makes this line throw, since that lookup
                // result is not null-checked.
                if (posdeviceTP != null && posdeviceTP.Port == posdeviceVAN.Port)
                {
                    if (LoginDevice.Instance.DeviceThermalPrinter == null)
                        State = false;
                    else
                        State = true;
                    return;
                }

                // These four model codes are treated as ready without touching the port.
                if (posdeviceVAN.ModelCode == "VN113" || posdeviceVAN.ModelCode == "VN114" || posdeviceVAN.ModelCode == "VN115"
                    || posdeviceVAN.ModelCode == "VN116")
                {
                    State = true;
                    return;
                }
                System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort();
                port.PortName = POSDeviceCAT.Port.ToString();
                // SerialPort.Open throws when the port can't be opened, and the catch rethrows it,
                // so State stays false and the caller gets the exception.
                port.Open();
                if (port.IsOpen)
                {
                    State = true;
                    // The port is opened only as a probe and closed again right away.
                    port.Close();
                }
                else
                    State = false;
            }
            catch { throw; }
        }


        public override void Close()
        {
            try
            {
                base.Close();
                this.VANObject = null;
            }
            catch { }
        }

        public override void Dispose()
        {
            try
            {
                this.Close();
            }
            catch { }
        }

        public override POSAC Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                return null;
            }
            catch
            {
                throw;
            }
        }


        public override bool Cancel(POSAC posac)
        {
            try
            {
                // CatPOSLinkMode sends a Void, and any other mode sends a RefundVoid.
                var processType = this.ProcessType == E_ProcessType.CatPOSLinkMode ? E_ApprovalType.Void : E_ApprovalType.RefundVoid;
                var ret =
                    (System.Collections.Hashtable)Approval(processType, this.GetParamForCancel(posac));
                // Only Res_Code "0000" counts as success. The ?. lookups keep a null result from
                // throwing here. The error text comes from Res_Msg, or from err_msg when Res_Msg
                // converts to an empty string.
                if (ret == null || ConvertUtil.Instance.ToString(ret["Res_Code"]) != "0000")
                {
                    string message = ConvertUtil.Instance.ToString(ret?["Res_Msg"]);
                    if (message == "")
                        message = ConvertUtil.Instance.ToString(ret?["err_msg"]);
                    POSMessageBox.Shows(message, LoginLanguage.Instance.GetValue("2724"), POSMessageBox.E_MessageType.Error);
                    return false;
                }
                return true;
            }
            catch { throw; }
        }

        public override object Approval(E_ApprovalType approvaltype, string[] approvalparams)
        {
            try
            {
                return null;
            }
            catch { throw; }
        }


        protected override bool CheckVANObject()
        {
            try
            {
                if (!base.CheckVANObject() || this.VANObject == null)
                {
                    this.ShowErrorMessage();
                    return false;
                }
                return true;
            }
            catch { throw; }
        }

        private object VANObject { get; set; }

        /// <summary>
        /// Calls the member named "Approval" by reflection on ClassType, with VANObject as the
        /// target and three "000" strings as arguments, and casts the result to string.
        /// </summary>
        private string Check_Open_Version()
        {
            try
            {
                string[] _params = { "000", "000", "000" };
                return (string)this.ClassType.InvokeMember(E_ApprovalType.Approval.ToString(),
                     System.Reflection.BindingFlags.InvokeMethod, null, this.VANObject, _params);

            }
            catch { throw; }
        }

        private string[] GetParamForCancel(POSAC posac)
        {
            try
            {
                // AppDate is formatted as yyyyMMdd and any spaces are then removed.
                string date = DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(posac.AppDate),
                       DateUtil.DateTimeFormat.yyyyMMdd, false);
                date = date.Replace(" ", "");
                // Thousand separators and the minus sign are dropped, so "-1,000" becomes "1000".
                string amount = posac.PayAmount.Replace(",", "").Replace("-", "");
                var _params =
                    new System.Collections.Generic.List<string>() {    "02", "S", posac.CardFullNumber, posac.ExpDate, posac.InMM,
                        amount, "0", "0", posac.Appno, date    };
                // In CatPOSLinkMode the list is reshaped in place: "04" replaces "02", the swipe
                // method replaces "S", and RemoveAt(3) then drops ExpDate. That leaves 9 items:
                // "04", swipe method, card number, InMM, amount, "0", "0", Appno, date. The step
                // order matters because each removal shifts the later indexes.
                if (this.ProcessType == E_ProcessType.CatPOSLinkMode)
                {
                    _params.RemoveAt(0);
                    _params.Insert(0, "04");
                    _params.RemoveAt(1);
                    _params.Insert(1, posac.CardSwipeMethod);
                    _params.RemoveAt(3);
                }

                return _params.ToArray();
            }
            catch { throw; }
        }
    }
}
