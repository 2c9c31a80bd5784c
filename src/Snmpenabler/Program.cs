/*
 * Starts the application's main form and allows only one running instance per machine.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Snmpenabler
{
    static class Program
    {
        static string GUID = "76734a5b-3f36-4604-90b5-7db3e30d89cd";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The Global\ prefix makes the named mutex visible across sessions. WaitOne(0) tests
            // it without waiting, so a second instance gets false, shows a message and exits. The
            // using block holds the mutex while the form runs.
            using (Mutex mutex = new Mutex(false, "Global\\" + Program.GUID))
            {
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show("WelreRel Free Windows SNMP Enabler is already running.");
                    return;
                }
                else
                {
                    GC.Collect();

                    Application.Run(new Snmpenabler.Form1());
                }
            }
        }
    }
}
