/*
 * Command-line tool that registers or unregisters a module through the Registration class and
 * manages HTTP URL reservations for two ports read from the JavaServerPort and ServerPort
 * settings. Main reads the command word from the raw first argument and the -path value through
 * Arguments. "register" calls RegisterModule and then OpenPorts once per port; each OpenPorts call
 * runs netsh through ExecuteNetshCommand. "unregister" calls UnRegisterModule and then ClosePorts.
 * Each helper catches and logs its own failures, and only the register branch turns them into a
 * non-zero exit code.
 */
using Privevex.Noah.Modules;
using System.Diagnostics;
using System.Collections.Generic;
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;
using static Privevex.Noah.Modules.Registration;
using System.Net;
using System.Configuration;
using System.Net.Sockets;

namespace TelsaVex
{
    class Program
    {
        /// <summary>
        /// RegisterModule and UnRegisterModule both pass ManufactureID and ManufactureModuleIDaud,
        /// so the two methods must keep using the same values.
        /// </summary>
        private const int ManufactureID = 214;
        private const int ManufactureModuleIDaud = 5;
        private const int EltetraAudModuleID = 14024709;
        private const string REGISTER = "register";
        private const string UNREGISTER = "unregister";

        /// <summary>
        /// Logger named after the Program type, which is found at run time through reflection.
        /// </summary>
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        static int Main(string[] args)
        {
            int result = 0;
            log.Info("-------------- TelsaVex Started ---------------");

            // With no arguments nothing is parsed or changed, and the exit code is 0.
            if (args == null || args.Length == 0)
            {
                Console.WriteLine("No arguments was given ");
                log.Info("No arguments was given ");
                return result;
            }

            // The command word in args[0] has no switch in front of it, so Arguments drops it.
            // Only switches such as -path=xxx end up in CommandLine.
            Arguments CommandLine = new Arguments(args);

            //Help 
            if (args[0] == "?")
            {
                // Help does not return. Since "?" matches neither command, Main falls through and
                // exits with 0.
                MessageBox.Show("Commandline :\n" +
                       "\r Register  -path=xxx                 // Register Eltetra at the local Noah\n" +
                       "\r Unregister                  // Unregister Eltetra at the local Noah service\n\r",
                       "Eltetra Noah Register");
                log.Info("Arguments was given: ? ");
            }
            // The settings are kept as raw strings here and are only parsed to numbers inside
            // ExecuteNetshCommand.
            string TcpPortAuris = ConfigurationManager.AppSettings["JavaServerPort"];

            string TcpPortNoah = ConfigurationManager.AppSettings["ServerPort"];

            // The command word is compared in lower case, so "Register" and "REGISTER" both select
            // this branch.
            if (args[0].ToLower() == REGISTER)
            {
                log.Info("Arguments was given:  REGISTER");

                // CommandLine["path"] is null when no -path switch was given, and it is passed on
                // unchanged.
                bool registerResult = RegisterModule(CommandLine["path"]);
                bool TcpResultNoah = OpenPorts(TcpPortNoah, "Noah");
                bool TcpResultAuris = OpenPorts(TcpPortAuris, "Auris");

                // Later checks overwrite earlier ones, so the code names the last failing step.
                // Registration and the JavaServerPort port both failing gives 3, the ServerPort
                // port failing alone gives 2, and only all three failing gives 4.
                if (!registerResult) result = 1;
                if (!TcpResultNoah) result = 2;
                if (!TcpResultAuris) result = 3;
                if (!registerResult && !TcpResultNoah && !TcpResultAuris) result = 4;

            }
            if (args[0].ToLower() == UNREGISTER)
            {
                log.Info("Arguments was given:  UNREGISTER");
                // The unregister result is not used, and result is only changed in the register
                // branch, so this branch always returns 0.
                UnRegisterModule();

                ClosePorts();
            }
            return result;
        }


