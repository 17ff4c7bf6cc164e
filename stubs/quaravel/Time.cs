// 替身：quaravel 中设置系统时钟的部分（设备）；只把要设的日期写到标准输出，不动时钟。
using System;

namespace quaravel
{
    public static class Time
    {
        /// <summary>
        /// 设置系统日期
        /// </summary>
        public static void SetDate(DateTime Date)
        {
            Console.WriteLine("Time.SetDate " + Date.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
