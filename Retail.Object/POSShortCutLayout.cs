using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Retail.Object
{
    /// <summary>
    /// The till's hotkeys (PLU keys): kept as XML in PB_POSShortCut.ShortCutClass; a key with
    /// Ctrl/Alt runs a function key or looks up an item code.
    /// </summary>
    [Serializable]
    public class POSShortCutLayout
    {
        public List<PLUKey> PLUKeyList { get; set; } = new List<PLUKey>();
    }

    /// <summary>A hotkey: the key (as its text), its modifiers, and what it runs.</summary>
    [Serializable]
    public class PLUKey
    {
        public string KeyValue { get; set; }
        public bool Ctrl { get; set; }
        public bool Alt { get; set; }
        public E_ControlType ControlType { get; set; }
        public string CommandCode { get; set; }
        public string CommandParam { get; set; }
    }

    /// <summary>PB_POSShortCut: the keys that can be hotkeys.</summary>
    public partial class POSShortCut
    {
        /// <summary>The hotkey layout (POSShortCutLayout) as XML.</summary>
        public string ShortCutClass { get; set; }

        /// <summary>Letters, digits and function keys can be hotkeys.</summary>
        public static bool CheckingPLUKey(int keyValue)
        {
            return CheckingAlphabet(keyValue)
                || (keyValue >= (int)Keys.D0 && keyValue <= (int)Keys.D9)
                || (keyValue >= (int)Keys.F1 && keyValue <= (int)Keys.F12);
        }

        public static bool CheckingAlphabet(int keyValue)
        {
            return keyValue >= (int)Keys.A && keyValue <= (int)Keys.Z;
        }
    }

    public partial class LoginPOS
    {
        /// <summary>The till's hotkeys.</summary>
        public POSShortCutLayout PLUSet { get; set; }
    }

    public partial class LoginLanguage
    {
        /// <summary>The edition of the language in use (LanguageField names it); English when it names none.</summary>
        public E_Language UseLanguageEnum
        {
            get
            {
                E_Language language;
                return Enum.TryParse(LanguageField, true, out language) ? language : E_Language.English;
            }
        }
    }

    public partial class LoginEmployee
    {
        /// <summary>The key switches the input language (Alt+Shift, Ctrl+Shift): it is left to the system, nothing is typed.</summary>
        public bool CheckUserLanguageDefine(KeyEventArgs e)
        {
            return e.Shift && (e.Alt || e.Control) && (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu || e.KeyCode == Keys.ControlKey);
        }
    }

    /// <summary>
    /// The layout of the scale's (weight) barcodes: prefix (one of CodeVal1-3, CodeGuNo digits),
    /// item code (ItemCodeNo digits), weight (WeightNo digits), amount (AmtNo digits) and a check
    /// digit. The store sets the lengths; none set, no barcode is taken as a scale's.
    /// </summary>
    public partial class LoginSystem
    {
        public int CodeGuNo { get; set; }
        public int ItemCodeNo { get; set; }
        public int WeightNo { get; set; }
        public int AmtNo { get; set; }
        public string CodeVal1 { get; set; }
        public string CodeVal2 { get; set; }
        public string CodeVal3 { get; set; }

        /// <summary>The most digits an amount typed on the till has; longer numbers are codes (barcodes).</summary>
        public int AmountDigitLength { get; set; } = 9;

        /// <summary>
        /// The number is short enough to be an amount typed on the till, not a code: at most
        /// AmountDigitLength digits; pointCount above 0 also allows at most that many decimals.
        /// </summary>
        public bool CheckDigitLength(object value, int pointCount)
        {
            string number = Retail.Util.ConvertUtil.Instance.ToString(value).Trim().TrimStart('-', '+');
            if (number.Length == 0) return false;
            int point = number.IndexOf('.');
            int digits = number.Length - (point >= 0 ? 1 : 0);
            if (digits > AmountDigitLength) return false;
            return pointCount <= 0 || point < 0 || number.Length - point - 1 <= pointCount;
        }
    }
}
