/*
 * Drives Form1 through its internal controls with PerformClick and reads grid cells by row and
 * column index. Because connect and enable run on pool threads, the results are awaited with
 * Wait.For.
 */
using Xunit;

namespace Snmpenabler.Tests
{
    public class Form1Tests
    {
        static Form1 AddServers(params string[] names)
        {
            Form1 form = new Form1();
            // The form is shown so it has a handle for updateRow's BeginInvoke and its buttons are
            // visible, which PerformClick requires.
            form.Show();
            foreach (string name in names)
            {
                form.serverNameTextBox.Text = name;
                form.addButton.PerformClick();
            }
            return form;
        }

        static object Cell(Form1 form, int row, int column)
        {
            // Column indexes follow the designer order: 0 Server, 1 Connection, 2 Status, 3
            // Details.
            return form.dataGridView1.Rows[row].Cells[column].Value;
        }

        [Fact]
        public void AddedNamesBecomeGridRows()
        {
            using (Form1 form = AddServers("alpha", "beta"))
            {
                Assert.Equal(2, form.dataGridView1.Rows.Count);
                Assert.Equal("alpha", Cell(form, 0, 0));
                Assert.Equal("beta", Cell(form, 1, 0));
                Assert.Equal("", form.serverNameTextBox.Text);
            }
        }

        [Fact]
        public void ConnectThenEnableSnmpOnTheConnectedServers()
        {
            Wait.FreshServers();
            // The two loopback names are expected to connect. The unresolvable host and the empty
            // name are not, and their details differ only by a final period.
            using (Form1 form = AddServers("localhost", "127.0.0.2", "no-such-host.invalid", ""))
            {
                form.userNameTextBox.Text = "admin";
                form.passwordTextBox.Text = "secret";
                form.connectButton.PerformClick();
                // Waits for every row's connection result, in whatever order the pool threads
                // finish.
                Wait.For(() => Cell(form, 0, 1) != null && Cell(form, 1, 1) != null && Cell(form, 2, 1) != null && Cell(form, 3, 1) != null);
                for (int row = 0; row < 2; row++)
                {
                    Assert.Equal("Connected", Cell(form, row, 1));
                    Assert.Equal("Connection is successful", Cell(form, row, 3));
                }
                Assert.Equal("Not connected", Cell(form, 2, 1));
                Assert.Equal("The RPC server is unavailable", Cell(form, 2, 3));
                Assert.Equal("Not connected", Cell(form, 3, 1));
                Assert.Equal("The RPC server is unavailable.", Cell(form, 3, 3));

                form.enableButton.PerformClick();
                Wait.For(() => Cell(form, 0, 2) != null && Cell(form, 1, 2) != null);
                for (int row = 0; row < 2; row++)
                {
                    Assert.Equal("Service started", Cell(form, row, 2));
                    Assert.Equal("SNMP service is installed and started.", Cell(form, row, 3));
                }
                // Enable skips rows not marked "Connected", so their Status stays null.
                Assert.Null(Cell(form, 2, 2));
                Assert.Null(Cell(form, 3, 2));
            }
        }
    }
}
