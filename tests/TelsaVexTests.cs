using System.IO;
using System.Linq;
using System.Xml.Linq;
using TelsaVex;
using Xunit;

namespace Tests
{
    public class TelsaVexTests
    {
        /// <summary>
        /// Both ports come from TelsaVex.exe.config, under the keys ServerPort and JavaServerPort.
        /// </summary>
        private static readonly string NoahPort = Parts.Setting("TelsaVex", "TelsaVex.exe", "ServerPort");
        private static readonly string AurisPort = Parts.Setting("TelsaVex", "TelsaVex.exe", "JavaServerPort");

        private static int Run(string args, string tmp, out string output)
        {
            return Parts.Run("TelsaVex", "TelsaVex.exe", args, tmp, out output);
        }

        /// <summary>
        /// A missing urlacl.txt counts as no reservations.
        /// </summary>
        private static string[] Reservations(string tmp)
        {
            string list = Path.Combine(tmp, "urlacl.txt");
            return File.Exists(list) ? File.ReadAllLines(list) : new string[0];
        }

        [Fact]
        public void RegisterRecordsTheModuleAndReservesBothPortsAndUnregisterUndoesBoth()
        {
            string tmp = Parts.NewTempDir();

            Assert.Equal(0, Run("Register -path=/opt/Eltetra/NorbeVik.exe", tmp, out _));

            XElement module = XDocument.Load(Path.Combine(tmp, "NoahServer.xml")).Root.Elements("Module").Single();
            Assert.Equal("14024709", (string)module.Attribute("Id"));
            Assert.Equal("214", (string)module.Attribute("ManufactureID"));
            Assert.Equal("5", (string)module.Attribute("ManufactureModuleID"));
            Assert.Equal("Eltetra Audiogram module", (string)module.Attribute("ModuleName"));
            Assert.Equal("/opt/Eltetra/NorbeVik.exe", (string)module.Attribute("ExePath"));
            Assert.Equal("/opt/Eltetra/NorbeVik.exe", (string)module.Attribute("PrintHandler"));
            // ActionShow gets one element per data description, in the order they were registered.
            Assert.Equal(new[] { "100", "200", "500", "502" }, module.Elements("ActionShow").Select(d => (string)d.Attribute("DataFmtStd")));
            Assert.Equal("2", (string)module.Element("ModuleAlias").Attribute("ManufactureModuleID"));
            // The Noah port is reserved before the Auris port.
            Assert.Equal(new[] { "http://+:" + NoahPort + "/", "http://+:" + AurisPort + "/" }, Reservations(tmp));

            Assert.Equal(0, Run("Unregister", tmp, out _));

            Assert.Empty(XDocument.Load(Path.Combine(tmp, "NoahServer.xml")).Root.Elements("Module"));
            // Reservations are polled until none are left, for up to about 30 seconds.
            Assert.True(Parts.Eventually(() => Reservations(tmp).Length == 0));
        }

        [Fact]
        public void RegisterWhileThePortsAreReservedExitsWithTheAurisPortCode()
        {
            string tmp = Parts.NewTempDir();
            // The command word is matched without regard to case: Register, register and REGISTER
            // are all accepted in these tests.
            Assert.Equal(0, Run("register -path=/x", tmp, out _));

            // The first run already reserved both ports, so this run stops with exit code 3 and
            // names the Auris port.
            Assert.Equal(3, Run("REGISTER -path=/x", tmp, out string output));
            Assert.Contains("Auris port " + AurisPort + " failed to open", output);
        }

        [Fact]
        public void NoArgumentsExitsWithItsMessage()
        {
            // Running with no arguments still exits with code 0.
            Assert.Equal(0, Run("", Parts.NewTempDir(), out string output));
            Assert.Equal("No arguments was given", output.Trim());
        }

        [Fact]
        public void ArgumentsReadEveryFormTheCommentsDescribe()
        {
            // Switches may start with "-", "--" or "/" and take their value after "=" or ":", or
            // from the next token. Surrounding quotes are stripped, and a switch with no value
            // reads "true". "stray" has no prefix and is not stored. A later "-A=other" does not
            // replace a, and the repeated "--c" followed by "e" changes neither c nor e. That
            // leaves 10 keys: a, c, e, path, q, r, s, t, dir and z.
            var arguments = new Arguments(new[]
            {
                "stray", "-a=b", "--c:d", "/e", "f g", "-path=C:\\x", "-q=\"a b\"", "/r='c d'",
                "/s", "-t", "-A=other", "--c", "e", "-dir", "D:\\data", "-z"
            });

            Assert.Equal("b", arguments["a"]);
            Assert.Equal("b", arguments["A"]);
            Assert.Equal("d", arguments["c"]);
            Assert.Equal("f g", arguments["e"]);
            Assert.Equal("C:\\x", arguments["path"]);
            Assert.Equal("D:\\data", arguments["dir"]);
            Assert.Equal("a b", arguments["q"]);
            Assert.Equal("c d", arguments["r"]);
            Assert.Equal("true", arguments["s"]);
            Assert.Equal("true", arguments["t"]);
            Assert.Equal("true", arguments["z"]);
            Assert.Null(arguments["stray"]);
            Assert.Equal(10, arguments.Count);
        }
    }
}
