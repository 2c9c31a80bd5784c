using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Snmpenabler.Tests
{
    static class Wait
    {
        // Runs the UI thread's queue until the condition holds, as the program's message loop would.
        public static void For(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // Fails after 30 seconds rather than hanging the test run.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // A fresh folder for the WMI stand-in's installed services.
        public static void FreshServers()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("WMI_STUB_STATE", folder);
        }
    }
}
