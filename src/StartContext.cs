/*
 * Runs the interactive application: it shows the main form and keeps the message loop alive until
 * every form it counted has closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Events
{
    class StartContext : ApplicationContext
    {
        /// <summary>
        /// Counts the forms this context is still waiting on. Only the main form is added, so
        /// closing it ends the loop.
        /// </summary>
        private Int32 formCount;
        private MainFrm mainFrm;

        public StartContext()
        {
            formCount = 0;

            // Handle the ApplicationExit event to know when the application is exiting.
            Application.ApplicationExit += new EventHandler(this.OnApplicationExit);

            // Create the main form used in this application 
            mainFrm = new MainFrm();
            mainFrm.Closed += new EventHandler(OnFormClosed);
            mainFrm.Closing += new System.ComponentModel.CancelEventHandler(OnFormClosing);

            formCount = formCount + 1;
            mainFrm.Show();
        }

        private void OnApplicationExit(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, CancelEventArgs e)
        {
        }

        private void OnFormClosed(object sender, EventArgs e)
        {
            formCount = formCount - 1;
            // ExitThread ends the message loop started by Application.Run, which lets Main return.
            if (formCount == 0)
            {
                ExitThread();
            }
        }
    }
}
