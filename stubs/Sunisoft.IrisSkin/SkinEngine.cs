// 替身：商业换肤组件 Sunisoft.IrisSkin；只保存设置，不为任何窗体换肤。
using System;
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public String SkinFile { get; set; }
        public Boolean SkinDialogs { get; set; }
    }
}
