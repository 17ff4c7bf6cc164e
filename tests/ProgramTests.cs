using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// 只有 Res\OEM 时，启动程序把它转换后存为 Res\OEM2
        /// </summary>
        [Fact]
        public void ConvertsOldVersionFile()
        {
            String Built = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../QQGroupAppStart/bin/Debug/net48"));
            String Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app");
            if (Directory.Exists(Dir))
            {
                Directory.Delete(Dir, true);
            }
            Directory.CreateDirectory(Path.Combine(Dir, "Res"));
            foreach (String Source in Directory.GetFiles(Built, "*", SearchOption.AllDirectories))
            {
                File.Copy(Source, Dir + Source.Substring(Built.Length));
            }
            String OemPath = Path.Combine(Dir, "Res", "OEM2");
            String Oem = File.ReadAllText(OemPath);
            File.Move(OemPath, Path.Combine(Dir, "Res", "OEM"));

            ProcessStartInfo Info = new ProcessStartInfo("mono", "启动程序.exe") { WorkingDirectory = Dir, UseShellExecute = false };
            Info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process App = Process.Start(Info))
            {
                for (Int32 i = 0; i < 300 && !(File.Exists(OemPath) && File.ReadAllText(OemPath) == Oem); i++)
                {
                    Thread.Sleep(100);
                }
                Process.GetProcessById(App.Id).Kill();
            }
            Assert.Equal(Oem, File.ReadAllText(OemPath));
        }
    }
}
