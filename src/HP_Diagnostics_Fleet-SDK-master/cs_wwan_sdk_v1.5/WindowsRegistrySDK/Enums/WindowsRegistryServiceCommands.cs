namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums
{
    /// <summary>
    /// The commmands number availables in the capability
    /// </summary>
    public enum WindowsRegistryServiceCommands : uint
    {
        /// <summary>
        /// Check Registry Path
        /// </summary>
        CheckRegistryPathExists = 0,
        /// <summary>
        /// Write a Registry Path
        /// </summary>
        WriteRegistryKey = 2,
        /// <summary>
        /// Read a Registry Value
        /// </summary>
        ReadRegistryValue = 4,
        /// <summary>
        /// Read all the Registry Values on a Path
        /// </summary>
        ReadRegistryValues = 8,
        /// <summary>
        /// Write a Registry Value on a Path
        /// </summary>
        WriteRegistryValue = 16,
        /// <summary>
        /// Deletes a Registry Path
        /// </summary>
        DeleteRegistryKey = 32,
        /// <summary>
        /// Deletes a Registry Value on a Path
        /// </summary>
        DeleteRegistryValue = 64,
        /// <summary>
        /// Reads the sub keys of one key path
        /// </summary>
        ReadRegistrySubKeys = 128
    }
}
