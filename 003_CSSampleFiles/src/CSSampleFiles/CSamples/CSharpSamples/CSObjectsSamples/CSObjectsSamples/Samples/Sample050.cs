/*
 * Recognizes the first page of a Japanese TIF and writes the result as an RTF file. RunSample
 * starts the engine and builds one SettingCollection that both the page and the document use. It
 * sets the language before Recognize, and the output format and level before Convert. It then
 * inserts the recognized page into a new document and converts that document. Engine.ForceQuit
 * sits in the finally block, so it runs whether the steps complete or an exception is logged.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
namespace CSObjectsSamples
{
    public class Sample050
    {
        /// <summary>
        /// This is descriptive text for the sample, together with strRelated below; RunSample reads
        /// neither of them.
        /// </summary>
        public static string strRecDesc =
    "RECOGNITION OF A JAPANESE DOCUMENT.\nLoading the image (TIF, not compressed).\nSpecifying the Language environment.\nRecognition.\nConversion to RTF (flowing page) format.";
        public static string[] strRelated = { " Engine.Init", " Page.Page", " Languages.Current", " Page.Recognize", " OutputFormats.Current",
            " OutputFormats.OutputLevel", " Document.Document", " Document.InsertPage", " Document.Convert", " Engine.ForceQuit" };
        /// <summary>
        /// The input is a bare file name with no folder, unlike the output paths, which are
        /// prefixed with logger.outputfolder.
        /// </summary>
        static public string strInput = "SAMPLEJP.TIF";
        static public string strOutput = "SAMPLE50.RTF";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(System.IntPtr))
        {
            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample50 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);
                // A modules warning is only logged, and execution goes on to the recognition
                // steps.
                if (Engine.RECERR == ErrorValues.RECWAR_MODULESERRORS)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection globalSettings = new SettingCollection())
                {
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    // The page is created inside the settings block, so it is disposed before
                    // globalSettings. It holds the same settings object that is changed further
                    // down.
                    using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, globalSettings, false))
                    {

                        logger.InfoMsg("Specify languages: Japanese -- Languages.Current\n");
                        // The language list is assigned on the shared settings after the page is
                        // loaded and before Recognize is called.
                        globalSettings.Languages.Current = new LANGUAGES[] { LANGUAGES.LAN_JPN };

                        logger.InfoMsg("Recognize SAMPLEJP.TIF file -- Page.Recognize\n");
                        page.Recognize();

                        logger.InfoMsg("Set output text format -- OutputFormats.Current\n");
                        globalSettings.OutputFormats.Current = "Converters.Text.RTF2000";

                        logger.InfoMsg("Specify retaining level for wordprocessor output -- OutputFormats.OutputLevel\n");
                        globalSettings.OutputFormats.OutputLevel = OUTPUTLEVEL.OUTPUT_MAINTAIN;

                        logger.InfoMsg("Create a new document -- Document.Document\n");
                        // The OPD path is logger.outputfolder plus a literal name, so it is
                        // relative unless outputfolder is absolute.
                        using (Document resultDocument = new Document(logger.outputfolder + "SAMPLE50.OPD",
                            DOCOPENMODE.DOCUMENT_NEW, globalSettings))
                        {
                            logger.InfoMsg("Insert page to the document -- Document.InsertPage\n");
                            // Index 0 places the page at the start of the new, empty document.
                            resultDocument.InsertPage(page, 0);

                            logger.InfoMsg("Convert the result to final output document -- Document.Convert\n");
                            // Path.Combine returns the second part unchanged when it is rooted.
                            // Otherwise, with a current directory of C:\run and an outputfolder of
                            // "out\", the target becomes C:\run\out\SAMPLE50.RTF.
                            resultDocument.Convert(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), logger.outputfolder + strOutput));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Only the message is logged and the exception is not rethrown, so the caller
                // cannot tell a failed run from a finished one.
                logger.ErrMsgLn(exc.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Because this is in finally, the engine is released on both the success path and
                // the error path.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample50 application\n");
            }
        }
    }
}
