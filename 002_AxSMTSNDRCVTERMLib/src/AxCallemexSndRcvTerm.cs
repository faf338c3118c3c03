/*
 * Wraps a COM ActiveX control so a Windows Forms program can place it on a form, call its methods
 * as .NET methods and handle its two callbacks as .NET events. AttachInterfaces casts the created
 * control to its interface and stores it in ocx. CreateSink then uses that ocx to connect a
 * multicaster to the control's event source. When the control fires OnComplete or OnExit, the
 * multicaster calls the matching Raise method here, which invokes the subscribed handlers. Every
 * method wrapper first checks ocx and throws InvalidActiveXStateException if the control is not
 * yet attached.
 */
namespace AxSMTSNDRCVTERMLib
{
    using System;
    
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{de4b16b4-9615-4138-b7ff-94adc885d9af}")]
    [System.ComponentModel.DefaultEvent("OnComplete")]
    public class AxCallemexSndRcvTerm : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds. Each wrapper tests it before calling
        /// through, so a call made before the control exists, or after the cast failed, throws
        /// instead of hitting a null reference.
        /// </summary>
        private SMTSNDRCVTERMLib._DCallemexSndRcvTerm ocx;
        /// <summary>
        /// Receives the control's callbacks and forwards them to this host; created in CreateSink
        /// with this instance as its parent.
        /// </summary>
        private AxCallemexSndRcvTermEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the live connection from the control's event source to the multicaster; DetachSink
        /// uses it to disconnect.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for OnComplete; it is null whenever no handler is subscribed, which is
        /// the case the Raise methods test for.
        /// </summary>
        private System.EventHandler OnOnCompleteEvent;
        
        private System.EventHandler OnOnExitEvent;
        
        public AxCallemexSndRcvTerm() : 
                base("de4b16b4-9615-4138-b7ff-94adc885d9af")
        {
            // Makes the designer's About command route to the AboutBox wrapper below, so it throws
            // if the control has not been attached.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }
        
        public event System.EventHandler OnComplete
        {
            // Synchronized takes a lock on this instance, so concurrent add and remove calls
            // cannot overwrite each other's delegate lists. Combining with a null list returns the
            // new handler alone.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                OnOnCompleteEvent = ((System.EventHandler)(System.Delegate.Combine(OnOnCompleteEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Remove gives back null once the last handler is removed, which returns the event
                // to its no-subscriber state.
                OnOnCompleteEvent = ((System.EventHandler)(System.Delegate.Remove(OnOnCompleteEvent, value)));
            }
        }
        
        public event System.EventHandler OnExit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                OnOnExitEvent = ((System.EventHandler)(System.Delegate.Combine(OnOnExitEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                OnOnExitEvent = ((System.EventHandler)(System.Delegate.Remove(OnOnExitEvent, value)));
            }
        }
        
        /// <summary>
        /// Passes the port number and baud rate unchanged and returns the control's int result as
        /// is; this wrapper gives no meaning to the value.
        /// </summary>
        public virtual int PortOpen(short iPortNum, int lBaudrate)
        {
            if ((this.ocx == null))
            {
                // The exception names the member and marks it as a method call, so the message
                // shows which call was made too early.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PortOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.PortOpen(iPortNum, lBaudrate);
            return returnValue;
        }
        
        public virtual void ClosePort()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClosePort", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClosePort();
        }
        
        /// <summary>
        /// Index and string go to the control unchanged; the int result is whatever the control
        /// reports.
        /// </summary>
        public virtual int SetTRData(short iIndex, string szData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTRData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.SetTRData(iIndex, szData);
            return returnValue;
        }
        
        /// <summary>
        /// All eight arguments are forwarded in the same order and the short result is returned
        /// without checks, so argument order must match the control's signature exactly.
        /// </summary>
        public virtual short RequestTR(string strTRType, short iHalbu, string strCashType, int lAmount, int lTax, int lServ, string strAuthDate, string strAuthNum)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RequestTR", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.RequestTR(strTRType, iHalbu, strCashType, lAmount, lTax, lServ, strAuthDate, strAuthNum);
            return returnValue;
        }
        
