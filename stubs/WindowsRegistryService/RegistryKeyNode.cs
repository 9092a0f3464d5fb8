// Stand-in for the Windows service that hosts the WindowsRegistryService capability: one key of its in-memory registry.
using Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.JsonObjects;
using System;
using System.Collections.Generic;

namespace Ixvevo.Bridge.Stubs.WindowsRegistryService
{
    /// <summary>
    /// A key of the in-memory registry, with its values and sub keys (names are case-insensitive)
    /// </summary>
    public sealed class RegistryKeyNode
    {
        /// <summary>
        /// Name of the key under its parent
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Parent key, null for a root
        /// </summary>
        public RegistryKeyNode Parent { get; }

        /// <summary>
        /// Sub keys by name
        /// </summary>
        public Dictionary<string, RegistryKeyNode> SubKeys { get; } = new Dictionary<string, RegistryKeyNode>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Values by name
        /// </summary>
        public Dictionary<string, RegistryValueResult> Values { get; } = new Dictionary<string, RegistryValueResult>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="name">name of the key under its parent</param>
        /// <param name="parent">parent key, null for a root</param>
        public RegistryKeyNode(string name, RegistryKeyNode parent)
        {
            Name = name;
            Parent = parent;
        }
    }
}
