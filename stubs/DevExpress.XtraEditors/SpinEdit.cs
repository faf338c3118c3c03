// Stands in for DevExpress XtraEditors' spin editor as a plain WinForms text box holding a decimal value: the text
// shows the value through the mask's numeric format, typed text becomes the value on leaving, the Up and Down keys
// spin the value by one, and Enter moves on to the next control when asked.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : TextBox
    {
        private object editValue = 0M;
        private BorderStyles borderStyle;

        public SpinEdit()
        {
            Properties.Buttons.Add(new EditorButton());
            Text = FormatValue(editValue);
        }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();

        public bool EnterMoveNextControl { get; set; }

        protected bool IsDesignMode => DesignMode;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                Text = FormatValue(value);
                OnEditValueChanged();
            }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Runs once the editor is created on its form.</summary>
        protected virtual void OnLoaded()
        {
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnLoaded();
        }

        /// <summary>Steps the value by one unless a handler marked the spin handled.</summary>
        protected virtual void OnSpin(SpinEventArgs e)
        {
            if (!e.Handled)
                EditValue = Convert.ToDecimal(EditValue) + (e.IsSpinUp ? 1M : -1M);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                OnSpin(new SpinEventArgs(e.KeyCode == Keys.Up));
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && EnterMoveNextControl)
            {
                Parent?.SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>Typed text becomes the value; text that is no number puts the value's text back.</summary>
        protected override void OnLeave(EventArgs e)
        {
            decimal value;
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                EditValue = value;
            else if (Properties.Mask.BeepOnError)
                System.Media.SystemSounds.Beep.Play();
            Text = FormatValue(EditValue);
            base.OnLeave(e);
        }

        /// <summary>Takes the caret out of the way: nothing stays selected and it sits after the text.</summary>
        public void HideCaret()
        {
            Select(Text.Length, 0);
        }

        private string FormatValue(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            decimal number = Convert.ToDecimal(value);
            return Properties.Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Properties.Mask.EditMask)
                ? number.ToString(Properties.Mask.EditMask, CultureInfo.CurrentCulture)
                : number.ToString(CultureInfo.CurrentCulture);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Style3D }

    public enum EditValueChangedFiringMode { Default, Buffered }

    public class SpinEventArgs : HandledEventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; }
    }

    public class EditorButton
    {
        public bool Visible { get; set; } = true;
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        /// <summary>A .NET numeric format string for the value.</summary>
        public string EditMask { get; set; }

        public bool BeepOnError { get; set; }

        public bool SaveLiteral { get; set; } = true;

        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public MaskProperties Mask { get; } = new MaskProperties();

        public decimal MaxValue { get; set; }

        public decimal MinValue { get; set; }

        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
    }
}
