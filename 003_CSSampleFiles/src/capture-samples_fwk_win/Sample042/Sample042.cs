/*
 * Runs OCR on an English image and a German image, each page built with its own SettingCollection,
 * so language, decomposition and code-page choices are made separately per page. Both language
 * collections are constructed from one shared base collection. The two pages are then loaded and
 * decomposed into zones. Every zone is switched to text recognition with a font filter, and each
 * page is recognized into its own text file. Engine.Init comes first, and Engine.ForceQuit in the
 * finally block runs whether the steps succeed or throw.
 */
using System;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System.IO;

namespace CSObjectsSamples
{
    public class Sample042
    {
        /// <summary>
        /// The steps run in a fixed order: settings before pages, decomposition before zone edits,
        /// and zone edits before recognition. Any exception skips the remaining steps and is logged
        /// by the catch. windowhndl is not read in this method.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample42 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                // Only csdkHOME is passed here, unlike the later samples that also pass
                // moduleInitialization: true.
                Engine.Init(csdkHOME: logger.csdkHome);

                using (SettingCollection settingsEnglish = new SettingCollection())
                {//[14] create SettingCollection for english
                    logger.InfoMsg("Create English SettingsCollection -- SettingCollection.SettingCollection\n");

                    // settingsEnglish is passed to the constructors of both language collections.
                    // Its using block encloses theirs, so it is disposed only after both of them.
                    using (SettingCollection englishCollection = new SettingCollection(settingsEnglish))
                    {//[11] change language to English
                        logger.InfoMsg("Set English language -- Languages.Current\n");
                        // Current takes an array of language ids; this one-element array gives the
                        // collection US English alone.
                        englishCollection.Languages.Current = new LANGUAGES[] { LANGUAGES.LID_ENGLISH_US };

                        logger.InfoMsg("Create German SettingsCollection -- SettingCollection.SettingCollection\n");
                        using (SettingCollection germanCollection = new SettingCollection(settingsEnglish))
                        {//[22] & [16] change language to German
                            logger.InfoMsg("Set German language -- Languages.Current\n");
                            germanCollection.Languages.Current = new LANGUAGES[] { LANGUAGES.LID_GERMAN };

                            //[15a] load english image
                            logger.InfoMsg("Loading the specified English image -- Page.Page\n");
                            // Index 0 selects the first image in the TIF. The page receives
                            // englishCollection, and every later English setting change is made on
                            // that same object rather than on settingsEnglish.
                            using (Page pageEN = new Page("SAMPLE42_E.TIF", 0, englishCollection, false))
                            {
                                //[15b] load german image
                                logger.InfoMsg("Loading the specified German image -- Page.Page\n");
                                // The German page is bound to germanCollection in the same way,
                                // and its later code-page change is made on that object.
                                using (Page pageDE = new Page("SAMPLE42_G.TIF", 0, germanCollection, false))
                                {
                                    logger.InfoMsg("Set decomposition method to legacy for English image -- SettingCollection.DecompositionMethod\n");
                                    // This is set after the pages are loaded but before
                                    // LocateZones, so it is in place when the English page is
                                    // decomposed. germanCollection gets no such assignment.
                                    englishCollection.DecompositionMethod = IMG_DECOMP.IDR_LEGACY;

                                    logger.InfoMsg("Decomposition of the English image -- Page.LocateZones\n");
                                    pageEN.LocateZones();

                                    //[17]
                                    logger.InfoMsg("Decomposition of the German image -- Page.LocateZones\n");
                                    // The German page is decomposed with whatever decomposition
                                    // method germanCollection already holds.
                                    pageDE.LocateZones();

                                    logger.InfoMsg("Set the output code page to UNICODE for the English SettingsCollection -- CodePages.Current\n");
                                    // The code page is set after decomposition and before
                                    // Recognize, which is the step that writes the text files.
                                    englishCollection.CodePages.Current = "Unicode";
                                    
                                    logger.InfoMsg("Set the output code page to UNICODE for the German SettingsCollection -- CodePages.Current\n");
                                    germanCollection.CodePages.Current = "Unicode";
                                    
                                    // Each zone found by LocateZones is fetched, edited, and
                                    // passed back through Update with the same image index it was
                                    // read from.
                                    foreach (OCRZone currZone in pageEN.OCRZones)
                                    {
                                        logger.InfoMsg("Read Zone in English image -- OCRZone.Info\n");
                                        // GetZoneInfo and Update both receive IMAGE_PROC, so the
                                        // edited description goes back to the image it came from.
                                        ZONE enZone = currZone.GetZoneInfo(IMAGEINDEX.IMAGE_PROC);
                                        //[18]
                                        enZone.rm = RECOGNITIONMODULE.RM_ALPHA_THEN_EVERYTHING;
                                        enZone.fm = FILLINGMETHOD.ZF_TEXT;
                                        // Five filter flags are OR-ed into one value; removing a
                                        // flag removes that set from the zone's filter.
                                        enZone.filter = CHR_FILTER.CF_FONTSET1 | CHR_FILTER.CF_FONTSET2 | CHR_FILTER.CF_FONTSET3 | CHR_FILTER.CF_FS1 | CHR_FILTER.CF_FS2;

                                        logger.InfoMsg("Update Zone in English image -- OCRZone.Update\n");
                                        currZone.Update(enZone, IMAGEINDEX.IMAGE_PROC);
                                    }
                                    
                                    // These are the same edits as in the English loop, applied to
                                    // the German page's zones. The two loops have to be changed
                                    // together to keep both languages configured alike.
                                    foreach (OCRZone zone in pageDE.OCRZones)
                                    {//[19]
                                        logger.InfoMsg("Read Zone in German image -- OCRZone.Info\n");
                                        ZONE gerZone = zone.GetZoneInfo(IMAGEINDEX.IMAGE_PROC);
                                        gerZone.rm = RECOGNITIONMODULE.RM_ALPHA_THEN_EVERYTHING;
                                        gerZone.fm = FILLINGMETHOD.ZF_TEXT;
                                        gerZone.filter = CHR_FILTER.CF_FONTSET1 | CHR_FILTER.CF_FONTSET2 | CHR_FILTER.CF_FONTSET3 | CHR_FILTER.CF_FS1 | CHR_FILTER.CF_FS2;

                                        logger.InfoMsg("Update Zone in German image -- OCRZone.Update\n");
                                        zone.Update(gerZone, IMAGEINDEX.IMAGE_PROC);
                                    }

                                    //[20] perform recognition and save the result to a text file
                                    logger.InfoMsg("Recognition of the English image -- Page.Recognize\n");
                                    // File.Delete does not throw when the file is absent, so a
                                    // first run works. It removes any earlier output at this path
                                    // before Recognize writes it. The path is plain concatenation,
                                    // so outputfolder needs a trailing separator for the file to
                                    // land inside that folder.
                                    File.Delete(logger.outputfolder + "SAMPLE42_E.txt");
                                    pageEN.Recognize(logger.outputfolder + "SAMPLE42_E.txt");

                                    //[21]
                                    logger.InfoMsg("Recognition of the German image -- Page.Recognize\n");
                                    File.Delete(logger.outputfolder + "SAMPLE42_G.txt");       
                                    // The German output path is cleared the same way before its
                                    // page is recognized.
                                    pageDE.Recognize(logger.outputfolder + "SAMPLE42_G.txt");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception except)
            {
                // The message is logged and the method returns; the finally block still runs
                // afterward.
                logger.ErrMsgLn(except.Message);
                return;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // This runs on each exit from the try, whether normal, caught, or after the
                // catch's return, so the engine is released on every path.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample42 application\n");
            }
        }

        /// <summary>
        /// A readable description of this sample, listing the steps RunSample performs.
        /// </summary>
        public static string strRecDesc = "RECOGNIZING IN TWO LANGUAGES WITH TWO SETTINGS COLLECTIONS.\n" +
                                          "Creating two Settings Collections for English and German recognition. " +
                                          "Loading an English and a German image. Recognition. Writing letters to text files.";
        /// <summary>
        /// The nameof entries follow renames of those members at compile time; the entries written
        /// as plain strings, such as the constructors, do not.
        /// </summary>
        public static string[] strRelated = { " Engine."+nameof(Engine.Init),
                                              " SettingCollection.SettingCollection",
                                              " Page.Page",
                                              " Languages."+nameof(Languages.Current),
                                              " SettingCollection."+nameof(SettingCollection.DecompositionMethod),
                                              " Page."+ nameof(Page.LocateZones),
                                              " OCRZones."+nameof(OCRZones.Count),
                                              " OCRZone."+nameof(OCRZone.GetZoneInfo),
                                              " OCRZone."+nameof(OCRZone.Update),
                                              " Page."+ nameof(Page.Recognize),
                                              " CodePages."+nameof(CodePages.Current),
                                              " Engine."+nameof(Engine.ForceQuit)};
        /// <summary>
        /// A comma-separated pair of file names. RunSample uses its own literal names rather than
        /// this field, so editing it does not change what is loaded.
        /// </summary>
        public static string strInput = "SAMPLE42_E.TIF,SAMPLE42_G.TIF";
        public static string strOutput = "SAMPLE42_E.txt,SAMPLE42_G.txt";
    }
}
