using System;

namespace QQGroup.AppObject
{
    /// <summary>
    /// 常量
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// 版本信息文件的文本
        /// </summary>
        public static String OEM2;
    }
}
