using System.Configuration;
using System.Diagnostics;
using System.Threading;

namespace Uninstall
{
    internal class Program
    {
        private static Mutex mutex;
        static void Main(string[] args)
        {
         
            bool appReg;
            // Owning the named mutex makes this the single running instance; a second launch sees
            // appReg false and exits without starting the script again.
            mutex = new Mutex(true, "MyAppName", out appReg);
            if (!appReg)
            {
                return;
            }

            string BatPath = ConfigurationManager.AppSettings["AurisUninstallBatPath"];
            

            if (!string.IsNullOrEmpty(BatPath))
            {
                Process process = new Process();
                ProcessStartInfo info = new ProcessStartInfo()
                {
                    FileName = BatPath,
                    UseShellExecute = true,
                    Verb = "runas"
                };
                process.StartInfo = info;              
                process.Start();              
            }


        }

      

    }


}
