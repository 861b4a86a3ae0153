/*
 * Two plain structs that hold error details: one pairs a RECERR code with an extended code and a
 * description, the other pairs it with a RETCODEINFO category and a symbolic name.
 */
using Galtarix.OmniPageCSDK.ArgTypes;
using System;
using System.Security;

namespace Galtarix.OmniPageCSDK.CAPI
{
    public struct Error
    {
        public RECERR code;
        /// <summary>
        /// Fixed 32-bit signed width, which stays the same on every platform.
        /// </summary>
        public Int32 extendedCode;
        public string description;
    }

    public struct ErrorInfo
    {
        public RECERR code;
        public RETCODEINFO info;
        /// <summary>
        /// Holds the code's symbolic name, separate from the readable description held by Error.
        /// </summary>
        public string symbolic;
    }

}
