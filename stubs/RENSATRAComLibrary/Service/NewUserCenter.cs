// 替身：厂商的用户中心与授权 SDK（RENSATRAComLibrary）及其授权服务器；只含程序调用的成员。
using RENSATRAComLibrary.APISdk.Model.UCenterOutput;
using System;

namespace RENSATRAComLibrary.Service
{
    /// <summary>
    /// 用户中心
    /// </summary>
    public static class NewUserCenter
    {
        public static String m_UserName;
        public static String m_PassWord;
        public static String m_Guid;

        /// <summary>
        /// 以 m_UserName、m_PassWord 登录授权服务器；这是授权服务器的替身，一律拒绝
        /// </summary>
        public static UserLoginOutput Login()
        {
            return new UserLoginOutput { Success = false, Message = "授权服务器拒绝登录：此处只有授权服务器的替身，不接受任何账号。" };
        }
    }
}
