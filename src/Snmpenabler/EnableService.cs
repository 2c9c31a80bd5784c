/*
 * Runs a DISM command that enables the SNMP feature on the machine behind ad.Scope by calling WMI
 * Win32_Process.Create, then waits up to timevalue seconds for a Win32_ProcessStopTrace event for
 * that process id. ProcessStopEventArrived runs on the watcher's thread, records the exit code,
 * sets EventArrived and signals mre, which releases the wait in ExecuteRemoteProcessWMI. On
 * timeout or error the process is terminated if still found, and the presence of a service named
 * SNMP decides the reported result. Callers must assign ad and timevalue and attach a statusupdate
 * handler first, because results are written into ad and passed to that handler.
 */
using System;
using System.Management;
using System.Security.Principal;
using System.Threading;

namespace Snmpenabler
{
    class EnableService
    {
        /// <summary>
        /// Process id returned by Create; 0 means no process was created, which the outer catch
        /// uses to choose its branch.
        /// </summary>
        public UInt32 ProcessId ;
        /// <summary>
        /// Stays -1 until a matching stop event supplies the real exit status.
        /// </summary>
        public int ExitCode;
        /// <summary>
        /// True only after the stop event for ProcessId arrived within the wait; forced back to
        /// false on timeout.
        /// </summary>
        public bool EventArrived;
        /// <summary>
        /// Supplies the management scope for every WMI call and carries the StatusUpdate and
        /// ExportData strings handed to handlers.
        /// </summary>
        public AddData ad;
        /// <summary>
        /// Wait time in seconds; 120 gives a 120000 ms wait, and in the error path a sleep of
        /// 120000 - 30000 = 90000 ms.
        /// </summary>
        public int timevalue;

        /// <summary>
        /// Explicit accessors store handlers in this field so the class can invoke the combined
        /// delegate directly.
        /// </summary>
        private StatusUpdate statusHandler;

        public event StatusUpdate statusupdate
        {
            add { statusHandler = (StatusUpdate)Delegate.Combine(statusHandler, value); }
            remove { statusHandler = (StatusUpdate)Delegate.Remove(statusHandler, value); }
        }

        /// <summary>
        /// The watcher query has no filter, so stop events for every process in the scope arrive
        /// here and only the one whose id matches ProcessId is used.
        /// </summary>
        public void ProcessStopEventArrived(object sender, EventArrivedEventArgs e)
        {
            // The property value is a boxed uint, so it must be unboxed as uint before any
            // conversion to int.
            if ((uint)e.NewEvent.Properties["ProcessId"].Value == ProcessId)
            {
                Console.WriteLine("Process: {0}, Stopped with Code: {1}", (int)(uint)e.NewEvent.Properties["ProcessId"].Value,
                                                              (int)(uint)e.NewEvent.Properties["ExitStatus"].Value);
                ExitCode = (int)(uint)e.NewEvent.Properties["ExitStatus"].Value;
                EventArrived = true;
                // ExitCode and EventArrived are written before Set so the waiting thread reads
                // them once WaitOne returns.
                mre.Set();
            }
        }

        public string commandLine = "dism /online /enable-feature /featurename:SNMP";
        public ManualResetEvent mre = new ManualResetEvent(false);

        public EnableService()
        {
            ProcessId = 0;
            ExitCode = -1;
            EventArrived = false;
        }

        /// <summary>
        /// Executes the remote process with WMI
        /// </summary>
        
