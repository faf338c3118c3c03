using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// Answers the message boxes a business class opens while it runs, as a user would: each open
    /// window is closed by its default button (Yes / OK). Dispose to stop.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private volatile bool m_Stop;
        private readonly Thread m_Thread;

        public Dialogs()
        {
            m_Thread = new Thread(() =>
            {
                while (!m_Stop)
                {
                    Thread.Sleep(100);
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        try
                        {
                            if (form.IsHandleCreated && form.Visible && form.Modal)
                                form.BeginInvoke((Action)(() => { if (form.AcceptButton != null) form.AcceptButton.PerformClick(); else form.DialogResult = DialogResult.OK; }));
                        }
                        catch (Exception) // closed meanwhile
                        {
                        }
                    }
                }
            }) { IsBackground = true };
            m_Thread.Start();
        }

        public void Dispose()
        {
            m_Stop = true;
            m_Thread.Join();
        }
    }
}
