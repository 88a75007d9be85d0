using MiniDtu_Pro.Common;
using MiniDtu_Pro.Service;

/// <summary>
/// Packs the read command list once, as initParam does, with the Chinese texts.
/// </summary>
public abstract class ReadListTestBase
{
    protected ReadListTestBase()
    {
        UtilParam.lang = "cn";
        if (UtilParam.ReadATOrderList.Count == 0)
        {
            MainService.pack_ReadAT();
        }
    }
}
