using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;
 

namespace CSObjectsSamples
{
    /// <summary>
    /// Converts strInput to a docx through the TrueCopy2Doc profile; only the profile name and the
    /// file names differ from the other profile samples.
    /// </summary>
    public class Sample081
    {
        #region descriptions

        public static string strRecDesc = "TRUE COPY TO DOCUMENT\n"
            + "Choose the profile.\n"
            + "Insert and preprocess images as one document.\n"
            + "Produce the output.\n";

        public static string[] strRelated =
            {
                " RecInitPlus\n",
                " kRecUseProfile\n",
                " RecProcessPagesEx\n",
                " RecGetRPPErrorList\n",
                " kRecGetErrorInfo\n",
                " RecQuitPlus\n"
            };

        #endregion strDesc

        #region datafiles
        public static string strInput = "alice.pdf";
        public static string strOutput = "Sample81_TrueCopy.docx";

        public static int nSample = 81;

        #endregion datafiles

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // Init is inside the try so that the finally releases the engine even when Init
            // throws.
            try
            {
                logger.InfoMsg($"** Title: OmniPage Capture Development System CSharp Sample{nSample} Application **\n");

                //Initialize the engine
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);

                // Only a warning: the sample continues even when some recognition modules are not
                // loaded.
                if (Engine.RECERR == RECERR.RPPERR_MODULE_NOT_LOADED)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                // Create a setting collection
                using (SettingCollection settingCollection = new SettingCollection())
                {
                    // Built by concatenation, so outputfolder needs a trailing separator; "out/" +
                    // "Sample81_TrueCopy.docx" gives "out/Sample81_TrueCopy.docx".
                    string outputfile = logger.outputfolder + strOutput;

                    // Setting collection object used to set recognition parameters
                    logger.InfoMsg("Using profile: TrueCopy2Doc\n");
                    // Converter and output level are left to the profile; the ApiMsg calls that
                    // follow change nothing.
                    settingCollection.Profile = "TrueCopy2Doc";
                    logger.ApiMsg("Using converter: Converters.Text.DocX by default in this profile.\n");
                    logger.ApiMsg("(For other formats, several other converters available.)\n");
                    logger.ApiMsg("Output level OL_TRUEPAGE is used by this profile, see the reference of RecSetOutputLevel for details.\n");

                    //The input file(s)
                    string[] files = { strInput };

                    // A CSDKException from ProcessPages is logged here so that the engine status
                    // and per-page errors below are still examined.
                    try
                    {
                        //Perform the document creation
                        //Or use ProcessDirectory or ConvertDirectory to process more files (the input can be entered and sorted according to the filename).

                        //For further explanation see the interface document.

                        settingCollection.ProcessPages(outputfile, files);
                    }
                    catch (CSDKException ex)
                    {
                        logger.ErrMsgLn("ProcessPages error happened: " + ex.Message);
                    }

                    // Check the error code of product that you have just invoked for any errors or warnings that might be encountered during the process                    
                    if (Engine.RECERR != RECERR.REC_OK)
                    {
                        RECERR error;

                        // Check the processing error: single file error might not cause the process to fail but generate warning code
                        error = Engine.RECERR;

                        RPPERROR[] rpperrors;
                        // Called before the using block disposes settingCollection; the list holds
                        // one entry per reported problem, with its page.
                        settingCollection.GetRPPErrorList(out rpperrors);
                        foreach (RPPERROR itr in rpperrors)
                        {
                            String desc;
                            CSDKException.GetErrorInfo(itr.rc, out desc);
                            // A code with the high bit set, such as 0x80000001, reads as
                            // -2147483647 after the cast; negative ones go to ErrMsg, the others
                            // to InfoMsg.
                            if ((int)itr.rc < 0)//in C # unsigned int is not accessible directly, so in table error check the sign
                            {
                                logger.ErrMsg($"rc:{itr.rc}/{desc}, obj:{itr.obj} - page:{itr.page}\n");
                            }
                            else
                            {
                                logger.InfoMsg($"rc:{itr.rc}/{desc}, obj:{itr.obj} - page:{itr.page}\n");
                            }
                        }
                        // A negative overall code is treated as an error; a positive non-OK code
                        // only as a warning.
                        if ((int)error < 0)//in C # unsigned int is not accessible directly, so in table error check the sign
                        {
                            logger.ErrMsg($"RecProcessPagesEx, Error code = {error}\n");
                        }
                        else
                        {
                            logger.InfoMsg($"RecProcessPagesEx, Warning: {error}\n");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrMsgLn(ex.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Reached on success and on every caught exception, so the engine is always shut
                // down once RunSample has started.
                Engine.ForceQuit();
                logger.InfoMsg($"End of Sample{nSample} application\n");
            }
        }
    }
}
