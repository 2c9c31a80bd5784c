// Stand-in for Windows' System.Management (WMI), built in its place off Windows (see src/Snmpenabler.csproj).
// It holds only what the SNMP Enabler calls and reaches only this machine: a scope \\SERVER\root\cimv2 connects
// when SERVER resolves to a loopback or own address. Win32_Process.Create runs a real local process through /bin/sh,
// with COMPUTERNAME=SERVER and the dism stand-in (stubs/dism) first on its PATH; Win32_ProcessStopTrace reports those
// processes as they end; Win32_Service finds the services that dism recorded for SERVER in the folder that the
// environment variable WMI_STUB_STATE names (by default wmi-stub in the temp folder).
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Only Impersonate is defined in this stub; the real enum also has Default, Anonymous,
    /// Identify and Delegate.
    /// </summary>
    public enum ImpersonationLevel { Impersonate = 3 }

    public abstract class ManagementOptions
    {
        public static readonly TimeSpan InfiniteTimeout = TimeSpan.MaxValue;
        public TimeSpan Timeout { get; set; }
    }

    public class ConnectionOptions : ManagementOptions
    {
        public ImpersonationLevel Impersonation { get; set; }
        public bool EnablePrivileges { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Authority { get; set; }
    }

    public class ObjectGetOptions { }

    public class ManagementPath
    {
        /// <summary>
        /// The path is ignored in this stub, unlike the real class, which parses and keeps it.
        /// </summary>
        public ManagementPath(string path) { }
    }

    public class ManagementScope
    {
        internal readonly string Server;

        public ManagementScope(string path) : this(path, null) { }

        /// <summary>
        /// The options, user name and password included, are ignored in this stub, while the real
        /// scope keeps them and uses them when it connects.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
            Match match = Regex.Match(path, @"^\\\\([^\\]+)\\root\\cimv2$", RegexOptions.IgnoreCase);
            Server = match.Success ? match.Groups[1].Value : null;
        }

        public void Connect()
        {
            if (Server == null)
                throw new ArgumentException("Value does not fall within the expected range.");
            IPAddress[] own = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address).ToArray();
            try
            {
                if (Dns.GetHostAddresses(Server).Any(a => IPAddress.IsLoopback(a) || own.Contains(a)))
                    return;
            }
            catch (SocketException) { }
            throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
        }

        internal static string StateFolder()
        {
            return Environment.GetEnvironmentVariable("WMI_STUB_STATE") ?? Path.Combine(Path.GetTempPath(), "wmi-stub");
        }
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }

    public class ManagementBaseObject : IDisposable
    {
        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>();

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
            set { Properties[propertyName] = new PropertyData { Value = value }; }
        }

        public void Dispose() { }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal Process process;

        // Win32_Process.Terminate, the only method called on an object.
        public object InvokeMethod(string methodName, object[] args)
        {
            // Any method name kills the process and returns 0 here, unlike the real call, which
            // invokes the named WMI method with its arguments.
            process.Kill();
            process.WaitForExit();
            return 0u;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose() { }
    }

    // Win32_Process, the only class used.
    public class ManagementClass : ManagementBaseObject
    {
        internal static event Action<string, uint, uint> ProcessStopped;
        internal static readonly Dictionary<uint, Process> Started = new Dictionary<uint, Process>();
        readonly ManagementScope scope;

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            this.scope = scope;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            // Returns an object with no properties, and setting any name on it then adds that
            // property; the real object holds the method's declared parameters and rejects names
            // it lacks.
            return new ManagementBaseObject();
        }

        // Win32_Process.Create, the only method called on a class.
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            Process process = new Process();
            process.StartInfo.FileName = "/bin/sh";
            process.StartInfo.Arguments = "-c \"exec " + ((string)inParameters["CommandLine"]).Replace("\"", "\\\"") + "\"";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.EnvironmentVariables["COMPUTERNAME"] = scope.Server;
            process.StartInfo.EnvironmentVariables["WMI_STUB_STATE"] = ManagementScope.StateFolder();
            process.StartInfo.EnvironmentVariables["PATH"] = AppDomain.CurrentDomain.BaseDirectory + ":" + Environment.GetEnvironmentVariable("PATH");
            process.EnableRaisingEvents = true;
            process.Exited += delegate { ProcessStopped?.Invoke(scope.Server, (uint)process.Id, (uint)process.ExitCode); };
            process.Start();
            lock (Started)
                Started[(uint)process.Id] = process;

            ManagementBaseObject outParameters = new ManagementBaseObject();
            outParameters["returnValue"] = 0u;
            outParameters["processId"] = (uint)process.Id;
            return outParameters;
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }
        public string QueryString { get; private set; }
    }

    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string query) : base(query) { }
    }

    // Win32_Process by ProcessId, among the processes started here, or Win32_Service by name.
    public class ManagementObjectSearcher : IDisposable
    {
        readonly ManagementScope scope;
        readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection found = new ManagementObjectCollection();
            Match match = Regex.Match(query.QueryString, @"from (\w+) where \w+ *= *'?([^']*)'?", RegexOptions.IgnoreCase);
            string value = match.Groups[2].Value;
            if (match.Groups[1].Value == "Win32_Process")
            {
                Process process;
                lock (ManagementClass.Started)
                    ManagementClass.Started.TryGetValue(uint.Parse(value), out process);
                if (process != null && !process.HasExited && process.StartInfo.EnvironmentVariables["COMPUTERNAME"] == scope.Server)
                    found.Add(new ManagementObject { process = process });
            }
            else if (File.Exists(Path.Combine(ManagementScope.StateFolder(), scope.Server, value)))
                found.Add(new ManagementObject());
            return found;
        }

        public void Dispose() { }
    }

    public class WqlEventQuery
    {
        public WqlEventQuery(string eventClassName) { }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        public ManagementBaseObject NewEvent { get; internal set; }
    }

    // Win32_ProcessStopTrace, the only event watched.
    public class ManagementEventWatcher : IDisposable
    {
        readonly ManagementScope scope;

        public ManagementEventWatcher(ManagementScope scope, WqlEventQuery query)
        {
            this.scope = scope;
        }

        public event EventHandler<EventArrivedEventArgs> EventArrived;

        public void Start() { ManagementClass.ProcessStopped += OnProcessStopped; }

        public void Stop() { ManagementClass.ProcessStopped -= OnProcessStopped; }

        public void Dispose() { }

        void OnProcessStopped(string server, uint processId, uint exitStatus)
        {
            if (server != scope.Server)
                return;
            ManagementBaseObject stopTrace = new ManagementBaseObject();
            stopTrace["ProcessId"] = processId;
            stopTrace["ExitStatus"] = exitStatus;
            EventArrived?.Invoke(this, new EventArrivedEventArgs { NewEvent = stopTrace });
        }
    }
}
