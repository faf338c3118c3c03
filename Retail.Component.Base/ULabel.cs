using System.Drawing;
using DevExpress.XtraEditors;
using Retail.Object;

namespace Retail.Component.Base
{
    /// <summary>The programs' label: its text comes from the language pack by LanguageCode.</summary>
    public class ULabel : LabelControl
    {
        /// <summary>Language code of the text; the designer's text stands where the pack has none.</summary>
        public string LanguageCode { get; set; }
        public Color CurrentColor { get; set; }
        public bool IsInitiate { get; set; }
        /// <summary>Settings of the POS screen editor.</summary>
        public E_POSEditable POSEditable { get; set; }
        public bool NoUseUserDefineChange { get; set; }
        public bool UserDefineChangeable { get; set; }
        public object TagExtend { get; set; }
        public string TagInfomation1 { get; set; }
        public string TagInfomation2 { get; set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!DesignMode && !string.IsNullOrEmpty(LanguageCode))
            {
                Text = LoginLanguage.Instance.GetValue(LanguageCode, Text);
            }
        }
    }
}
