// Stands in for DevExpress XtraEditors' label, text box, progress bars and form as plain WinForms controls: the label
// draws its appearance's image and text, the progress bars are WinForms progress bars set through their
// Properties, the form takes its appearance's font.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        None,
        Horizontal,
    }

    /// <summary>A one-line text box.</summary>
    public class TextEdit : TextBox
    {
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Horizontal;

        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Horizontal: the label is as wide as its text; None: its size is kept.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Image != null)
            {
                Image image = Appearance.Image;
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            }
            Font font = Appearance.Font ?? Font;
            Color color = !Enabled ? SystemColors.GrayText : Appearance.ForeColor.IsEmpty ? ForeColor : Appearance.ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, font, ClientRectangle, color, Appearance.TextOptions.Flags);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get; }

        /// <summary>The bar's value, kept within Minimum and Maximum.</summary>
        public int Position
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            Properties = new RepositoryItemMarqueeProgressBar(this);
        }

        public RepositoryItemMarqueeProgressBar Properties { get; }

        public object EditValue { get; set; }
    }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        protected override void OnLoad(EventArgs e)
        {
            if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            base.OnLoad(e);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings; its appearance and skin are kept as set.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private readonly ProgressBar owner;

        public RepositoryItemProgressBar(ProgressBar owner)
        {
            this.owner = owner;
        }

        public int Minimum { get { return owner.Minimum; } set { owner.Minimum = value; } }

        public int Maximum { get { return owner.Maximum; } set { owner.Maximum = value; } }

        public int Step { get { return owner.Step; } set { owner.Step = value; } }

        /// <summary>Shown as the percentage in the DevExpress bar; the WinForms bar draws no text.</summary>
        public bool ShowTitle { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        private readonly ProgressBar owner;

        public RepositoryItemMarqueeProgressBar(ProgressBar owner)
        {
            this.owner = owner;
        }

        /// <summary>Milliseconds between the marquee's steps.</summary>
        public int MarqueeAnimationSpeed { get { return owner.MarqueeAnimationSpeed; } set { owner.MarqueeAnimationSpeed = value; } }
    }
}
