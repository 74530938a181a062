/*
 * Starts the built programs from test code. Root is found by walking up from the test output
 * folder to the folder holding Program.sln. Each program's exe path mirrors the test assembly's
 * build folder. Start launches an exe under mono with a given TMPDIR, Run waits for it and
 * captures its output, and Eventually polls a condition.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Tests
{
    // Runs the parts as the README does: mono from the repo root, stubs/ first on PATH, and a fresh
    // TMPDIR for the stand-ins' files.
    static class Parts
    {
        /// <summary>
        /// FindRoot climbs one parent at a time, trimming any trailing slash, until Program.sln is
        /// present.
        /// </summary>
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        // The parts are built under the same configuration folder as this test assembly.
        private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory.Substring(Path.Combine(Root, "tests").Length).Trim('/');

        public static string NewTempDir()
        {
            // The GUID in "N" form is 32 hex digits without hyphens, so each call gets its own
            // empty folder.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        }

        public static string Exe(string part, string exe)
        {
            // For example, Exe("TelsaVex", "TelsaVex.exe") gives
            // Root/TelsaVex/bin/Debug/TelsaVex.exe when the tests are built in bin/Debug.
            return Path.Combine(Root, part, Output, exe);
        }

        public static string Setting(string part, string exe, string key)
        {
            // This reads the add elements of the exe's .config file. Single throws when the key is
            // missing or appears twice.
            return XDocument.Load(Exe(part, exe) + ".config").Descendants("add")
                .Single(a => (string)a.Attribute("key") == key).Attribute("value").Value;
        }

        public static Process Start(string part, string exe, string args, string tmp, bool readOutput = false)
        {
            // Args are appended to the command line without quotes, so an argument containing
            // spaces reaches the program as several arguments.
            var info = new ProcessStartInfo("mono", Exe(part, exe) + " " + args)
            {
                WorkingDirectory = Root,
                UseShellExecute = false,
                RedirectStandardOutput = readOutput
            };
            info.EnvironmentVariables["TMPDIR"] = tmp;
            // The colon is the Unix PATH separator, and putting stubs first makes its programs win
            // over same-named ones.
            info.EnvironmentVariables["PATH"] = Path.Combine(Root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH");
            return Process.Start(info);
        }

        public static int Run(string part, string exe, string args, string tmp, out string output)
        {
            using (Process process = Start(part, exe, args, tmp, true))
            {
                // Output is read to the end before WaitForExit, so a full output pipe cannot block
                // the child.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public static bool Eventually(Func<bool> condition)
        {
            // This makes up to 150 checks with 200 ms sleeps between failures, about 30 seconds in
            // all. A final check supplies the result, so on success the condition runs one extra
            // time.
            for (int i = 0; i < 150 && !condition(); i++)
                Thread.Sleep(200);
            return condition();
        }

        private static string FindRoot(string dir)
        {
            return File.Exists(Path.Combine(dir, "Program.sln")) ? dir.TrimEnd('/') : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
        }
    }
}
