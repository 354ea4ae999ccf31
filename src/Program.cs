/*
 * Starts bin\HNDecision.exe under the application's startup folder and passes it the quoted path
 * of the install folder, but only when that executable and install\package.json both exist. If
 * either file is missing, or starting the process throws, the problem is shown in an information
 * message box instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace HNDecisionInstall
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            string exename = "HNDecision.exe";
            string path = Application.StartupPath;
            string filename = path + @"\bin\" + exename;

            if (File.Exists(filename))
            {
                string configpath = path + @"\install";
                // Only the file's existence is checked, yet the child receives the folder path,
                // not package.json itself.
                if (File.Exists(configpath + @"\package.json"))
                {
                    Process p = new Process();
                    try
                    {
                        p.StartInfo.UseShellExecute = true;
                        p.StartInfo.FileName = filename;
                        // The quotes keep a folder path containing spaces as one argument.
                        p.StartInfo.Arguments = "\"" + configpath + "\"";
                        p.StartInfo.CreateNoWindow = true;
                        // Main does not wait for the child, so the launcher exits right after
                        // starting it.
                        p.Start();
                    }
                    catch (Exception e)
                    {
                        ShowInfo(e.Message);
                    }
                }
                else
                {
                    ShowInfo("请确保\"" + configpath + "\"配置存在！");
                }
            }
            else
            {
                ShowInfo("请确保\"" + filename + "\"存在！");
            }

        }

        public static void ShowInfo(object msg)
        {
            // The modal box blocks until the user clicks OK.
            MessageBox.Show(msg.ToString(), "消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }



    }
}
