using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace HNDecisionInstall.Tests
{
    public class ProgramTests
    {
        static readonly string Launcher = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HNDecisionInstall.exe");

        /// <summary>
        /// Runs the launcher in a new install folder holding the given files and reads the box it shows.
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
            Assert.Contains(string.Format(expected, folder) + "]", Start(folder, "--trace=M:System.Windows.Forms.MessageBox:Show "));
        }

        /// <summary>
        /// Starts the launcher copied into stubs/ and reads what the stand-in printed.
        /// </summary>
        [Fact]
        public void StartsHNDecisionWithTheInstallFolder()
        {
            Assert.EndsWith("stubs\\install", Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"), "").Trim());
        }

        /// <summary>
        /// Runs the launcher copied into folder, from another working directory, and returns what it printed.
        /// </summary>
        static string Start(string folder, string options)
        {
            File.Copy(Launcher, folder + "/HNDecisionInstall.exe", true);
            var info = new ProcessStartInfo("mono", options + "\"" + folder + "/HNDecisionInstall.exe\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(info))
            {
                if (!p.WaitForExit(10000))
                {
                    p.Kill();
                }
                return p.StandardOutput.ReadToEnd();
            }
        }
    }
}
