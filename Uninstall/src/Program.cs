using System.ComponentModel;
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
         
            bool createdNew;
            // Owning the named mutex makes this the single running instance; a second launch sees
            // createdNew false and exits without starting the script again.
            mutex = new Mutex(true, "Uninstall", out createdNew);
            if (!createdNew)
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
                try
                {
                    process.Start();
                }
                // 1223: the user declined or cancelled the elevation prompt.
                catch (Win32Exception e) when (e.NativeErrorCode == 1223)
                {
                }
            }


        }

      

    }


}