        /// <summary>
        /// Utilities for enumerating open TCP and UDP ports.
        /// </summary>
        public static class TcpUtilities
        {
            /// <summary>
            /// Gets an unused TCP network port.
            /// </summary>
            public static int GetFreeTcpPort()
            {
                // Port 0 lets the system pick an unused port on the loopback address. The listener
                // is stopped as soon as the port number has been read.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();

                int port = ((IPEndPoint)listener.LocalEndpoint).Port;

                listener.Stop();
                return port;
            }


        }


        /// <summary>
        /// Closes TCP port in Windws firewall if opened.
        /// </summary>
        private static void ClosePorts()
        {
            try
            {
                log.Info("Close ports");

                string TcpPortAuris = ConfigurationManager.AppSettings["JavaServerPort"];

                string TcpPortNoah = ConfigurationManager.AppSettings["ServerPort"];

                // A missing or non-numeric setting leaves its port at 0, and the delete command
                // still runs with that value.
                int.TryParse(TcpPortAuris, out int aurisPort);
                int.TryParse(TcpPortNoah, out int noahPort);

                // Close NOAH port
                Process Noahprocess = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.FileName = "cmd.exe";
                startInfo.Verb = "runas";
                startInfo.Arguments = "/C NETSH HTTP DELETE urlacl url=http://+:" + noahPort + "/";
                startInfo.UseShellExecute = false;
                Noahprocess.StartInfo = startInfo;
                Noahprocess.Start();

                // Close Auris port
                Process Aurisprocess = new Process();
                // Same command for the JavaServerPort port. The two processes are started one
                // right after the other, so they can run at the same time.
                startInfo = new ProcessStartInfo();
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.FileName = "cmd.exe";
                startInfo.Verb = "runas";
                startInfo.Arguments = "/C NETSH HTTP DELETE urlacl url=http://+:" + aurisPort + "/";
                startInfo.UseShellExecute = false;
                Aurisprocess.StartInfo = startInfo;
                Aurisprocess.Start();

            }
            catch (Exception ex)
            {
                // Any failure is only written to the console and the log; ClosePorts reports
                // nothing back to Main.
                Console.WriteLine(ex.ToString());
                log.ErrorFormat("Exception thown: {0}", ex);
            }
        }

        /// <summary>
        /// Opens TCP port in Windows firewall.
        /// </summary>
        private static bool OpenPorts(string port, string portName)
        {
            bool result = false;

            try
            {
                log.Info("Open ports");

                // for verification only
                GetUser();
                GetDomain();

                // ExecuteNetshCommand catches its own exceptions and logs its own outcome, so the
                // message written here is a second report of the same result.
                result = ExecuteNetshCommand(port, portName);
                if (result)
                {
                    log.Info($"Port {portName} opened successfully");
                    Console.WriteLine($"Port {portName} opened successfully");
                }
                else
                {
                    log.Warn($"port: {portName} failed to open. Check logs for details.");
                    Console.WriteLine($"Warning: port {portName} failed to open. Check logs for details.");
                }
            }
            catch (Exception ex)
            {
             log.ErrorFormat("Exception thown: {0}", ex);
                Console.WriteLine(ex.ToString());
            }
            return result;
        }

