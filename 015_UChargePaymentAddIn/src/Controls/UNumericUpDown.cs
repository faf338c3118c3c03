/*
 * Provides a DevExpress SpinEdit for numeric input whose edit mask, value bounds, focus styling
 * and spin buttons are driven by designer properties. When the editor loads, it builds its mask
 * from NumericPoint through SetNumericPoint and PointFormat, and shows or hides the buttons
 * according to IsUseSpinButton. Every value change is clamped to MinValue and MaxValue, and a
 * bound of 0 counts as unset. For Amount and Tax, typed digits shift in from the right with two
 * fixed decimals. Most handlers show caught exceptions in a message box or swallow them instead of
 * passing them on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Drawing;
using SpinEvent = DevExpress.XtraEditors.Controls.SpinEventArgs;

namespace UChargePaymentAddIn.Controls
{
    public class UNumericUpDown : SpinEdit
    {
        #region Event<==============================================================================

        /// <summary>
        /// Runs once the editor has loaded, so the mask follows whatever NumericPoint was at that
        /// moment. Changing NumericPoint later rebuilds nothing unless SetNumericPoint is called
        /// again.
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                base.OnLoaded();
                //EditMask을 설정합니다.
                this.SetNumericPoint();

                this.BackColor = System.Drawing.Color.Empty;


                // Applies IsUseSpinButton to every button in the collection, not only the spin
                // buttons.
                for (int i = 0; i < this.Properties.Buttons.Count; i++)
                {
                    this.Properties.Buttons[i].Visible = this.IsUseSpinButton;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnSpin(SpinEvent e)
        {
            try
            {
                // The handled flag is set before the base call, so the base and any Spin handlers
                // see it; while spin buttons are off, each spin arrives marked handled.
                e.Handled = !this.IsUseSpinButton;
                base.OnSpin(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            try
            {
                base.OnEnter(e);
                // The background becomes FocusColor; while FocusColor is Empty, the default
                // background stays.
                this.BackColor = this.FocusColor == System.Drawing.Color.Empty ? System.Drawing.Color.Empty : this.FocusColor;

                // Entering gives a 3D border and leaving removes the border, unless
                // IsNoUseFocusBorder is true, in which case the border style is not touched.
                if (this.IsNoUseFocusBorder == false)
                {
                    this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
                }
            }
            catch
            { }
        }

        protected override void OnLeave(EventArgs e)
        {
            try
            {
                base.OnLeave(e);
                this.BackColor = System.Drawing.Color.Empty;
                
                if(this.IsNoUseFocusBorder == false)
                {
                    this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// A bound of 0 counts as unset, so with MinValue 0 a value of -5 is kept, while with
        /// MaxValue 100 a value of 150 becomes 100. Writing EditValue here raises this handler
        /// again, which then finds the value within bounds and stops. A null EditValue converts to
        /// 0.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            try
            {
                base.OnEditValueChanged();

                //최대값을 확인합니다.
                if (this.Properties.MaxValue != 0M && Convert.ToDecimal(this.EditValue) > this.Properties.MaxValue)
                {
                    this.EditValue = this.Properties.MaxValue;
                }

                //최소값을 확인합니다.
                if (this.Properties.MinValue != 0M && Convert.ToDecimal(this.EditValue) < this.Properties.MinValue)
                {
                    this.EditValue = this.Properties.MinValue;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Only Amount and Tax get right-to-left digit entry. For them the '.' key is swallowed,
        /// and any other non-digit is left to the base handling.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            try
            {
                base.OnKeyPress(e);

                //소숫점관련 처리
                if (this.NumericPoint != E_NumericPoint.Amount && this.NumericPoint != E_NumericPoint.Tax) return;
                if (e.KeyChar == '.') { e.Handled = true; return; }
                if (Char.IsDigit(e.KeyChar) == false) return;
              

                // When all the text is selected, typing starts again from zero instead of
                // extending the old value.
                if (this.Text.Length == this.SelectionLength)
                {
                    this.EditValue = 0;
                }

                // Shifts the value two places left, appends the digit and shifts back: text 12.34
                // with key 5 gives 1234, then 12345, then 123.45. The {0:0} format rounds away any
                // further decimals.
                decimal over = Convert.ToDecimal(this.Text) * Convert.ToDecimal(Math.Pow(10, this.NumericPoint == E_NumericPoint.Amount ? 2 : 2));
                string value = string.Format("{0:0}{1}", over, e.KeyChar.ToString());
                this.EditValue = Convert.ToDecimal(value) / Convert.ToDecimal(Math.Pow(10, this.NumericPoint == E_NumericPoint.Amount ? 2 : 2));
                this.HideCaret();

                // The value has already been set here, so the key is marked handled to stop
                // further default processing of it.
                e.Handled = true;
            }
            catch
            { }
        }

        #endregion

        #region Property<===========================================================================
    
        [Category("JalvaNiaProperty")]
        [Description("No Enter : true로 지정되면 Enter -> Tab 기능.")]
        public bool EnterNextFocus
        {
            get { return this.EnterMoveNextControl; }
            set { this.EnterMoveNextControl = value; }
        }

        [Category("JalvaNiaProperty")]
        [Description("FocusColor : 포커스를 가질때의 색상. get, set")]
        public Color FocusColor { get; set; }

        [Category("JalvaNiaProperty")]
        [Description("NumericPoint : 값 타입을 지정합니다. get, set")]
        public E_NumericPoint NumericPoint { get; set; }

        [Category("JalvaNiaProperty")]
        [Description("포커스를 가질때 BorderStyle을 적용")]
        public bool IsNoUseFocusBorder { get; set; }

        [Category("JalvaNiaProperty")]
        [Description("IsInitiate : true로 지정되면 초기화 기능을 사용합니다.")]
        public bool IsInitiate { get; set; }

        [Category("JalvaNiaProperty")]
        [Description("IsUseSpinButton : Spin버튼을 사용할지 유무")]
        [Browsable(true)]
        public bool IsUseSpinButton { get; set; }

        [Category("JalvaNiaProperty")]
        [Description("연관되어진 객체를 담는 프로퍼티")]
        public List<object> TagExtend { get; set; }

        [Category("JalvaNiaProperty")]
        [Description("Tag Infomation 정보1")]
        public string TagInfomation1 { get; set; }

        [Category("JalvaNiaProperty")]
        [Description("Tag Infomation 정보2")]
        public string TagInfomation2 { get; set; }

        [Category("JalvaNiaProperty")]
        [Description("Language Code : 지정된 Language Code를 저장합니다. get, set")]
        public string LanguageCode { get; set; }

        #endregion

        #region Function<===========================================================================
        /// <summary>
        /// true가 되면 Container안에 숫자필드는 체크하지 않는다. 
        /// IUGridNumeric에서만 true 나머지는 false
        /// </summary>
        [Browsable(false)]
        public bool IsContainer()
        {
            return false;
        }

        /// <summary> 
        /// IsInitiate의 값이 true일 경우 0을 세팅해준다.  
        /// </summary>
        public void Initiate()
        {
            try
            {
                // The change-firing mode is reset to Default before the value is zeroed. Zeroing
                // happens only when IsInitiate is true, which the parameterless constructor sets.
                if (this.Properties.EditValueChangedFiringMode !=  DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default)
                {
                    this.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
                }

                if (IsInitiate == true)
                {
                    this.EditValue = 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 화면표시 정보를 반환한다. String 타입
        /// </summary>
        public void SetText()
        {
            try
            {
                if (String.IsNullOrEmpty(this.LanguageCode) == true)
                {
                    return;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 지정되어진 LanguageCode에 해당하는 Label에 값을 세팅한다.
        /// </summary>
        public void SetCode()
        {
            try
            {
                // A null or empty LanguageCode leaves Text unchanged; otherwise the code itself
                // becomes the Text.
                if (String.IsNullOrEmpty(this.LanguageCode) == true)
                {
                    return;
                }
                this.Text = this.LanguageCode;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 화면 상에 표시되는 폰트를 지정한다.
        /// </summary>
        public void SetFont(string fontname)
        {
            try
            {
                if (String.IsNullOrEmpty(fontname) == true)
                {
                    return;
                }
                // The font is rebuilt only when the name differs, and it keeps the current size
                // and style.
                if (this.Font.Name.Equals(fontname) == false)
                {
                    this.Font = new Font(fontname, this.Font.Size, this.Font.Style);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 지정된 E_NumericPoint의 타입으로 소숫점 자리를 구한다.
        /// 
        /// </summary>
        public void SetNumericPoint()
        {
            string formatmask = "0";
            try
            {
                // Default returns before the mask and MaxValue are touched. Amount, Tax and
                // TaxRate pass MemberPoint to PointFormat, so their integer part uses the grouped
                // mask: Amount becomes ###,###,###,###,###,###,###,##0.00, and TaxRate gets the
                // same mask with .000.
                switch (this.NumericPoint)
                {
                    case UNumericUpDown.E_NumericPoint.Quantity:
                        formatmask = this.PointFormat(UNumericUpDown.E_NumericPoint.Quantity, 0);
                        break;
                    case UNumericUpDown.E_NumericPoint.MemberPoint:
                        formatmask = this.PointFormat(UNumericUpDown.E_NumericPoint.MemberPoint, 0);
                        break;
                    case UNumericUpDown.E_NumericPoint.Amount:
                        formatmask = this.PointFormat(UNumericUpDown.E_NumericPoint.MemberPoint, 2);
                        break;
                    case UNumericUpDown.E_NumericPoint.Tax:
                        formatmask = this.PointFormat(UNumericUpDown.E_NumericPoint.MemberPoint, 2);
                        break;
                    case UNumericUpDown.E_NumericPoint.TaxRate:
                        formatmask = this.PointFormat(UNumericUpDown.E_NumericPoint.MemberPoint, 3);
                        break;
                    default:
                        return;
                }

                this.Properties.Mask.EditMask = formatmask;

                // A MaxValue of 0 would count as unset in OnEditValueChanged, so an upper limit of
                // 999999999999 is put in its place; a nonzero MaxValue is kept.
                if (this.Properties.MaxValue == 0)
                {
                    this.Properties.MaxValue = 999999999999;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 숫자 포멧을 반환한다.
        /// string format = uNumericUpDown1.PointFormat(UNumericUpDown.E_NumericPoint.Amount, 2);
        /// </summary>
        public string PointFormat(UNumericUpDown.E_NumericPoint point, int count)
        {
            string formatmask = "";
            try
            {
                // Each listed type maps to its integer mask; a type that is not listed, such as
                // Default, leaves the mask empty.
                switch (point)
                {
                    case UNumericUpDown.E_NumericPoint.Quantity:        //수량
                        formatmask = "###,###,###,###,###,###,###,##0";
                        break;
                    case UNumericUpDown.E_NumericPoint.MemberPoint:     //Member
                        formatmask = "###,###,###,###,###,###,###,##0";
                        break;
                    case UNumericUpDown.E_NumericPoint.Amount:          //금액
                        formatmask = "###,###,###,###,###,###,###,##0";
                        break;
                    case UNumericUpDown.E_NumericPoint.Tax:             //부가세
                        formatmask = "###,###,###,###,###,###,###,##0";
                        break;
                    case UNumericUpDown.E_NumericPoint.TaxRate:         //부가세 율
                        formatmask = "##0";
                        break;
                }

                // Adds a point followed by count zeros, so TaxRate with count 3 gives ##0.000; a
                // count of 0 or less adds nothing.
                if (count > 0)
                {
                    formatmask += ".";
                    for (int i = 0; i < count; i++)
                    {
                        formatmask += "0";
                    }
                }
            }
            catch
            {
                throw;
            }
            return formatmask;
        }
        #endregion

        #region EnumMember<=========================================================================
        /// <summary>
        /// 금액, 세금, 주문단가, 주문수량, 세율, 포인트
        /// </summary>
        [Serializable()]
        public enum E_NumericPoint
        {
            ///Object(초기값)
            Default,                                                      
            ///수량
            Quantity,                                                  
            ///Member
            MemberPoint,                                                      
            ///금액
            Amount,                                                  
            ///부가세 율
            TaxRate,
            ///부가세
            Tax
        }
        #endregion

        public UNumericUpDown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the control to the given container, and outside design mode turns on double
        /// buffering. This constructor does not call InitializeComponent, so IsInitiate,
        /// EnterNextFocus, Anchor and the mask options keep their type defaults.
        /// </summary>
        public UNumericUpDown(System.ComponentModel.IContainer container)
        {
            try
            {
                container.Add(this);

                if (this.IsDesignMode == true)
                {
                    return;
                }

                SetDoubleBuffer();
            }
            catch
            {
                throw;
            }
        }

        #region private<============================================================================
        /// <summary>
        /// Sets the defaults: IsInitiate and EnterNextFocus on, NumericPoint Default so that no
        /// mask is built on load, and the mask used as the display format without literals saved
        /// into the value.
        /// </summary>
        private void InitializeComponent()
        {
            this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.IsInitiate = true;
            this.EnterNextFocus = true;
            this.NumericPoint = UNumericUpDown.E_NumericPoint.Default;
            this.Properties.Mask.BeepOnError = true;
            this.Properties.Mask.SaveLiteral = false;
            this.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.Properties.AppearanceDisabled.ForeColor = Color.DimGray;
        }

        private void SetDoubleBuffer()
        {
            try
            {
                // ResizeRedraw repaints the control on resize, and AllPaintingInWmPaint with
                // OptimizedDoubleBuffer paints it through an off-screen buffer; UpdateStyles
                // applies the new styles at once.
                this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
                this.UpdateStyles();
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
