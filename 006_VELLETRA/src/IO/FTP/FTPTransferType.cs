using System;

namespace VELLETRA.IO.FTP
{
    /// <summary>
    ///     Enum for FTP transfer types (ASCII or BINARY).
    /// </summary>
    public enum FTPTransferType
    {
        /// <summary>
        /// Values start at 1, so an unset zero value matches neither type.
        /// </summary>
        ASCII = 1,
        BINARY = 2
    }
}
