// 替身：厂商的用户中心与授权 SDK（RENSATRAComLibrary）及其授权服务器；只含程序调用的成员。
using RENSATRAComLibrary.Enumeration;

namespace RENSATRAComLibrary
{
    /// <summary>
    /// 强制下线的处理方法
    /// </summary>
    public delegate void LoginOutHandle(EnumerationOutCauses OutCode);
}
