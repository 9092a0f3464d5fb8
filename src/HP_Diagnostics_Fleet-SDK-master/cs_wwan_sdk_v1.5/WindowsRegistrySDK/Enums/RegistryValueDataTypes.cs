namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums
{
    /// <summary>
    /// Registry Value Types
    /// </summary>
    public enum RegistryValueDataTypes
    {
        /// <summary>
        /// A string
        /// </summary>
        REG_SZ = 1,
        /// <summary>
        /// A string that contains a reference to an environment sentence that needs to be expanded (example. %programfiles%)
        /// </summary>
        REG_EXPAND_SZ = 2,
        /// <summary>
        /// A hex string
        /// </summary>
        REG_BINARY = 3,
        /// <summary>
        /// An int
        /// </summary>
        REG_DWORD = 4,
        /// <summary>
        /// 32-bit number in big-endian format
        /// </summary>
        REG_DWORD_BIG_ENDIAN = 5,
        /// <summary>
        /// A string that contains a reference link
        /// </summary>
        REG_LINK = 6,
        /// <summary>
        /// A string array. The numbers in this enum match the Win32 REG_* type codes, which is why
        /// 8 to 10 are skipped and REG_QWORD is 11; changing a number changes what is sent.
        /// </summary>
        REG_MULTI_SZ = 7,
        /// <summary>
        /// a int64
        /// </summary>
        REG_QWORD = 11        
    }
}
