/*
 * Holds one grid row per server and, in a second role, the user's credentials. Form1 binds a
 * BindingList of these to the grid, whose columns read ServerName, ConnectionUpdate, StatusUpdate
 * and ExportData by name. The connect handler fills a separate instance with only UserName,
 * Password and DomainName.
 */
using System.Management;

namespace Snmpenabler
{
    class AddData
    {
        private string serverName, userName, password, domainName;
        private string connectionUpdate, statusUpdate, exportData;
        private ManagementScope scope;

        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string DomainName
        {
            get { return domainName; }
            set { domainName = value; }
        }

        public ManagementScope Scope
        {
            get { return scope; }
            set { scope = value; }
        }

        /// <summary>
        /// Form1's enable handler acts only on rows whose value is exactly "Connected".
        /// </summary>
        public string ConnectionUpdate
        {
            get { return connectionUpdate; }
            set { connectionUpdate = value; }
        }

        public string StatusUpdate
        {
            get { return statusUpdate; }
            set { statusUpdate = value; }
        }

        public string ExportData
        {
            get { return exportData; }
            set { exportData = value; }
        }
    }
}
