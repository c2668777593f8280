/*
 * Two tests check the help features: the manual shipped under Assets must start with the
 * compiled-help signature, and Find Log File must start explorer.exe to select the program's
 * folder, checked through a stub explorer.exe placed first on PATH that logs its arguments.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GrimrockModelToolkit.Tests
{
    public class HelpTests
    {
        [Fact]
        public void TheManualIsACompiledHelpFileBesideTheProgram()
        {
            string manual = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "GMT.chm");
            Assert.Equal("ITSF", Encoding.ASCII.GetString(File.ReadAllBytes(manual), 0, 4));
        }

        [Fact]
        public void FindLogFileShowsTheProgramsFolderInTheExplorerStandIn()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries to the nearest folder holding stubs/explorer.exe.
            while (!File.Exists(Path.Combine(stubs, "stubs", "explorer.exe")))
            {
                stubs = Path.GetDirectoryName(stubs);
            }
            string log = Path.Combine(Ui.TempDir(), "explorer.log");
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("EXPLORER_STUB_LOG", log);
            Ui.Do(() => Ui.Click(Ui.Window, "findLogFileToolStripMenuItem"));
            // The stub runs as its own process, so this polls up to 100 times at 50 ms, about five
            // seconds.
            for (int i = 0; i < 100 && !File.Exists(log); i++)
            {
                Thread.Sleep(50);
            }
            // Trim drops any line ending the stub writes after the arguments.
            Assert.Equal("explorer.exe: show /select, " + Path.GetDirectoryName(Application.ExecutablePath), File.ReadAllText(log).Trim());
        }
    }
}
