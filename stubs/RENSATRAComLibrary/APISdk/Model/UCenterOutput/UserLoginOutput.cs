// 替身：厂商的用户中心与授权 SDK（RENSATRAComLibrary）及其授权服务器；只含程序调用的成员。
using System;

namespace RENSATRAComLibrary.APISdk.Model.UCenterOutput
{
    /// <summary>
    /// 用户中心登录的回答
    /// </summary>
    public class UserLoginOutput
    {
        public Boolean Success;
        public String Message;
        public String Guid;
    }
}
