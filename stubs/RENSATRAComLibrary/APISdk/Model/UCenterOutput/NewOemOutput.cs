// 替身：厂商的用户中心与授权 SDK（RENSATRAComLibrary）及其授权服务器；只含程序调用的成员。
using System;

namespace RENSATRAComLibrary.APISdk.Model.UCenterOutput
{
    /// <summary>
    /// 版本信息转换的结果
    /// </summary>
    public class NewOemOutput
    {
        public String NewOem;
    }
}
