/*
 * Starts at most one running copy of the program, optionally launches an external program named in
 * configuration, and then hosts a WCF service until the process ends. Main claims a named mutex
 * first, so a second copy logs and exits before launching anything. ServiceStart wraps one
 * NoahServiceWeb object, which receives the current process and the shared logger, in a
 * ServiceHost and opens it. Main then spins forever so the process, and with it the open host,
 * stays alive.
 */
using System;
using EltetraNoahServiceWeb;
using log4net;
using System.ServiceModel;
using System.Threading;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Diagnostics;


namespace NorbeVik
{
    class Program
    {
        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        static extern bool FreeConsole();

        /// <summary>
        /// Kept in a static field so the owned mutex stays referenced for the whole life of the
        /// process.
        /// </summary>
        static Mutex mutex = null;

        static void Main(string[] args)
        {
            log.Info("---------------- starting NorbeVik --------------");
            FreeConsole();

            bool createdNew;
            // The mutex is requested with initial ownership, and createdNew is false when a mutex
            // with this name already exists.
            mutex = new Mutex(true, "MyAppName", out createdNew);

            if (!createdNew)
            {
                log.Info("Another instance is already running. Exiting the application.");
                return;
            }
            // A missing or empty AurisPath setting skips the launch entirely.
            string auris_path = ConfigurationManager.AppSettings["AurisPath"];
            if (!string.IsNullOrEmpty(auris_path))
            {
                var startInfo = new ProcessStartInfo
                {
                    FileName = auris_path,
                    UseShellExecute = true
                };
                Process auris_process = new Process() { StartInfo = startInfo };
                auris_process.Start();
            }
            
            Process proc = Process.GetCurrentProcess(); 
            ServiceStart serviceStart = new ServiceStart(proc, log);
           serviceStart.Start();
            // Main must not return, or the process would end and close the service host.
            while (true)
            {
                
            }
           
        }
        private static readonly ILog log =
       LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
    public class ServiceStart
    {

        private static ILog _log;

        private Process _proc;

        public ServiceStart(Process proc, ILog log)
        {
            _log = log;
            _proc = proc;
        }
      

        public void Start()
        {     
            try 
            {
                // Passing an object makes the host serve that one instance for every call.
                ServiceHost svcHost = new ServiceHost(new NoahServiceWeb(_proc, _log));
                svcHost.Open();
            }
            catch (Exception e)
            {
                // Opening failures are logged and end the process, which has nothing else to serve.
                _log.Error("Error in ServiceStart.Start: " + e.ToString());
                Environment.Exit(1);
            }
        }


    }
}
