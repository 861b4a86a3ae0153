using System;
using System.Runtime.InteropServices;

namespace OCRScripting
{
   /// <summary>
   /// IOCRJobItem as the native job engine calls a COM-created job item: the engine, the document and the XML node
   /// are plain COM objects here.
   /// </summary>
   [ComVisible(true)]
   [Guid("79A74CA5-1087-4FE1-A0E7-8279D9B73505")]
   [InterfaceType(ComInterfaceType.InterfaceIsDual)]
   public interface INativeOCRJobItem
   {
      void SetXML(object XMLNode);

      void GetResult(out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile);

      object Document { get; }

      void Run(object Engine, object Document);

      void Ping(bool KickIdle, int TimeOutMilSec);

      void CleanUp();
   }
}
