// 替身：厂商的用户中心与授权 SDK（RENSATRAComLibrary）及其授权服务器；只含程序调用的成员。
namespace RENSATRAComLibrary.Enumeration
{
    /// <summary>
    /// 强制下线的原因
    /// </summary>
    public enum EnumerationOutCauses
    {
        time,
        time22,
        out2
    }
}
