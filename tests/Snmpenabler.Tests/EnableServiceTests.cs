/*
 * Runs Connection and EnableService directly on the calling thread, without the form, and checks
 * the AddData last passed to statusupdate.
 */
using System;
using System.Diagnostics;
using Xunit;

namespace Snmpenabler.Tests
{
    public class EnableServiceTests
    {
        /// <summary>
        /// The callback asserts "Connected" itself, so a failed connection fails the test at once.
        /// </summary>
        static AddData Connected(string server)
        {
            AddData credentials = new AddData();
            credentials.UserName = "admin";
            Connection connection = new Connection();
            connection.ad = new AddData();
            connection.ad.ServerName = server;
            connection.credentials = credentials;
            connection.datagridviewupdate += ad => Assert.Equal("Connected", ad.ConnectionUpdate);
            connection.connecttoserver();
            return connection.ad;
        }

        static AddData Enable(EnableService service, AddData server)
        {
            AddData reported = null;
            service.ad = server;
            // Keeps the last reported row, which stays null if the event never fires.
            service.statusupdate += ad => reported = ad;
            service.ExecuteRemoteProcessWMI();
            return reported;
        }

        [Fact]
        public void DismFailureIsAnInterruptError()
        {
            Wait.FreshServers();
            // commandLine overrides the command run on the server, and this one is expected to be
            // reported as an interrupt error.
            EnableService service = new EnableService { timevalue = 30, commandLine = "dism /online /enable-feature" };
            AddData reported = Enable(service, Connected("localhost"));
            Assert.Equal("Service not started", reported.StatusUpdate);
            Assert.Equal("Interrupt error : SNMP installation failed.", reported.ExportData);
        }

        [Fact]
        public void TimeoutKillsTheCommandThenLooksForTheService()
        {
            Wait.FreshServers();
            EnableService service = new EnableService { timevalue = 1, commandLine = "sleep 30" };
            AddData reported = Enable(service, Connected("localhost"));
            // The 1-second timeout must have killed the command, so looking up its process id
            // throws.
            Assert.Throws<ArgumentException>(() => Process.GetProcessById((int)service.ProcessId));
            Assert.Equal("Service not started", reported.StatusUpdate);
            Assert.Equal("Timeout error : SNMP installation failed.", reported.ExportData);

            AddData installed = Connected("127.0.0.2");
            Enable(new EnableService { timevalue = 30 }, installed);
            reported = Enable(new EnableService { timevalue = 1, commandLine = "sleep 30" }, installed);
            Assert.Equal("Service started", reported.StatusUpdate);
            Assert.Equal("SNMP service is installed and started.", reported.ExportData);
        }
    }
}
