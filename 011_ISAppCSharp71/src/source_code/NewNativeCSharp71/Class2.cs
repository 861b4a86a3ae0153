/*
 * Implements the first sample: a description, the API names it uses, no input or output file, and
 * a Do that asks the engine for its version, serial number, timeout and per-module details,
 * reporting each value through the base class message helpers.
 */
namespace ISAppCSharp71;

using System;
using System.Collections;

using Galtarix.OmniPageCSDK.IproPlus;

public class RecSample01 : RecSampleBase, IRecSamplex
{
    /// <summary>
    /// Sample Description
    /// </summary>
    public string GetDescription()
    {
        return "INITIALIZATION OF IPRO.\r\n" +
               "Inquiry on Version and Serial numbers. Inquiry on recognition modules. ENGine Timeout. Modules of IPRO. ";
    }

    /// <summary>
    /// Functions used in this sample
    /// </summary>
    public void GetFunctionList(out ArrayList FuncList)
    {
        FuncList = new ArrayList();
        FuncList.Add("Engine.Version");
        FuncList.Add("Engine.SerialNumber");
        FuncList.Add("Engine.ModuleInfos");
        FuncList.Add("Engine.TimeOut");
        FuncList.Add("ModuleInfos.Count");
        FuncList.Add("ModuleInfos.Item");
        FuncList.Add("ModuleInfo.ID");
        FuncList.Add("ModuleInfo.Version");
        FuncList.Add("ModuleInfo.InitCode");
    }

    /// <summary>
    /// Input File Information
    /// </summary>
    public void GetInput(out bool bEnabled,
        out string input)
    {
        // False and null disable the Source button, and the form's scroll handler leaves the
        // previous label text in place.
        bEnabled = false;
        input = null;
    }

    /// <summary>
    /// Ouput File Information
    /// </summary>
    public void GetOutput(out bool bEnabled,
        out string output)
    {
        bEnabled = false;
        output = null;
    }

    /// <summary>
    /// The Sample Execution
    /// </summary>
    public void Do()
    {
        long nVersion = 0;
        string sSerialNumber;
        long lEngTimeout = 0;
        ModuleInfos moduleInfos = null;

        try
        {
            InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample01 **");
            /*
             *  Sample Code Start
             */

            InfoMsg("Inquiring the version number of Capture SDK -- Engine.Version");
            nVersion = Console.Engine.Version;
            ApiMsg("Capture SDK version number = {0}", nVersion);

            InfoMsg("Inquiring ENGine's serial number -- Engine.SerialNumber");
            sSerialNumber = Console.Engine.SerialNumber;
            ApiMsg("ENGine's serial number: {0}", sSerialNumber);

            InfoMsg("Inquiring the ENGine's module timeout setting -- Engine.TimeOut");
            lEngTimeout = Console.Engine.TimeOut;
            // A timeout of -1 is reported as switched off; any other value is printed in
            // milliseconds.
            if (lEngTimeout == -1)
            {
                ApiMsg("The ENGine Timeout is switched OFF (INFINITE).");
            }
            else
            {
                ApiMsg("The ENGine Timeout is set to {0} ms.", lEngTimeout);
            }

            InfoMsg("Information on the modules of the Engine -- Engine.ModuleInfos");
            // Filled through ref; it starts as null so the finally block can tell whether it was
            // obtained.
            Console.Engine.GetModuleInfos(ref moduleInfos);
            foreach (ModuleInfo moduleInfo in moduleInfos)
            {
                // Each module entry is disposed right after its line is written.
                using (moduleInfo)
                {
                    LoopMsg("Module = {0}, {1}, {2}", moduleInfo.ID.ToString(), moduleInfo.Version,
                        moduleInfo.InitCode.ToString());
                }
            }

            /*
             *  Sample Code End
             */
            InfoMsg("End of Sample01 program");
        }
        catch (System.Runtime.InteropServices.COMException E)
        {
            // Both catch blocks report to the progress list in red instead of rethrowing, so the
            // task ends normally and the form's controls are re-enabled.
            ErrMsg("Error code = {0:x} {1:s}", E.ErrorCode, E.Message);
        }
        catch (Exception E)
        {
            ErrMsg("Error code = {0:s}", E.Message);
        }
        finally
        {
            // Disposes the collection even when a later step throws; the null check covers
            // failures before it was filled.
            moduleInfos?.Dispose();
        }
    }
}
