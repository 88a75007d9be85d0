namespace MiniDtu_Pro.Enum
{
    /// <summary>
    /// Window corner preference passed to DwmSetWindowAttribute (4 bytes).
    /// </summary>
    public enum DWM_WINDOW_CORNER_PREFERENCE : uint
    {
        DWMWCP_ROUND = 2
    }
}
