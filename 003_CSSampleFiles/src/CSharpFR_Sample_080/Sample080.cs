using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.RecPDF;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    /// <summary>
    /// Static fields carry the description, data file names and sample number; RunSample reads them
    /// directly and needs no instance.
    /// </summary>
    public class Sample080
    {
        #region descriptions

        public static string strRecDesc =
            "ESSAY MODE - SIMPLE EXAMPLE\n"
            + "Choose the profile.\n"
            + "Insert and preprocess images as one document.\n"
            + "Produce an output (here docx).\n";

        public static string[] strRelated = new string[] {
            " RecInitPlus\n",
            " kRecUseProfile\n",
            " RecProcessPagesEx\n",
            " RecGetRPPErrorList\n",
            " kRecGetErrorInfo\n",
            " RecQuitPlus\n"};

        #endregion strDesc

        #region datafiles

        public static string strInput = "Sample74.pdf";        
        public static string strOutput = "Sample80_Essay.docx";

        #endregion datafiles

        public static int nSample = 80;


        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // Engine.Init sits inside the try, so the finally still calls Engine.ForceQuit when
            // initialization itself throws.
            try
            {
                logger.InfoMsg($"** Title: OmniPage Capture Development System CSharp Sample{nSample} Application **\n");

                //Initialize the engine
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);

                // A module that failed to load is only reported; processing goes on with the
                // modules that did load.
                if (Engine.RECERR == RECERR.RPPERR_MODULE_NOT_LOADED)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                // Create a setting collection
                using (SettingCollection settingCollection = new SettingCollection())
                {
                    // Plain string concatenation, so outputfolder must end with a separator:
                    // "out/" + "Sample80_Essay.docx" gives "out/Sample80_Essay.docx", while "out"
                    // would give "outSample80_Essay.docx".
                    string outputfile = logger.outputfolder + strOutput;

                    // Setting collection object used to set recognition parameters
                    logger.InfoMsg("Using profile: ExtractContent2Doc\n");
                    // The profile is the only setting changed; the Essay converter and its output
                    // level come from it, and the ApiMsg lines below only describe them.
                    settingCollection.Profile = "ExtractContent2Doc";
                    logger.ApiMsg("This profile is using Essay mode, output is set to docx (Converters.Text.DocXEssay).\n");
                    logger.ApiMsg("Notes about possible configurations:\n");
                    logger.ApiMsg("   * Essay mode's only allowed output level is OL_RFP.\n");
                    logger.ApiMsg("   * Essay mode has already enabled style and heading for converters by default.\n");
                    logger.ApiMsg("   * See Sample74 for more versatile possibilities (e.g. use its subfeatures in other modes).\n");
                    logger.ApiMsg("Other Essay-converters - for rtf and html:\n");
                    logger.ApiMsg("   * Converters.Text.Rtf2000Essay\n");
                    logger.ApiMsg("   * Converters.Text.Html50Essay\n");

                    //The input file(s)
                    string[] files = { strInput };

                    // Catching CSDKException here keeps the error-list check below reachable; any
                    // other exception skips it and lands in the outer catch.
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
                        // Read while settingCollection is still open in the using block; each
                        // entry names a code, an object and a page.
                        settingCollection.GetRPPErrorList(out rpperrors);
                        foreach (RPPERROR itr in rpperrors)
                        {
                            String desc;
                            CSDKException.GetErrorInfo(itr.rc, out desc);
                            // The cast turns any code with the high bit set negative, e.g.
                            // 0x80000001 becomes -2147483647; negative codes are logged as errors,
                            // the rest as information.
                            if ((int)itr.rc < 0)//in C # unsigned int is not accessible directly, so in table error check the sign
                            {
                                logger.ErrMsg($"rc:{itr.rc}/{desc}, obj:{itr.obj} - page:{itr.page}\n");
                            }
                            else
                            {
                                logger.InfoMsg($"rc:{itr.rc}/{desc}, obj:{itr.obj} - page:{itr.page}\n");
                            }
                        }
                        // Same sign test for the overall code: negative means failure, any other
                        // value that is not REC_OK is reported as a warning.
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
                // Runs on every path, including after a failed Init or an exception from
                // ProcessPages.
                Engine.ForceQuit();
                logger.InfoMsg($"End of Sample{nSample} application\n");
            }
        }
    }
}
