/*
 * Holds a user dictionary file name along with a second string field marked obsolete.
 */
using System;
using System.Security;

namespace Galtarix.OmniPageCSDK.CAPI
{
    public struct UserDictionaryInfo
    {
        public string fileName;
        /// <summary>
        /// Marked with Obsolete, so any code that reads or writes this field gets a compiler
        /// warning.
        /// </summary>
        [Obsolete("Deprecated field")]
        public string defaultSection;
    }
}