        /// <summary>
        /// The type code selects which response field the control returns; no check or conversion
        /// is done here.
        /// </summary>
        public virtual string GetResData(short iType)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetResData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetResData(iType);
            return returnValue;
        }
        
        public virtual void InitData()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InitData();
        }
        
        public virtual short SendToTR()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SendToTR", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.SendToTR();
            return returnValue;
        }
        
        public virtual void CancelToTerm()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CancelToTerm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CancelToTerm();
        }
        
        public virtual void WaitTermData()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WaitTermData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.WaitTermData();
        }
        
        public virtual void StopTermData()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopTermData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopTermData();
        }
        
        /// <summary>
        /// The timeout is passed through as given; its unit and the meaning of the result are set
        /// by the control.
        /// </summary>
        public virtual int PosToTermSndRcv(int iTimeout)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PosToTermSndRcv", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.PosToTermSndRcv(iTimeout);
            return returnValue;
        }
        
        public virtual string PosToTermSndRcvData(int iTimeout)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PosToTermSndRcvData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.PosToTermSndRcvData(iTimeout);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards both shorts in the same order, count first, and returns the control's string
        /// unchanged.
        /// </summary>
        public virtual string GetResDataCount(short iCount, short iType)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetResDataCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetResDataCount(iCount, iType);
            return returnValue;
        }
        
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// szResult is passed by reference to the control, so any value the control stores in it
        /// reaches the caller's variable after the call.
        /// </summary>
        public virtual int CALLEMEXImagePrintMake(int nType, string szFilepath, ref object szResult)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CALLEMEXImagePrintMake", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.CALLEMEXImagePrintMake(nType, szFilepath, ref szResult);
            return returnValue;
        }
        
        /// <summary>
        /// The send length is passed separately from the string and is not checked against it here;
        /// the received data comes back through the ucpData reference.
        /// </summary>
        public virtual int CALLEMEXSerialDataSendRcv(string ucpSendData, int iSndlen, ref object ucpData, int iTimeout)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CALLEMEXSerialDataSendRcv", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.CALLEMEXSerialDataSendRcv(ucpSendData, iSndlen, ref ucpData, iTimeout);
            return returnValue;
        }
        
        /// <summary>
        /// Address, port and timeout are forwarded unchanged; the int result is returned as the
        /// control reports it.
        /// </summary>
        public virtual int PosToTermTcpSndRcv(string szIP, int nPort, int iTimeout)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PosToTermTcpSndRcv", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.PosToTermTcpSndRcv(szIP, nPort, iTimeout);
            return returnValue;
        }
        
        /// <summary>
        /// All six arguments go through as given, including the separate length; the int result is
        /// returned without interpretation.
        /// </summary>
        public virtual int CallemexMakeSignBmp(string ucpWorkkey, string ucKeyIndex, string ucpSignInfo, string ucpEncSignData, int ilength, string ucpFilePath)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CallemexMakeSignBmp", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.CallemexMakeSignBmp(ucpWorkkey, ucKeyIndex, ucpSignInfo, ucpEncSignData, ilength, ucpFilePath);
            return returnValue;
        }
        
        protected override void CreateSink()
        {
            // The connection uses ocx, so AttachInterfaces must already have set it. If anything
            // here throws, the exception is discarded, no callbacks reach the multicaster, and the
            // events never fire.
            try
            {
                this.eventMulticaster = new AxCallemexSndRcvTermEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SMTSNDRCVTERMLib._DCallemexSndRcvTermEvents));
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void DetachSink()
        {
            // If CreateSink never set the cookie, this call throws, and the catch discards that
            // exception like any other.
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the created COM object; if the cast to the interface fails, the
                // exception is discarded and ocx stays null, so later wrapper calls throw.
                this.ocx = ((SMTSNDRCVTERMLib._DCallemexSndRcvTerm)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Called by the multicaster for each OnComplete callback; with no subscribers it does
        /// nothing.
        /// </summary>
        internal void RaiseOnOnComplete(object sender, System.EventArgs e)
        {
            if ((this.OnOnCompleteEvent != null))
            {
                this.OnOnCompleteEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Called by the multicaster for each OnExit callback; returns without action when no
        /// handler is attached.
        /// </summary>
        internal void RaiseOnOnExit(object sender, System.EventArgs e)
        {
            if ((this.OnOnExitEvent != null))
            {
                this.OnOnExitEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so the control sees
    /// this object only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxCallemexSndRcvTermEventMulticaster : SMTSNDRCVTERMLib._DCallemexSndRcvTermEvents
    {
        private AxCallemexSndRcvTerm parent;
        
        /// <summary>
        /// Holding the parent lets callbacks from the control be forwarded to the host's events.
        /// The host is passed as the sender, so handlers see the AxCallemexSndRcvTerm and not this
        /// multicaster.
        /// </summary>
        public AxCallemexSndRcvTermEventMulticaster(AxCallemexSndRcvTerm parent)
        {
            this.parent = parent;
        }
        
        public virtual void OnComplete()
        {
            // The control's callback carries no arguments, so handlers always receive a new empty
            // EventArgs.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnComplete(parent, e);
        }
        
        public virtual void OnExit()
        {
            System.EventArgs e = new System.EventArgs();
            // Passing the parent as sender means OnExit handlers see the host control rather than
            // this multicaster.
            this.parent.RaiseOnOnExit(parent, e);
        }
    }
}
