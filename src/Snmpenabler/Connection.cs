/*
 * Connects to the WMI root\cimv2 namespace of one server and reports the outcome through an event.
 * A caller fills ad with the target and credentials with the login, subscribes to
 * datagridviewupdate, and then calls connecttoserver. On success the opened ManagementScope is
 * stored back on ad. On either outcome, ad's status text is set before the event is raised with
 * it.
 */
using System;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace Snmpenabler
{
    class Connection
    {
        public AddData ad = null;
        public AddData credentials = null;
        public delegate void DataGridViewUpdata(AddData ad);
        public event DataGridViewUpdata datagridviewupdate = null;

        custommessagebox cs = new custommessagebox();

        ConnectionOptions options = null;
        ManagementScope scope = null;
        /// <summary>
        /// Shows the passed string in a message box, then blocks the calling thread for 300000 ms,
        /// which is five minutes.
        /// </summary>
        public void ThreadPoolTest(object o)
        {
            string threadInfo = (string)o;
            MessageBox.Show("ThreadInfo == " + threadInfo);
            Thread.Sleep(300000);
        }

        /// <summary>
        /// ad must be set before this call, since its ServerName is read outside any try.
        /// credentials is read only when the server is remote.
        /// </summary>
        public void connecttoserver()
        {

            Console.WriteLine("Inside Connection +++++++ {0}", ad.ServerName);

            options = new ConnectionOptions();
            options.Impersonation = ImpersonationLevel.Impersonate;
            options.EnablePrivileges = true;

            try
            {
                // Only remote hosts get credentials, an infinite timeout and an NTLM authority. A
                // name that matches this machine or "localhost", ignoring case, connects as the
                // current user with default options.
                if (String.Compare(System.Windows.Forms.SystemInformation.ComputerName, ad.ServerName, true) != 0 && String.Compare("localhost", ad.ServerName, true) != 0)
                {
                    options.Username = credentials.UserName;
                    options.Password = credentials.Password;
                    options.Timeout = ManagementOptions.InfiniteTimeout;
                    if (credentials.DomainName == null)
                        options.Authority = null;
                    else
                        options.Authority = "NTLMDomain:" + credentials.DomainName;

                    scope = new ManagementScope("\\\\" + ad.ServerName + "\\root\\cimv2", options);

                }
                else
                {
                    scope = new ManagementScope("\\\\" + ad.ServerName + "\\root\\cimv2");
                }

                try
                {
                    scope.Connect();
                    ad.Scope = scope;
                    ad.ConnectionUpdate = "Connected";
                    ad.ExportData = "Connection is successful";
                    // Raising the event needs a subscriber. With none, this call throws, the catch
                    // below throws again on its own raise, and the outer catch ends it with a
                    // console line.
                    datagridviewupdate(ad);
                }
                catch(Exception e)
                {
                    // Only the text before the first period is kept, so "Access is denied. (...)"
                    // becomes "Access is denied".
                    string[] word = e.Message.Split('.');
                    Console.WriteLine("Error1: Inside Connection class {0}", word[0]);
                    if (word[0].Equals("Value does not fall within the expected range"))
                    {
                        ad.ConnectionUpdate = "Not connected";
                        ad.ExportData = "The RPC server is unavailable.";
                        datagridviewupdate(ad);
                    }
                    else
                    {
                        ad.ConnectionUpdate = "Not connected";
                        ad.ExportData = word[0];
                        datagridviewupdate(ad);
                    }
                }
            
            }
            catch (Exception e)
            {
                string[] word = e.Message.Split('.');
                Console.WriteLine("Error2: Inside Connection class {0}", word[0]);
            }
        }

        public Connection()
        {

        }
    }
}
