/*
 * Starts the application: it loads the version string from Res\OEM2, or converts Res\OEM with
 * getNewOem and caches the result, then refuses to run from the temp directory and warns when
 * running from the system drive. It initialises the shared RENSATRACom object before anything
 * reads OEM values from it, runs the startup checks (hosts cleanup, self-rename and update, clock
 * check), and then logs in through the TLogin dialog or silently with credentials from a Base64
 * argument. The static MainForm field is shared with the LoginOut handler, which closes the form
 * and ends the process.
 */
using quaravel;
using quaravel.GroupInfoModel;
using RENSATRAComLibrary;
using RENSATRAComLibrary.APISdk.Model.UCenterOutput;
using RENSATRAComLibrary.APISdk.ServiceAPI;
using RENSATRAComLibrary.Enumeration;
using RENSATRAComLibrary.Service;
using Sunisoft.IrisSkin;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using QQGroup.AppMain;
using QQGroup.AppObject;
using QQGroup.AppLogin;

namespace QQGroup.AppStart
{
    static class Program
    {
        /// <summary>
        /// Assigned in Main and read by RENSATRACom_LoginOut; it stays null until a login succeeds,
        /// and the handler checks for that.
        /// </summary>
        static TMainForm MainForm;

        /// <summary>
        /// Native updater entry point; every text argument goes through a StringBuilder marshalled
        /// as a Unicode buffer.
        /// </summary>
        [DllImport("UpdateLab.dll", EntryPoint = "CheckUpdateV2W", CharSet = CharSet.Unicode)]
        public static extern void CheckUpdateV2(IntPtr Handle, StringBuilder CheckURL, StringBuilder BasePath, StringBuilder MainProgramName, StringBuilder RestartProgramName, StringBuilder RestartParam, Boolean ForcedUpdate, Boolean ShutdownProgram, Boolean AutoComplete);

        [DllImport("UpdateLab.dll")]
        private static extern Boolean GetUpdateStats();

