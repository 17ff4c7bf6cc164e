// 替身：厂商的用户中心与授权 SDK（RENSATRAComLibrary）及其授权服务器；只含程序调用的成员。
using RENSATRAComLibrary.Enumeration;
using System;
using System.Collections.Generic;

namespace RENSATRAComLibrary
{
    /// <summary>
    /// SDK 对象：版本信息与强制下线事件
    /// </summary>
    public class RENSATRACom
    {
        private Dictionary<String, String> OEM = new Dictionary<String, String>();

        /// <summary>
        /// 强制下线；替身从不发出
        /// </summary>
        public event LoginOutHandle LoginOut;

        /// <summary>
        /// 服务器位置
        /// </summary>
        public EnumerationServerLoc ServiceLoc;

        /// <summary>
        /// 读入版本信息文件的文本，每行 key=value
        /// </summary>
        public void Init(String oemName)
        {
            foreach (String Line in (oemName ?? "").Split('\n'))
            {
                Int32 Index = Line.IndexOf('=');
                if (Index > 0)
                {
                    OEM[Line.Substring(0, Index).Trim()] = Line.Substring(Index + 1).Trim();
                }
            }
        }

        /// <summary>
        /// 取版本信息中的一项，没有时为空字符串
        /// </summary>
        public String GetOEM(String key)
        {
            String Value;
            return OEM.TryGetValue(key, out Value) ? Value : "";
        }
    }
}
