using System.Threading;
using System.Windows.Forms;

namespace Retail.Object
{
    /// <summary>
    /// A "please wait" box shown on its own thread while the calling thread works (a PIN pad read,
    /// a backup, an e-invoice request); Close takes it down.
    /// </summary>
    public static class UWaitMessageBoxThread
    {
        private static Form m_Form;
        private static readonly object m_Lock = new object();

        /// <summary>Shows the message; topMost keeps the box above the other windows, showProgress adds a running bar.</summary>
        public static void Show(string message, bool topMost, bool showProgress)
        {
            Close(topMost);
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                Form form = new Form
                {
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    ControlBox = false,
                    StartPosition = FormStartPosition.CenterScreen,
                    ShowInTaskbar = false,
                    TopMost = topMost,
                    Width = 360,
                    Height = showProgress ? 140 : 110,
                };
                form.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
                if (showProgress)
                {
                    form.Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom });
                }
                form.Shown += (s, e) => shown.Set();
                lock (m_Lock)
                {
                    m_Form = form;
                }
                Application.Run(form);
            })
            { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            shown.WaitOne(5000);
        }

        /// <summary>Takes the box down, if one is shown.</summary>
        public static void Close(bool topMost)
        {
            Form form;
            lock (m_Lock)
            {
                form = m_Form;
                m_Form = null;
            }
            if (form != null && form.IsHandleCreated)
            {
                form.BeginInvoke(new MethodInvoker(form.Close));
            }
        }
    }
}
