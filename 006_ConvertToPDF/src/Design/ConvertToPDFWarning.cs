/*
 * Builds a LibreOffice requirement message that names the running process's bitness.
 */
namespace ConvertToPDF.Design
{
    using System;

    internal class OfficeLibreWarning
    {
        public string Warning
        {
            get
            {
                // IntPtr.Size is 4 only in a 32-bit process.
                string bitness = IntPtr.Size == 4 ? "32" : "64";
                return $"Conversion requires installed LibreOffice 6.4.0 or higher ({bitness}-bit)";
            }
        }
    }
}
