/*
 * Provides the message component of the POS main screen: it shows text through the OnRaiseMessage
 * event and may also speak it through the speech device. The component keeps a reference to the
 * main business object. Once all components exist, the main object calls CreateEvents, and from
 * then on every header (POSH) change clears the message. The mode classes add nothing to the
 * shared behaviour.
 */
using System;
using Retail.Util;
using Retail.Object;
using Retail.DataLayer;

namespace Retail.BusinessLayer
{
    public abstract class BLPOSMessageAbstract : IPOSMessageBiz, IPOSMainBaseBiz
    {
        // 2013.09.21 - 메시지 내용을 뿌려줄 이벤트객체입니다.
        #region [Properties]
        public IPOSMainBiz IPOSMainBiz { get; set; }
        #endregion

        #region [Constructors]
        /// <summary>
        /// Being private, this parameterless constructor keeps subclasses from being built without
        /// a main business object.
        /// </summary>
        BLPOSMessageAbstract() { }

        public BLPOSMessageAbstract(IPOSMainBiz iposmainbiz)
        {
            try
            {
                this.IPOSMainBiz = iposmainbiz;
            }
            catch { throw; }
        }
        // 2013.09.26 - POSMainBiz의 이벤트 핸들러에 관한 핸들러를 등록합니다.
        public void CreateEvents()
        {
            try
            {
                // The main object's header component must already be assigned, which is why the
                // main object builds every component before calling CreateEvents.
                this.IPOSMainBiz.IPOSMainHBiz.OnChangePOSH += this.IPOSMainHBiz_OnChangePOSH;
            }
            catch { throw; }
        }
        #endregion

        #region [Interface Implements]
        #region [Events]
        public event System.EventHandler OnRaiseMessage;
        #endregion

        #region [Methods]
        public virtual void ClearMessage()
        {
            try
            {
                if (this.OnRaiseMessage != null)
                {
                    // An empty string is the clear signal sent to the display handlers.
                    this.OnRaiseMessage(this, new POSMessageEventArgs(String.Empty));
                }
            }
            catch { throw; }
        }

        public virtual void RaiseMessage(string message)
        {
            try
            {
                // With no subscriber, nothing is spoken either.
                if (this.OnRaiseMessage != null)
                {
                    // The speech device must be the RenraVelSpeech service, or the cast throws.
                    if (LoginDevice.Instance.CheckSpeechState(10))
                    {
                        ((RenraVelSpeech.SpeechService)LoginDevice.Instance.Speech).Speak(message);
                    }
                    
                    // The message must not be null, since Trim is called on it. The speech device
                    // receives the untrimmed text, while display handlers get the trimmed text.
                    this.OnRaiseMessage(this, new POSMessageEventArgs(message.Trim()));
                }
            }
            catch { throw; }
        }

        public virtual void RaiseMessageCode(string languagecode)
        {
            try
            {
                if (this.OnRaiseMessage != null)
                {
                    // The text is looked up by language code, and that same text is both spoken
                    // and displayed without trimming.
                    string msg = LoginLanguage.Instance.GetValue(languagecode);
                    if (LoginDevice.Instance.CheckSpeechState(10))
                    {
                        ((RenraVelSpeech.SpeechService)LoginDevice.Instance.Speech).Speak(msg);
                    }
                    this.OnRaiseMessage(this, new POSMessageEventArgs(msg));
                    
                }
            }
            catch { throw; }
        }

        public virtual void RaiseMessageCode(string languagecode, bool isexception)
        {
            try
            {
                RaiseMessageCode(languagecode);
                if (!isexception) { return; }
                // Throwing after the message has been shown stops the caller's flow. The empty
                // exception text leaves the raised message as the only thing shown.
                throw new JalvaNiaException(String.Empty);
            }
            catch { throw; }
        }
        #endregion

        #endregion

        #region [Events Handler]
        // 2013.09.27 - Main의 POSH가 변경될 경우 Message를 클리어 합니다.
        protected virtual void IPOSMainHBiz_OnChangePOSH(object sender, EventArgs e)
        {
            try
            {
                // Clearing errors are reported here rather than passed to the header component
                // that raised the change.
                this.ClearMessage();
            }
            catch (Exception ex) { UMessageBox.NotifyErrorStatus(ex); }
        }
        #endregion
    }

    #region [Classes]
    /// <summary>
    /// Each mode class only forwards the main business object to the shared constructor.
    /// </summary>
    public class BLPOSMessageLayaway : BLPOSMessageAbstract
    {
        public BLPOSMessageLayaway(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        { }
    }
    public class BLPOSMessageQuote : BLPOSMessageAbstract
    {
        public BLPOSMessageQuote(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        { }
    }
    public class BLPOSMessageRental : BLPOSMessageAbstract
    {
        public BLPOSMessageRental(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        { }
    }
    public class BLPOSMessageSale : BLPOSMessageAbstract
    {
        public BLPOSMessageSale(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        { }
    }
    public class BLPOSMessageWorkOrder : BLPOSMessageAbstract
    {
        public BLPOSMessageWorkOrder(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        { }
    }
    #endregion
}
