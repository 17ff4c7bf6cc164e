// 替身：开发方的共用库 quaravel 及其服务器；服务器时间取自环境变量 TIME_SERVER_URL 所指 HTTP 服务器的 Date 头。
using System;
using System.Net;

namespace quaravel
{
    public static class quaravel
    {
        /// <summary>
        /// 取服务器时间；未设置或连不上时为 DateTime.MinValue
        /// </summary>
        public static DateTime GetServerTime()
        {
            try
            {
                using (WebResponse Response = WebRequest.Create(Environment.GetEnvironmentVariable("TIME_SERVER_URL")).GetResponse())
                {
                    return DateTime.Parse(Response.Headers["Date"]);
                }
            }
            catch
            {
                return DateTime.MinValue;
            }
        }
    }
}
