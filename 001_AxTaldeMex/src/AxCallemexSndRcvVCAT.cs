/*
 * Wraps a COM ActiveX control, identified by its class id, as a Windows Forms control. AxHost
 * creates the control, and AttachInterfaces stores its interface in ocx. Each public method checks
 * ocx, then forwards its arguments and returns the control's result unchanged. CreateSink links an
 * AxCallemexSndRcvVCATEventMulticaster to the control's event interface through a connection
 * point, and DetachSink drops that link using the stored cookie. Calls made before the control
 * exists, or after its interface cast fails, throw InvalidActiveXStateException instead of a null
 * reference error.
 */
namespace AxTaldeMex
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    [System.Windows.Forms.AxHost.ClsidAttribute("{39404b74-b24b-4445-834d-45a323b02fc1}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxCallemexSndRcvVCAT : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; every wrapper method reads this field and throws
        /// when it is still null.
        /// </summary>
        private TaldeMex._DCallemexSndRcvVCAT ocx;

        private AxCallemexSndRcvVCATEventMulticaster eventMulticaster;

        /// <summary>
        /// Holds the connection made in CreateSink so DetachSink can disconnect it; if CreateSink
        /// failed it stays null, and the resulting exception from Disconnect is absorbed by the
        /// catch.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxCallemexSndRcvVCAT() : 
                base("39404b74-b24b-4445-834d-45a323b02fc1")
        {
            // Routes the host's About box request to the control's own AboutBox method.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }

        public virtual void AboutBox()
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        public virtual int PosToVCATSndRcv(string szIP, int nPort, int iTimeout)
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PosToVCATSndRcv", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.PosToVCATSndRcv(szIP, nPort, iTimeout);
            return retVal;
        }

        public virtual void InitData()
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.InitData();
        }

        public virtual int SetTRData(short iIndex, string szData)
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTRData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.SetTRData(iIndex, szData);
            return retVal;
        }

        public virtual string GetResDataCount(short iCount, short iType)
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetResDataCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.GetResDataCount(iCount, iType);
            return retVal;
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxCallemexSndRcvVCATEventMulticaster(this);
                // The multicaster is registered as the sink for the _DCallemexSndRcvVCATEvents
                // interface, and the returned cookie identifies this link.
                cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(TaldeMex._DCallemexSndRcvVCATEvents));
            }
            catch (System.Exception )
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // If the created object does not implement _DCallemexSndRcvVCAT, the cast throws
                // and the catch leaves ocx null, so later wrapper calls raise
                // InvalidActiveXStateException.
                ocx = ((TaldeMex._DCallemexSndRcvVCAT)(GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
    }

    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, with no
    /// generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxCallemexSndRcvVCATEventMulticaster : TaldeMex._DCallemexSndRcvVCATEvents
    {
        private AxCallemexSndRcvVCAT parent;

        public AxCallemexSndRcvVCATEventMulticaster(AxCallemexSndRcvVCAT parent)
        {
            this.parent = parent;
        }
    }
}