        public void ExecuteRemoteProcessWMI()
        {
            try
            {

                ObjectGetOptions objectGetOptions = new ObjectGetOptions();

                // Binds to the Win32_Process class in the target scope so its static Create method
                // can be invoked.
                using (ManagementClass processClass = new ManagementClass(ad.Scope, new ManagementPath("Win32_Process"), objectGetOptions))
                {
                    using (ManagementBaseObject inParams = processClass.GetMethodParameters("Create"))
                    {
                        inParams["CommandLine"] = commandLine;

                        try
                        {
                            // Create returns an out-parameter object holding returnValue and, on
                            // success, processId.
                            using (ManagementBaseObject outParams = processClass.InvokeMethod("Create", inParams, null))
                            {

                                // A nonzero returnValue means no process started, so failure is
                                // reported and no wait begins.
                                if ((uint)outParams["returnValue"] != 0)
                                {
                                    ad.StatusUpdate = "Service not started";
                                    ad.ExportData = "SNMP installation failed.";
									 statusHandler(ad);
                                    return;
                                }

                                // The id must be stored before the watcher starts, since the event
                                // handler compares against it.
                                ProcessId = (uint)outParams["processId"];

                            }

                        }
                        catch (Exception)
                        {
                            // Failure of the Create call itself is reported here; the return skips
                            // the outer catch, and ProcessId is still 0.
                            ad.StatusUpdate = "Service not started";
                            ad.ExportData = "Error while installing SNMP service.";
                            statusHandler(ad);
                            return;
                        }
						
                    }
                }

                WqlEventQuery wqleventquery = new WqlEventQuery("Win32_ProcessStopTrace");
                using (ManagementEventWatcher wmieventwatcher = new ManagementEventWatcher(ad.Scope, wqleventquery))
                {

                    wmieventwatcher.EventArrived += ProcessStopEventArrived;
                    wmieventwatcher.Start();
                    Console.WriteLine("++++++++++Time Value is : {0}",timevalue);
                    // Blocks up to timevalue * 1000 ms; returns false on timeout and true once the
                    // handler calls mre.Set.
                    if (!mre.WaitOne(timevalue * 1000, false))
                    {
                        wmieventwatcher.Stop();
                        EventArrived = false;
                    }
                    else
                    {
                        wmieventwatcher.Stop();
                    }
                }
                // Timeout path: find the process by id, terminate it, then judge success by
                // whether the SNMP service exists.
                if (!EventArrived)
                {

                    SelectQuery searchprocessquery = new SelectQuery(string.Format("Select * from Win32_Process where ProcessId = {0}", ProcessId));

                    using (ManagementObjectSearcher searchProcess = new ManagementObjectSearcher(ad.Scope, searchprocessquery))
                    {
                        // If the process has already gone, the query finds nothing, the loop body
                        // never runs and no status is sent.
                        foreach (ManagementObject obj in searchProcess.Get())
                        {
                            obj.InvokeMethod("Terminate", null);
                            obj.Dispose();
                            ObjectQuery query = new ObjectQuery("select * from Win32_Service where name ='SNMP'");

                            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ad.Scope, query);

                            ManagementObjectCollection collection = searcher.Get();

                            // Only the existence of a service named SNMP is checked, not whether
                            // it is running; exactly one match counts as success.
                            if (collection.Count == 1)
                            {
                                ad.StatusUpdate = "Service started";
                                ad.ExportData = "SNMP service is installed and started.";
								 statusHandler(ad);
                            }
                            else
                            {
                                ad.StatusUpdate = "Service not started";
                                ad.ExportData = "Timeout error : SNMP installation failed.";
								 statusHandler(ad);
                            }
                            Console.WriteLine("process " + commandLine+ " timed out and was killed on");

                        }
                    }

                }
                else
                {
                    // The stop event arrived in time, so the exit status alone decides: 0 is
                    // success, any other value is failure.
                    if (ExitCode != 0)
                    {
                        ad.StatusUpdate = "Service not started";
                        ad.ExportData = "Interrupt error : SNMP installation failed.";
						 statusHandler(ad);
                        Console.WriteLine("process " + commandLine + " exited with exit code" + ExitCode);
                    }
                    else
                    {
                       
                        Console.WriteLine("Process Exixted with exit Code 0");
                         ad.ExportData = "SNMP service is installed and started.";
                        ad.StatusUpdate = "Service started";
						 statusHandler(ad);
                    }
                }
            }
            catch (Exception ex)
            {
                // A nonzero ProcessId means the exception came after Create succeeded, so the
                // process may still be running.
                if (ProcessId != 0)
                {

                    SelectQuery searchprocessquery = new SelectQuery(string.Format("Select * from Win32_Process where ProcessId = {0}", ProcessId));

                    using (ManagementObjectSearcher searchProcess = new ManagementObjectSearcher(ad.Scope, searchprocessquery))
                    {
                        using (ManagementObjectCollection processCollection = searchProcess.Get())
                        {
                        // Process no longer exists: report the text before the first period of the
                        // exception message, e.g. "Timed out. Retry" gives "Timed out".
                        if (processCollection.Count == 0)
                        {

                            string[] msg = ex.Message.Split('.');
                            ad.StatusUpdate = "Service not started";
                            ad.ExportData = msg[0];
                             statusHandler(ad);
                        }
                        else
                        {
                            Console.WriteLine("Inside form1 ExecuteRemoteProcessWmi call method:  {0} ", ex.Message);
                            Console.WriteLine("+++++Fail time : {0}",(timevalue*1000-30000));
                            // Waits 30 seconds less than the timeout, floored at zero; timevalue
                            // 20 gives -10000, so no sleep.
                            Thread.Sleep(Math.Max(0, timevalue*1000-30000));
                            SelectQuery searchprocess = new SelectQuery(string.Format("Select * from Win32_Process where ProcessId = {0}", ProcessId));

                            using (ManagementObjectSearcher searchProcessthread = new ManagementObjectSearcher(ad.Scope, searchprocess))
                            {
                                using (ManagementObjectCollection processCollection1 = searchProcessthread.Get())
                                {
                                // Still running after the sleep: terminate it and check the
                                // service, as in the timeout path.
                                if (processCollection1.Count == 1)
                                {
                                    SelectQuery searchprocess1 = new SelectQuery(string.Format("Select * from Win32_Process where ProcessId = {0}", ProcessId));

                                    using (ManagementObjectSearcher searchProcess1 = new ManagementObjectSearcher(ad.Scope, searchprocess1))
                                    {
                                        foreach (ManagementObject obj in searchProcess1.Get())
                                        {
                                            obj.InvokeMethod("Terminate", null);
                                            obj.Dispose();
                                            ObjectQuery query = new ObjectQuery("select * from Win32_Service where name ='SNMP'");

                                            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ad.Scope, query);

                                            ManagementObjectCollection collection = searcher.Get();

                                            if (collection.Count == 1)
                                            {
                                                ad.StatusUpdate = "Service started";
                                                ad.ExportData = "SNMP service is installed and started.";
												 statusHandler(ad);
                                            }
                                            else
                                            {
                                                ad.StatusUpdate = "Service not started";
                                                ad.ExportData = "Timeout error : SNMP installation failed.";
												 statusHandler(ad);
                                            }
                                            Console.WriteLine("process " + commandLine + " timed out and was killed on");

                                        }
                                    }
                                }
                                else
                                {
                                    // The process ended on its own but its exit code is unknown
                                    // here, so the service's existence decides.
                                    ObjectQuery query = new ObjectQuery("select * from Win32_Service where name ='SNMP'");

                                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(ad.Scope, query);

                                    ManagementObjectCollection collection = searcher.Get();

                                    if (collection.Count == 1)
                                    {
                                        ad.StatusUpdate = "Service started";
                                        ad.ExportData = "SNMP service is installed and started.";
										 statusHandler(ad);
                                    }
                                    else
                                    {
                                        ad.StatusUpdate = "Service not started";
                                        ad.ExportData = "Timeout error : SNMP installation failed.";
										 statusHandler(ad);

                                    }
                                    Console.WriteLine("process " + commandLine + " timed out and was killed on");
                                }
                                }
                            }
                        }
                        }
                    }
                }
                else
                {

                    // No process was created, so only the first sentence of the exception message
                    // is reported.
                    string[] msg = ex.Message.Split('.');
                    ad.StatusUpdate = "Service not started";
                    ad.ExportData = msg[0];
                    statusHandler(ad);
                    return;
                }
            }
        }
        /// <summary>
        /// Handlers receive the same AddData instance whose status strings were just set.
        /// </summary>
        public delegate void StatusUpdate(AddData ad);
    }
}
