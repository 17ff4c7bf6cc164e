using System;
using System.Windows.Forms;

namespace QQGroup.AppObject
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class MsgBox
    {
        public enum MsgBoxType
        {
            MsgTips,
            MsgOK
        }

        /// <summary>
        /// 显示消息，返回所按的按钮
        /// </summary>
        public static DialogResult Show(MsgBoxType Type, IWin32Window Owner, String Text)
        {
            return MessageBox.Show(Owner, Text, "提示", MessageBoxButtons.OK, Type == MsgBoxType.MsgOK ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