        /// <summary>
        ///  应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(String[] Args)
        {
            Application.EnableVisualStyles();

             // Must run before any window is created, because the setting cannot be changed after
             // the first window exists.
             Application.SetCompatibleTextRenderingDefault(false);

            string oemPath = AppDomain.CurrentDomain.BaseDirectory + "\\Res\\OEM2";
            if( ! File.Exists(oemPath))
            {
                string oldPath = AppDomain.CurrentDomain.BaseDirectory + "\\Res\\OEM";
                if (! File.Exists(oldPath))
                {
                    MessageBox.Show("未发现版本信息文件，程序停止运行，请联系客服索要或到官网下载最新软件安装包使用！");
                    return;
                }
                // The old file's contents are converted; when NewOem is empty nothing is written
                // and Constant.OEM2 keeps its previous value, so the conversion is tried again on
                // the next start.
                var results = getNewOem.GetNewOem(File.ReadAllText(oldPath), 10);
                if(! string.IsNullOrEmpty(results.NewOem))
                {
                    File.WriteAllText(oemPath, results.NewOem, Encoding.UTF8);
                    Constant.OEM2 = results.NewOem;
                }
            }
            else
            {
                Constant.OEM2 = File.ReadAllText(oemPath, Encoding.UTF8);
            }

            // Path.GetTempPath is the current user's temp folder; when the startup path lies
            // inside it, only a tip is shown and Main ends without logging in.
            if (Application.StartupPath.Contains(Path.GetTempPath())) //如果目录名里包含全局临时目录
            {
                MsgBox.Show(MsgBox.MsgBoxType.MsgTips, null, "不要在压缩包中直接运行主程序文件，请解压后使用！");
            }
            else
            {
                #region 判断是否是在系统盘

                string SysPath = Environment.SystemDirectory;//获取系统目录
                string curDir = Application.StartupPath; //获取程序运行目录

                //获取系统对象
                OperatingSystem os = Environment.OSVersion;
                //获取操作系统的版本
                Version vs = os.Version;
                Version vs0 = new Version("6.2");

                // Substring(0, 3) takes the drive root, e.g. "C:\" from "C:\Tools\App", which
                // prefixes a system directory such as "C:\Windows\system32"; the prompt appears
                // only on OS version 6.2 or later.
                if (SysPath.StartsWith(curDir.Substring(0, 3)) && vs.CompareTo(vs0) >= 0)
                {
                    if (MessageBox.Show("检测到您的软件在系统盘下运行，可能会导致部分功能失效。若出现这种情况，请将软件文件夹移动到非系统盘下使用！是否继续运行", "检测到您的软件在系统盘下运行", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
                #endregion
                

                // Must run before GetOEM, CheckSystem and ServiceLoc are used below, since all of
                // them read from this shared object.
                PubilcValue.RENSATRACom.Init(oemName: Constant.OEM2);


                String User_UID = "";
                String User_PWD = "";
                String AutoLogin = "";

                Boolean loginCheck = true;

                #region Args = 0

                // All arguments are joined with no separator, Base64-decoded with the system
                // default code page and split on commas. For example, a decoded "alice,secret,0"
                // gives UID alice, password secret and loginCheck false, which selects the silent
                // login; at least three fields are required.
                if (Args.Length > 0)
                {
                    foreach (String val in Args)
                        User_UID += val;

                    Byte[] bytes;
                    bytes = System.Convert.FromBase64String(User_UID);
                    String UnBase64String = System.Text.Encoding.Default.GetString(bytes);
                    String[] LoginData = UnBase64String.Split(',');
                    User_UID = LoginData[0];
                    User_PWD = LoginData[1];
                    loginCheck = LoginData[2] == "1";
                }

                #endregion


                // The raw Args are passed so that a relaunch during CheckUpdate gets the same
                // Base64 argument.
                CheckSystem(PubilcValue.RENSATRACom.GetOEM("website"), Args);

                String str = PubilcValue.RENSATRACom.GetOEM("Title");
                // An empty Title means the OEM data did not load; only a tip is shown and Main
                // returns.
                if (String.IsNullOrEmpty(str))
                {
                    MsgBox.Show(MsgBox.MsgBoxType.MsgTips, null, "获取版本信息失败，请稍后重试！");
                }
                else
                {
                    TLogin login = new TLogin();
                    // Subscribed before any login so a forced logout at any point reaches the
                    // handler.
                    PubilcValue.RENSATRACom.LoginOut += new LoginOutHandle(RENSATRACom_LoginOut);

                    Login_Data loginData = new Login_Data();
                    SkinEngine mySkin = new SkinEngine();
                    mySkin.SkinFile = Variable.DataDir + "skin.ssk";
                    // Only the main windows are skinned; message dialogs keep their normal look.
                    mySkin.SkinDialogs = false;

                    if (loginCheck)
                    {
                        #region 启动窗体

                        // With no UID from the arguments a blank dialog is shown; otherwise it is
                        // prefilled with the decoded credentials. Only DialogResult.OK opens the
                        // main form.
                        if ((User_UID.Equals("") ? login.ShowDialog(out loginData) : login.ShowDialog(out loginData, User_UID, User_PWD)) == DialogResult.OK)
                        {
                            using (MainForm = new TMainForm(loginData))
                            {
                                MainForm.ShowDialog();


                                // The process ends as soon as the main form closes, so the code
                                // after this block runs only when login is cancelled or fails.
                                Environment.Exit(0);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region 无登录窗体

                        // The user-center fields are set before Login, and m_Guid only after Login
                        // succeeds; a failed silent login shows nothing here and Main simply
                        // returns.
                        NewUserCenter.m_UserName = User_UID;
                        NewUserCenter.m_PassWord = User_PWD ;
                        if ( login.Login(User_UID, User_PWD, out loginData))
                        {
                            NewUserCenter.m_Guid = loginData.LoginUID;
                            using (MainForm = new TMainForm(loginData))
                            {
                                MainForm.ShowDialog();
                                Environment.Exit(0);
                            }
                        }
                        #endregion
                    }
                    // Reached only when no main form was shown.
                    mySkin.Dispose();
                }
            }
        }


        /// <summary>
        /// Closes the main form on its UI thread through Invoke and shows a message for three known
        /// causes; any other cause shows nothing. The process exits in every case, even before a
        /// login when MainForm is null.
        /// </summary>
        static void RENSATRACom_LoginOut(EnumerationOutCauses OutCode)
        {
            if (MainForm != null)
            {
                MainForm.Invoke(new Action(MainForm.Close));
                switch (OutCode)
                {
                    case EnumerationOutCauses.time:
                        MsgBox.Show(MsgBox.MsgBoxType.MsgTips, null, "您的使用时间已到，请联系客服续费。");
                        break;
                    case EnumerationOutCauses.time22:
                        MsgBox.Show(MsgBox.MsgBoxType.MsgTips, null, "通讯错误。");
                        break;
                    case EnumerationOutCauses.out2:
                        MsgBox.Show(MsgBox.MsgBoxType.MsgTips, null, "您的登录密码可能被修改或不正确，您被迫下线！请重新登录软件，如还有问题请与管理员联系！");
                        break;
                }
            }
            Environment.Exit(0);
        }

        /// <summary>
        /// 软件启动后
        /// 功能：1.检查系统文件异常：HOSTS被劫持
        /// 2.检查系统时间错误
        /// 3.检查软件有新版本
        /// </summary>
        /// <param name="Website">官网</param>
        /// <param name="args">启动程序传入的参数</param>
        static void CheckSystem(String Website, String[] args)
        {
            // Order matters: CheckUpdate may relaunch the program and exit, so CheckTime runs only
            // in the instance that continues.
            CheckHosts();
            CheckUpdate(Website, args);
            CheckTime();
        }

        /// <summary>
        /// 删除hosts文件中用户后行加入的内容和修改
        /// </summary>
        static void CheckHosts()
        {
            String path = "C:\\Windows\\System32\\drivers\\etc\\hosts";

            if (File.Exists(path))
            {
                try
                {
                    StringBuilder SaveText = new StringBuilder();
                    Boolean WasUpdated = false;

                    using (StreamReader reader = new StreamReader(path, Encoding.Default))
                    {
                        while (!reader.EndOfStream)
                        {
                            String ReadLine = reader.ReadLine();

                            // A line is dropped when its lower-cased text contains any of the nine
                            // listed host names; every other line is kept in its original order,
                            // with line endings rewritten by AppendLine.
                            if (
                                ReadLine.ToLower().IndexOf("vendor1.example") >= 0 ||
                                ReadLine.ToLower().IndexOf("vendor2.example") >= 0 ||
                                ReadLine.ToLower().IndexOf("vendor3.example") >= 0 ||
                                ReadLine.ToLower().IndexOf("vendor4.example") >= 0 ||
                                ReadLine.ToLower().IndexOf("vendor5.example") >= 0 ||
                                ReadLine.ToLower().IndexOf("vendor6.example") >= 0 ||
                                ReadLine.ToLower().IndexOf("vendor7.example") >= 0 ||
                                ReadLine.ToLower().IndexOf("vendor8.example") >= 0 ||
                                ReadLine.ToLower().IndexOf("vendor9.example") >= 0
                                )
                            {
                                WasUpdated = true;
                            }
                            else
                            {
                                SaveText.AppendLine(ReadLine);
                            }
                        }
                    }

                    // The file is rewritten only when at least one line was dropped, and only
                    // after the user confirms the notice. Any read or write exception, such as
                    // access denied, ends in the catch below.
                    if (WasUpdated)
                    {
                        MsgBox.Show(MsgBox.MsgBoxType.MsgOK, null, "官方检测到您的系统hosts文件被盗版、破解版软件劫持，可能导致软件无法正常运行或软件官网无法打开。\n点击确定后将自动修复，若360等杀毒软件拦截，请允许操作，以便软件可以正常使用！！！");
                        using (StreamWriter Writer = new StreamWriter(path, false, Encoding.Default))
                        {
                            Writer.Write(SaveText.ToString());
                        }
                    }
                }
                catch
                {
                    MsgBox.Show(MsgBox.MsgBoxType.MsgTips, null, "软件无法恢复您被劫持的hosts文件，请确认是否已经关闭电脑上的杀毒软件或系统感染病毒！\n若还是无法修复，请尝试用360等工具修复一下系统！");
                }
            }
        }

        /// <summary>
        /// 检测系统时间是否异常，如果有则自动校准
        /// </summary>
        static void CheckTime()
        {
            DateTime ServerTime = quaravel.quaravel.GetServerTime();

            // DateTime.MinValue is treated as a failed server query, and the clock is left alone.
            if (ServerTime != DateTime.MinValue)
            {
                // The gap in ticks is turned into whole seconds and compared with 86400, one day.
                // A clock two days behind gives 172800 and is reset; one that is 23 hours off
                // gives 82800 and is kept.
                Int64 Lenght = Math.Abs((ServerTime - DateTime.Now).Ticks);

                if (Lenght / TimeSpan.TicksPerSecond >= 86400)
                {
                    MsgBox.Show(MsgBox.MsgBoxType.MsgOK, null, "软件检测到您的系统时间异常。\n这可能会造成您使用软件时发生未知错误，造成软件无法正常使用。\n点击确定后软件将自动帮助你校对系统时间。\n若360等杀毒软件拦截，请允许操作，以便软件可以正常使用！！！");
                    Time.SetDate(ServerTime);
                }
            }
        }

        /// <summary>
        /// 检查并更新
        /// </summary>
        /// <param name="url"></param>
        /// <param name="args"></param>
        static void CheckUpdate(String url, String[] args)
        {
            #region 1.0过度版

            // When the running file is not named 启动程序.exe, it copies itself and its config under
            // that name, records its own path in ExecutablePath.txt, starts the copy with the same
            // arguments and exits. The Base64 argument contains no spaces, so joining with " "
            // passes it through unchanged.
            if ( ! Path.GetFileName(Application.ExecutablePath).Equals("启动程序.exe", StringComparison.OrdinalIgnoreCase))
            {
                // Existing copies are removed first because File.Copy without overwrite throws
                // when the target exists.
                if (File.Exists(Application.StartupPath + "\\启动程序.exe".ToLower()))
                    File.Delete(Application.StartupPath + "\\启动程序.exe");
                if (File.Exists(Application.StartupPath + "\\启动程序.exe.config".ToLower()))
                    File.Delete(Application.StartupPath + "\\启动程序.exe.config");
                try
                {
                    File.Copy(Application.ExecutablePath, Application.StartupPath + "\\启动程序.exe");
                }catch(Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                try
                {
                    File.Copy(Application.ExecutablePath + ".config", Application.StartupPath + "\\启动程序.exe.config");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                // Copy failures are only written to the console; the relaunch happens only if the
                // copy is actually present.
                if (File.Exists(Application.StartupPath + "\\启动程序.exe"))
                {
                    File.WriteAllText(Application.StartupPath + "\\ExecutablePath.txt", Application.ExecutablePath, Encoding.UTF8);
                    Process.Start(Application.StartupPath + "\\启动程序.exe", String.Join(" ", args));
                    Environment.Exit(0);
                }
            }

            // In the renamed instance, ExecutablePath.txt names the old executable; it, its config
            // and the marker are deleted, each in its own try so that one failure does not stop
            // the others.
            if (File.Exists(Application.StartupPath + "\\ExecutablePath.txt"))
            {
                var oldName = File.ReadAllText(Application.StartupPath + "\\ExecutablePath.txt");
                if( ! string.IsNullOrWhiteSpace(oldName))
                {
                    try
                    {
                        File.Delete(oldName.ToLower());
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    try
                    {
                        File.Delete(oldName + ".config".ToLower());
                    }catch(Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    try
                    {
                        File.Delete(Application.StartupPath + "\\ExecutablePath.txt");
                    }catch(Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }

            #endregion


            // Hands control to the native updater with no owner window, two comma-separated check
            // addresses, the program folder, and the current file name as both the main and the
            // restart program. Updates are forced and may close the program; auto-complete is on
            // only when ServiceLoc is Independence.
            CheckUpdateV2(
                IntPtr.Zero, //窗体句柄(MainForm.Handle)
                new
                    StringBuilder(
                    "http://update.vendor9.example/CheckUpdate.php?skey=YOUR_SKEY,http://api.houtain.vendor9.example/SoftUpdate/checkupdate.ashx?skey=YOUR_SKEY"), //檢測更新網址
                new StringBuilder(Application.StartupPath + "\\"), //檢測更新綁定的路徑
                new StringBuilder(Path.GetFileName(Application.ExecutablePath)), //檢測更新主程式名(更新檢查完成會自動關閉這個程序)
                new StringBuilder(Path.GetFileName(Application.ExecutablePath)), //重啟自身
                new StringBuilder(String.Join(" ", args)), //重啟傳遞的參數
                true, //是否強制更新
                true, //是否自動關閉程式?
                PubilcValue.RENSATRACom.ServiceLoc == EnumerationServerLoc.Independence); //是否自動完成更新

            // Process.Start does not wait, so the batch file runs alongside the rest of startup.
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\Res\\Regsver32.bat");
        }
    }
}
