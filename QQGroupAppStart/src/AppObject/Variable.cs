using System;
using System.Windows.Forms;

namespace QQGroup.AppObject
{
    /// <summary>
    /// 变量
    /// </summary>
    public static class Variable
    {
        /// <summary>
        /// 程序的数据目录
        /// </summary>
        public static String DataDir = Application.StartupPath + "\\Data\\";
    }
}
