// 替身：quaravel 的群信息模型；程序不调用其中任何成员，只声明命名空间。
namespace quaravel.GroupInfoModel
{
}
