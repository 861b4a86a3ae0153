/*
 * On Windows, extracts form data from four filled forms against a PDF template into one CSV file.
 * A single ProcessPDFFormPages call on the settings does the work; no Page or Document object is
 * used. The template, inputs and output are all made absolute against the current directory first.
 * On other systems only a message is logged.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.Runtime.InteropServices;
using System.IO;

namespace CSObjectsSamples
{
    public class Sample055
    {
        public static string strRecDesc =
            "Form Data Extraction.\nProcessing 4 filled forms (formtxiC.pdf, formtxiF.pdf, formtxiP.pdf, formtxiSpages3-4.tif) and saving output in CSV file.Template file: FormTemplate.PDF.";
        public static string[] strRelated = { " Engine.Init", " SettingCollection.ProcessPDFFormPages", " Engine.ForceQuit"};

        static public string strInput = "FormTemplate.PDF";
        static public string strOutput = "SAMPLE55.CSV";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(System.IntPtr))
        {
            // The absolute-path array below picks these by index 0 to 3, so adding a name here
            // also needs an entry there.
            string[] strImages = { "formtxiC.pdf", "formtxiF.pdf", "formtxiP.pdf", "formtxiSpages3-4.tif" };
            // The page range string is passed to ProcessPDFFormPages as it is.
            string strPages = "3-4";
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample55 Application **\n");

                if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                    Engine.Init(null, null, true, logger.csdkHome);
                    if (Engine.RECERR == ErrorValues.RECWAR_MODULESERRORS)
                    {
                        logger.InfoMsg("Module initialization warning. One or more\n");
                        logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                        logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                    }

                    using (SettingCollection globalSettings = new SettingCollection())
                    {
                        // GetFullPath resolves the bare name against the current directory; for
                        // example, C:\run gives C:\run\FormTemplate.PDF.
                        string strTemplateFile = Path.GetFullPath(strInput);
                        string[] Images = { Path.GetFullPath(strImages[0]), Path.GetFullPath(strImages[1]), Path.GetFullPath(strImages[2]), Path.GetFullPath(strImages[3]) };
                        // The path is outputfolder plus the CSV name, made absolute the same way.
                        string strOutFile = Path.GetFullPath(logger.outputfolder + strOutput);

                        logger.InfoMsg("Processing the specified images -- SettingCollection.ProcessPDFFormPages\n");
                        // The arguments are, in order: the output file, the input list, the
                        // template and the page range.
                        globalSettings.ProcessPDFFormPages(strOutFile, Images, strTemplateFile, strPages);
                    }
                }
                else
                {
                    logger.InfoMsg("ProcessPDFFormPages -- not supported on non-Windows OS\n");
                }
            }
            catch (Exception exc)
            {
                // A failure anywhere in the extraction is only logged.
                logger.ErrMsgLn(exc.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample55 application\n");
            }
        }
    }
}
