using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HNDecisionInstall.Tests
{
    public class ProgramTests
    {
        static readonly string Launcher = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HNDecisionInstall.exe");

        /// <summary>
        /// Runs Main in a new folder holding the given files and reads the box it shows.
        /// </summary>
        [Theory]
        [InlineData("请确保\"{0}\\bin\\HNDecision.exe\"存在！")]
        [InlineData("请确保\"{0}\\install\"配置存在！", "bin/HNDecision.exe")]
        [InlineData("Access denied", "bin/HNDecision.exe", "install/package.json")]
        public void ShowsWhatIsMissingOrWhyTheStartFailed(string expected, params string[] files)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder + "/bin");
            Directory.CreateDirectory(folder + "/install");
            foreach (string file in files)
            {
                File.WriteAllText(Path.Combine(folder, file), "");
            }
            string text = null;
            EventHandler idle = (s, e) =>
            {
                foreach (Form box in Application.OpenForms)
                {
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                    break;
                }
            };
            Environment.CurrentDirectory = folder;
            Application.Idle += idle;
            AppDomain.CurrentDomain.ExecuteAssembly(Launcher);
            Application.Idle -= idle;
            Assert.Equal(string.Format(expected, folder), text);
        }

        /// <summary>
        /// Starts the launcher as the README does, in stubs/, and reads what the stand-in printed.
        /// </summary>
        [Fact]
        public void StartsHNDecisionWithTheInstallFolder()
        {
            var info = new ProcessStartInfo("mono", "\"" + Launcher + "\"")
            {
                WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"),
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(info))
            {
                if (!p.WaitForExit(30000))
                {
                    p.Kill();
                }
                Assert.EndsWith("stubs\\install", p.StandardOutput.ReadToEnd().Trim());
            }
        }
    }
}
