using QQGroup.AppObject;
using System.Windows.Forms;

namespace QQGroup.AppMain
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public class TMainForm : Form
    {
        public Login_Data LoginData { get; }

        public TMainForm(Login_Data LoginData)
        {
            this.LoginData = LoginData;
            Text = PubilcValue.RENSATRACom.GetOEM("Title");
        }
    }
}
