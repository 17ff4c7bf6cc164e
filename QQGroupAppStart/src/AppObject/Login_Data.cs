using System;

namespace QQGroup.AppObject
{
    /// <summary>
    /// 登录后服务器给的数据
    /// </summary>
    public class Login_Data
    {
        public String LoginUID;
    }
}
