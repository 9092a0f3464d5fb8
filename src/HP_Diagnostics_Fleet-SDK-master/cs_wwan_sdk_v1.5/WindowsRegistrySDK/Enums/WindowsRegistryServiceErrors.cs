using System.Collections.Generic;
using Ixvevo.Bridge.Client.Error;

namespace Ixvevo.Bridge.Client.SDKs.WindowsRegistrySDK.Enums
{
    /// <summary>
    /// Error codes for the Windows Registry Service, and the message table keyed by those codes.
    /// Static fields are initialized in text order, so ErrorMessages must stay below the codes;
    /// moved above them, every key would still be 0, and the duplicate keys would make the type
    /// fail to load. The codes must also stay distinct, or the dictionary initializer throws.
    /// Messages with {0} expect one format argument, usually the key path or data type.
    /// </summary>
    public sealed class WindowsRegistryServiceErrors
    {
        /// <summary>
        /// Service Function not found error
        /// </summary>
        public static int FunctionNotFoundError = ErrorParser.ServiceApplicationErrorCode(1);

        /// <summary>
        /// Service Internal Error
        /// </summary>
        public static int InternalError = ErrorParser.ServiceApplicationErrorCode(2);

        /// <summary>
        /// invalid key path error
        /// </summary>
        public static int KeyPathNullError = ErrorParser.ServiceApplicationErrorCode(3);

        /// <summary>
        /// key path not found error
        /// </summary>
        public static int KeyPathNotFoundError = ErrorParser.ServiceApplicationErrorCode(4);

        /// <summary>
        /// key path root error
        /// </summary>
        public static int InvalidRootKeyError = ErrorParser.ServiceApplicationErrorCode(5);

        /// <summary>
        /// value name key error
        /// </summary>
        public static int RegValueNameNullError = ErrorParser.ServiceApplicationErrorCode(6);

        /// <summary>
        /// the data type doesn't exist
        /// </summary>
        public static int InvalidRequestedValueDataType = ErrorParser.ServiceApplicationErrorCode(7);


        /// <summary>
        /// value is Null Error
        /// </summary>
        public static int WriteDataValueNullError = ErrorParser.ServiceApplicationErrorCode(8);


        /// <summary>
        /// key path not allowed error
        /// </summary>
        public static int KeyPathNotAllowedError = ErrorParser.ServiceApplicationErrorCode(9);


        /// <summary>
        /// Service Errors Dictionary
        /// </summary>
        public static readonly Dictionary<int, string> ErrorMessages = new Dictionary<int, string>() 
        {
                { FunctionNotFoundError, "function is not supported" },
                { InternalError, "internal service error" },
                { KeyPathNullError, "unable to do operation with null key path"},
                { KeyPathNotFoundError, "unable to do operation key path {0} doesn't exist"},
                { InvalidRootKeyError, "unable to do operate path {0} with invalid root key path" },
                { RegValueNameNullError, "unable to do operation with null value name"},
                { InvalidRequestedValueDataType, "unable to do operation {0} is an invalid Registry Data Type"},
                { WriteDataValueNullError, "unable to do operation with null write data" },
                { KeyPathNotAllowedError, "unable to do operation {0} not allowed"}
        };



    }
}
