/*
 * Main window where each server typed in becomes a row of a bound list. Connect starts one
 * thread-pool job per row, and Enable SNMP starts one per row whose ConnectionUpdate is exactly
 * "Connected", so Connect has to finish first. The Connection and EnableService workers report
 * back through events that updateRow turns into a grid refresh on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Snmpenabler
{
    public partial class Form1 : Form
    {
        private BindingList<AddData> servers = new BindingList<AddData>();

        public Form1()
        {
            InitializeComponent();
            // Stops the grid from adding a column for each AddData property, so only the designer
            // columns, bound by DataPropertyName, appear.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = servers;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            AddData ad = new AddData();
            ad.ServerName = serverNameTextBox.Text;
            servers.Add(ad);
            serverNameTextBox.Clear();
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            // One credentials object is shared by every server's job, and an empty domain becomes
            // null.
            AddData credentials = new AddData();
            credentials.UserName = userNameTextBox.Text;
            credentials.Password = passwordTextBox.Text;
            credentials.DomainName = domainTextBox.Text == "" ? null : domainTextBox.Text;

            foreach (AddData ad in servers)
            {
                Connection connection = new Connection();
                connection.ad = ad;
                connection.credentials = credentials;
                connection.datagridviewupdate += updateRow;
                ThreadPool.QueueUserWorkItem(delegate { connection.connecttoserver(); });
            }
        }

        private void enableButton_Click(object sender, EventArgs e)
        {
            foreach (AddData ad in servers)
            {
                if (ad.ConnectionUpdate != "Connected")
                    continue;

                EnableService service = new EnableService();
                service.ad = ad;
                service.timevalue = (int)timeoutNumericUpDown.Value;
                service.statusupdate += updateRow;
                ThreadPool.QueueUserWorkItem(delegate { service.ExecuteRemoteProcessWMI(); });
            }
        }

        private void updateRow(AddData ad)
        {
            // Events arrive on pool threads, so the refresh is marshalled to the UI thread, where
            // ResetItem makes the grid reread that row.
            BeginInvoke((MethodInvoker)delegate { servers.ResetItem(servers.IndexOf(ad)); });
        }
    }
}
