namespace MiniDtu_Pro.Enum
{
    /// <summary>
    /// SIM card use modes. Each value's text ("0", "1", "2") is what the device stores and what
    /// SetParameterValues reads back.
    /// </summary>
    public static class SimUserModeEnum
    {
        public const int ORDER = 0;
        public const int UART = 1;
        public const int NET = 2;
    }
}
