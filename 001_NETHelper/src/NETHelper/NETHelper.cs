/*
 * Wraps a forced garbage collection in one public static method.
 */
using System;
using System.Security.Permissions;

namespace NETHelper
{
    public class GCCollect
    {
        [System.Security.SecuritySafeCritical]
        public static void Collect() {
            // The parameterless overload collects all generations and blocks the caller.
            System.GC.Collect();
        }
    }
}
