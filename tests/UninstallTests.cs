/*
 * Runs Uninstall.exe under mono in a fresh temp folder, expecting exit code 0 and, within about 30
 * seconds, an AurisUninstall.log there.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class UninstallTests
    {
        [Fact]
        public void UninstallRunsTheAurisUninstaller()
        {
            string tmp = Parts.NewTempDir();

            Assert.Equal(0, Parts.Run("Uninstall", "Uninstall.exe", "", tmp, out _));

            Assert.True(Parts.Eventually(() => File.Exists(Path.Combine(tmp, "AurisUninstall.log"))));
        }
    }
}
