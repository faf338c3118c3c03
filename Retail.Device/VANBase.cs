using System;
using System.IO;
using System.Reflection;

namespace Retail.Object
{
    /// <summary>
    /// A card terminal reached through a VAN (value-added network) module: the driver classes
    /// (BLPAX, BLCatTerminal, BLVANUCharge, ...) derive from it. The device row gives the model,
    /// port and settings; a driver that loads its module from a DLL names it in DllPath and
    /// ClassName before calling Open.
    /// </summary>
    public abstract class VANBase : IDisposable
    {
        /// <summary>The calls a VAN module answers; the name is the method the module is asked to run.</summary>
        public enum E_ApprovalType
        {
            Approval,
            Payment,
            Cancel,
            Void,
            RefundVoid,
            GetTelNo,
            CashApprovalApply,
            RefundCashApprovalApply,
            PAX_connect,
            PAX_d_connect,
            Set_Open_Param,
        }

        /// <summary>What the terminal is run for.</summary>
        public enum E_ProcessType
        {
            Payment,
            Credit,
            Debit,
            CatPOSLinkMode,
        }

        protected VANBase(POSDevice posdevice)
        {
            this.POSDevice = posdevice;
        }

        /// <summary>The device row of this terminal.</summary>
        public POSDevice POSDevice { get; protected set; }

        /// <summary>The name of the VAN, as the device's model names it.</summary>
        public string VAN
        {
            get { return this.POSDevice?.ModelName ?? string.Empty; }
        }

        /// <summary>True once the terminal is opened and ready.</summary>
        public abstract bool State { get; protected set; }

        public E_ProcessType ProcessType { get; set; }

        /// <summary>The module's DLL, loaded by Open.</summary>
        public string DllPath { get; set; }

        /// <summary>The full name of the module's class in DllPath.</summary>
        public string ClassName { get; set; }

        /// <summary>The module's class as Open loaded it; null when it could not be loaded.</summary>
        public Type ClassType { get; protected set; }

        /// <summary>
        /// Loads ClassName from DllPath into ClassType. Without a DLL there (no module is
        /// installed) ClassType stays null.
        /// </summary>
        public virtual void Open()
        {
            this.ClassType = null;
            if (string.IsNullOrEmpty(this.DllPath) || string.IsNullOrEmpty(this.ClassName))
                return;

            // The drivers join the folder and the file with a backslash.
            string dllPath = this.DllPath.Replace('\\', Path.DirectorySeparatorChar);
            if (File.Exists(dllPath) == false)
                return;

            Assembly assembly = Assembly.LoadFrom(dllPath);
            this.ClassType = assembly.GetType(this.ClassName, false);
        }

        public virtual void Close()
        {
            this.ClassType = null;
            this.State = false;
        }

        public virtual void Dispose()
        {
            this.Close();
        }

        /// <summary>Charges the amount; the payment row, or null when it was not approved.</summary>
        public abstract POSAC Payment(decimal totalamount, decimal tenderamount, string inputamount);

        /// <summary>Cancels an approved payment; true when the terminal cancelled it.</summary>
        public abstract bool Cancel(POSAC posac);

        /// <summary>Runs one call of the module with its parameters and gives what it answers.</summary>
        public abstract object Approval(E_ApprovalType approvaltype, string[] approvalparams);

        /// <summary>True when the terminal is open; the drivers add their own module check.</summary>
        protected virtual bool CheckVANObject()
        {
            return this.State;
        }

        /// <summary>Tells the user that the card terminal is not ready.</summary>
        protected virtual void ShowErrorMessage()
        {
            POSMessageBox.Shows(string.Format("The card terminal ({0}) is not connected.", this.VAN), LoginLanguage.Instance.GetValue("2724"), POSMessageBox.E_MessageType.Error);
        }
    }
}
