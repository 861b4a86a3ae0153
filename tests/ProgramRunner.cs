/*
 * Calls an assembly's entry point with the given arguments while Console.Out goes to a
 * StringWriter, returning Main's int result or 0 when Main returns none. The assembly attribute
 * makes tests run one at a time, since the console and the current directory are shared by the
 * whole process.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>Runs a program's own Main in this process and keeps what it printed.</summary>
    internal static class ProgramRunner
    {
        internal static int Run(Assembly program, out string output, params string[] args)
        {
            TextWriter old = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                return program.EntryPoint.Invoke(null, new object[] { args }) is int rc ? rc : 0;
            }
            finally
            {
                // Restored in finally, so the output is captured and the console given back even
                // when Main throws.
                Console.SetOut(old);
                output = writer.ToString();
            }
        }
    }
}
