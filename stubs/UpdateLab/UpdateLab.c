/* 替身：Windows 的原生更新程序 UpdateLab.dll；这里没有更新服务器，CheckUpdateV2W 不更新，直接返回。 */
typedef unsigned short wchar16;

void CheckUpdateV2W(void *Handle, const wchar16 *CheckURL, const wchar16 *BasePath, const wchar16 *MainProgramName,
    const wchar16 *RestartProgramName, const wchar16 *RestartParam, int ForcedUpdate, int ShutdownProgram, int AutoComplete)
{
}
