using System;

namespace VELLETRA.IO.FTP
{
    /// <summary>
    ///     Enum containing FTP connection modes (active and passive).
    /// </summary>
    public enum FTPConnectMode
    {
        /// <summary>
        /// Values start at 1, so an unset zero value matches neither mode.
        /// </summary>
        ACTIVE = 1,
        PASV = 2
    }
}
