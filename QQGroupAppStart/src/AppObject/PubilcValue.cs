using RENSATRAComLibrary;

namespace QQGroup.AppObject
{
    /// <summary>
    /// 全程序共用的对象
    /// </summary>
    public static class PubilcValue
    {
        public static RENSATRACom RENSATRACom = new RENSATRACom();
    }
}