        static private bool ExecuteNetshCommand(string port, string portName)
        {
            try
            {
                // A null, empty or non-numeric setting fails here, before any process is started.
                if (!int.TryParse(port, out int portNumber))
                {
                    log.Error($"{portName} port {port} is not a valid port number");
                    Console.WriteLine($"{portName} port {port} is not a valid port number");
                    return false;
                }

                // Use the shortest possible string to verify
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Verb = "runas",
                    Arguments = $"/C NETSH HTTP ADD URLACL URL=http://+:{portNumber}/ SDDL=\"D:(A;;GX;;;S-1-1-0)\"",                    
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };

                using (Process process = new Process())
                {
                    process.StartInfo = psi;
                    process.Start();

                    // Both streams are read to the end before WaitForExit, so the full netsh text
                    // is ready for the log once the process has exited.
                    string output = process.StandardOutput.ReadToEnd();
                    string error = process.StandardError.ReadToEnd();

                    process.WaitForExit();

                    int exitCode = process.ExitCode;

                    // Only exit code 0 counts as success. Any other code returns false and puts
                    // the exit code and both streams in the log.
                    if (exitCode == 0)
                    {                        
                        log.Info($"{portName} port {port} opened successfully. Output: {output}");                        
                        Console.WriteLine($"{portName} port {port} opened successfully");
                        return true;
                    }
                    else
                    {                        
                        log.Error($"{portName} port {port} failed to open. Exit code: {exitCode}, Error: {error}, Output: {output}");
                        Console.WriteLine($"{portName} port {port} failed to open. Exit code: {exitCode}");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {                
                // A failure to start cmd.exe or to read its output ends up here and is reported as
                // false, the same as a non-zero exit.
                log.Error($"Exception executing NETSH command for {portName} port {port}: {ex}");
                Console.WriteLine($"Exception executing NETSH command for {portName} port {port}: {ex.Message}");
                return false;
            }
        }

        static string GetUser()
        {
            return Environment.UserName;
        }
        static string GetDomain()
        {
            return Environment.UserDomainName;
        }


        static bool UnRegisterModule()
        {
            bool result = false;

            try
            {
                log.Info("Unregister Module");

                // The using block disposes the Registration even if UnRegisterModule throws. The
                // exception is then logged below and false is returned.
                using (var registration = new Registration())
                {
                    result = registration.UnRegisterModule(ManufactureID, ManufactureModuleIDaud);
                    log.InfoFormat("Unregistration result {0}", result);
                }

            }
            catch (Exception ex)
            {
                log.ErrorFormat("Exception thown: {0}", ex);
                Console.WriteLine(ex.ToString());
            }
            return result;
        }


        static bool RegisterModule(string path)
        {
            bool result = false;
            log.Info("Register module");

            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            try
            {
                
                // ExePath and PrintHandler both take the -path value, which is null when the
                // switch was missing. ButtonDLLPath points at this executable, and ActionMake and
                // ActionShow list the same four format codes.
                RegistrationData regData = new RegistrationData
                {
                    ModuleName = "Eltetra Audiogram module",
                    ModuleCategory = 1,
                    ExePath = path,
                    ManufacturerId = ManufactureID,
                    ManufacturerModuleId = ManufactureModuleIDaud,
                    ButtonDLLPath = Application.ExecutablePath,
                    HelpPath = "",
                    PrintHandler = path,
                    Show = true,

                    ActionMake = new List<DataType>
                                {
                                              new DataType{DataTypeCode = 1, DataFmtStd = 100},
                                              new DataType{DataTypeCode = 1, DataFmtStd = 200},
                                              new DataType{DataTypeCode = 1, DataFmtStd = 500},
                                              new DataType{DataTypeCode = 1, DataFmtStd = 502},
                                },
                    ActionShow = new List<DataType>
                                {
                                              new DataType{DataTypeCode = 1, DataFmtStd = 100},
                                              new DataType{DataTypeCode = 1, DataFmtStd = 200},
                                              new DataType{DataTypeCode = 1, DataFmtStd = 500},
                                              new DataType{DataTypeCode = 1, DataFmtStd = 502},
                                },
                    Protocols = null,
                    ModuleAlias = new List<Registration.ModuleAlias>
                                {
                                              new Privevex.Noah.Modules.Registration.ModuleAlias
                                              { ManufacturerId = ManufactureID,
                                                ModuleId = 2
                                              },                                              
                                },
                    IMCServer = "",
                    UninstallCmd = ""
                };

                // The inner finally disposes regData whether or not registration throws. The outer
                // catch then logs the exception and leaves result false.
                try
                {
                    using (var registration = new Registration())
                    {
                        // A false result here makes Main's exit code non-zero.
                        result = registration.RegisterModule(regData);
                        log.InfoFormat("Registration result {0}", result);
                    }

                }
                finally
                {
                    regData.Dispose();
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Exception thown: {0}", ex);
                Console.WriteLine(ex.Message);
            }
            return result;
        }
    }
}
