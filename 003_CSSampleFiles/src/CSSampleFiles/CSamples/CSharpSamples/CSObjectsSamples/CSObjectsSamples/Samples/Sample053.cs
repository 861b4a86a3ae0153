/*
 * Recognizes a page into a new document, saves it as OPD, then redacts text in two ways before
 * exporting to RTF. One word is found with a case-sensitive FindOne and redacted at once. A second
 * word is searched fuzzily and backward with FindAll; each hit is marked with Process, and a
 * single Redact() call applies all the marks. The document's Text object serves both passes and is
 * disposed before the output format is set and Convert runs.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
    public class Sample053
    {
        public static string strRecDesc =
            "Text redaction.\nLoading and recognizing a simple page.Searching for a string, then redacting it.Searching for another string and marking for redaction.Redacting the marked words at once.Exporting to RTF format.";
        public static string[] strRelated = { " Engine.Init", " Page.Page", " Page.Recognize", " OutputFormats.Current",
             " Document.Document", " Document.InsertPage", " Document.Convert", " Text.FindOne", " Text.FindAll", " Text.Process",  " Text.Redact", " Engine.ForceQuit"};

        static public string strInput = "TEST1.TIF";
        static public string strOutput = "SAMPLE53.RTF";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(System.IntPtr))
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample53 Application **\n");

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
                    logger.InfoMsgLn("Create document in memory -- Document.Document");
                    // The same OPD path is passed to Save below, so the file is written under this
                    // name.
                    using (Document resultDocument = new Document(logger.outputfolder + "SAMPLE53.OPD", DOCOPENMODE.DOCUMENT_NEW, globalSettings))
                    {
                        logger.InfoMsgLn("Loading the specified English image -- Page.Page");
                        using (Page page = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, globalSettings, false))
                        {
                            logger.InfoMsgLn("Preprocess page -- Page.Preprocess");
                            page.Preprocess();

                            logger.InfoMsgLn("Recognize page -- Page.Recognize");
                            page.Recognize();

                            logger.InfoMsgLn("Add page to the document -- Document.InsertPage");
                            // The page is inserted at index 0 and disposed when the block ends;
                            // PageCount is read afterwards.
                            resultDocument.InsertPage(page, 0);
                        }

                        logger.InfoMsgLn("Get number of pages -- Document.PageCount");
                        logger.ApiMsgLn("Number of pages=" + resultDocument.PageCount.ToString());

                        logger.InfoMsgLn("Save OPD file -- Document.Save");
                        // The save happens before the text searches, so the OPD on disk holds the
                        // recognized page before any redaction.
                        resultDocument.Save(logger.outputfolder + "SAMPLE53.OPD");

                        // The search takes an array of terms, which here holds one upper-case
                        // word.
                        string[] strFind = { "STRAIGHT" };
                        logger.InfoMsgLn("Search for the word \"STRAIGHT\" -- Text.FindOne");
                        using (Text resultText = resultDocument.Text)
                        {
                            // FIRSTZONE and ALLZONES are both 0, but they fill different
                            // parameters of FindOne and FindAll.
                            const int FIRSTZONE = 0;
                            int STARTPG = RecAPIPlusConstants.FT_FIRST;
                            const FindTextFlags CASESEN = FindTextFlags.FINDFLAG_CASESENSITIVE;
                            const int ALLZONES = 0;
                            // The search is case-sensitive and starts from FT_FIRST. A null result
                            // skips both the log line and the redaction.
                            FoundText foundText = resultText.FindOne(FIRSTZONE, STARTPG, strFind, CASESEN, ALLZONES);
                            if (foundText != null)
                            {
                                // The logged start is position plus foundStart, and the end adds
                                // foundLen. For example, position 100, foundStart 5 and foundLen 8
                                // log (105,113).
                                logger.ApiMsgLn("Found at (" + (foundText.position + foundText.foundStart).ToString() + "," +
                                    (foundText.position + foundText.foundStart + foundText.foundLen).ToString() + ") ");

                                logger.InfoMsgLn("Redacting the found word -- Text.Redact");
                                // Redact with a FoundText argument acts on this single hit right
                                // away.
                                resultText.Redact(foundText);
                            }

                            int LASTPG = RecAPIPlusConstants.FT_LAST;
                            // The two flags are OR-ed into one value, so the search is both fuzzy
                            // and backward; it starts from FT_LAST instead of FT_FIRST.
                            const FindTextFlags FUZZWH = (FindTextFlags.FINDFLAG_FUZZY | FindTextFlags.FINDFLAG_BACKWARD);
                            const FindTextAction TOREDACT = FindTextAction.TOREDACT;
                            string[] strRedact = { "turtle" };
                            logger.InfoMsgLn("Search for the word \"turtle\" with fuzzy method backward -- Text.FindAll");

                            // This flag records whether FindAll yielded anything, so the
                            // document-wide Redact runs only when at least one hit was marked.
                            bool bProcessed = false;
                            foreach (FoundText find in resultText.FindAll(FIRSTZONE, LASTPG, strRedact, FUZZWH, ALLZONES))
                            {
                                logger.ApiMsgLn("Found at (" + (find.position + find.foundStart).ToString() + "," + (find.position + find.foundStart + find.foundLen).ToString() + ")");
                                logger.InfoMsgLn("Marking it to redact it later -- Text.Process");
                                // Process with TOREDACT only marks the hit; the parameterless
                                // Redact below applies the marks.
                                resultText.Process(find, TOREDACT, true);
                                bProcessed = true;
                            }

                            if (bProcessed)
                            {
                                logger.InfoMsgLn("Redacting whole document -- Text.Redact");
                                // One call applies every mark set in the loop.
                                resultText.Redact();
                            }
                        }

                        logger.InfoMsgLn("Set output format - OutputFormats.Current");
                        // The format is set after the Text block has closed and just before
                        // Convert.
                        globalSettings.OutputFormats.Current = "Converters.Text.RTF2000";

                        logger.InfoMsgLn("Convert to RTF file - RecConvert2Doc");
                        resultDocument.Convert(logger.outputfolder + strOutput);
                    }
                }
            }
            catch (Exception exc)
            {
                // The message is logged and the run ends without rethrowing.
                logger.ErrMsgLn(exc.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample53 application\n");
            }
        }
    }
}
