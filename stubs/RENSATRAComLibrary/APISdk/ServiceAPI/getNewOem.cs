// 替身：厂商的用户中心与授权 SDK（RENSATRAComLibrary）及其授权服务器；只含程序调用的成员。
using RENSATRAComLibrary.APISdk.Model.UCenterOutput;
using System;

namespace RENSATRAComLibrary.APISdk.ServiceAPI
{
    public static class getNewOem
    {
        /// <summary>
        /// 把旧版本信息文件转成新的；转换在厂商服务器上，替身把旧文本原样交回
        /// </summary>
        public static NewOemOutput GetNewOem(String oldOem, Int32 n)
        {
            return new NewOemOutput { NewOem = oldOem };
        }
    }
}
