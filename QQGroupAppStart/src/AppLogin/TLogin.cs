using QQGroup.AppObject;
using RENSATRAComLibrary.APISdk.Model.UCenterOutput;
using RENSATRAComLibrary.Service;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QQGroup.AppLogin
{
    /// <summary>
    /// 登录对话框
    /// </summary>
    public class TLogin : Form
    {
        private TextBox txtUID = new TextBox();
        private TextBox txtPWD = new TextBox();
        private Button btnLogin = new Button();
        private Login_Data LoginData;

        public TLogin()
        {
            Text = PubilcValue.RENSATRACom.GetOEM("Title");
            ClientSize = new Size(260, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "用户名", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "密码", Location = new Point(12, 45), AutoSize = true });
            txtUID.SetBounds(80, 12, 165, 20);
            txtPWD.SetBounds(80, 42, 165, 20);
            txtPWD.UseSystemPasswordChar = true;
            btnLogin.Text = "登录";
            btnLogin.SetBounds(170, 75, 75, 25);
            btnLogin.Click += btnLogin_Click;
            AcceptButton = btnLogin;
            Controls.AddRange(new Control[] { txtUID, txtPWD, btnLogin });
        }

        /// <summary>
        /// 显示对话框，以 OK 关闭时交回登录数据
        /// </summary>
        public DialogResult ShowDialog(out Login_Data Data)
        {
            DialogResult Result = ShowDialog();
            Data = LoginData;
            return Result;
        }

        /// <summary>
        /// 填好用户名和密码后显示对话框
        /// </summary>
        public DialogResult ShowDialog(out Login_Data Data, String UID, String PWD)
        {
            txtUID.Text = UID;
            txtPWD.Text = PWD;
            return ShowDialog(out Data);
        }

        /// <summary>
        /// 登录用户中心，成功时交回登录数据，被拒时显示原因
        /// </summary>
        public Boolean Login(String UID, String PWD, out Login_Data Data)
        {
            NewUserCenter.m_UserName = UID;
            NewUserCenter.m_PassWord = PWD;
            UserLoginOutput Output = NewUserCenter.Login();
            if (Output.Success)
            {
                Data = new Login_Data { LoginUID = Output.Guid };
                NewUserCenter.m_Guid = Data.LoginUID;
                return true;
            }
            Data = null;
            MsgBox.Show(MsgBox.MsgBoxType.MsgTips, null, Output.Message);
            return false;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (Login(txtUID.Text, txtPWD.Text, out LoginData))
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
