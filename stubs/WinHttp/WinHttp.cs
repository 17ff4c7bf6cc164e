// 替身：Windows 的 WinHTTP COM 互操作库（WinHttp）。此处无法获得它，项目也不调用它的任何成员，
// 所以这里只声明命名空间，让 TQQSpiderSet.cs 的 using 能编译。
namespace WinHttp
{
}
