/*
 * Builds a one-word user dictionary, saves it as USERDICT.DIC in the output folder, and recognises
 * SAMPLE1.TIF with checking enabled but no language dictionary, so the user dictionary is the only
 * word list consulted. The dictionary is created in memory, given its literal, saved and disposed
 * before its file path is assigned to Settings.UserDictionary. The settings then turn checking on,
 * clear the spell language and set the code page, all before the page is loaded, preprocessed,
 * recognised and converted to SAMPLE32.TXT. Engine.ForceQuit in finally releases the engine on
 * every path.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample032
    {
        public static string strRecDesc
             = "RECOGNIZING WITH UD-CHECKING. MAINTAINING THE USER DICTIONARY." + "\n" +
                "Creating a new User dictionary. Adding items (literals) to " +
                "the User dictionary. Converting character codes to Unicode. Recognition " +
                "using the User dictionary only.";

        public static string[] strRelated = { " Engine.Init",
									" SettingCollection.UserDictionary",
									" UserDictionary.UserDictionary",
									" UserDictionary.Save",
									" UserDictionary.Add",
									" SpellLanguages.Spell",
									" SpellLanguages.Current",
									" CodePages.Current",
									" Page.Page",
									" Page.Preprocess",
									" Page.Recognize",
									" SettingCollection.DTXTOutputformat",
									" Page.Convert2DTXT",
									" Engine.ForceQuit"};

        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "SAMPLE32.TXT";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            // Path of the dictionary file: written by UD.Save below and then handed to the
            // settings by path.
            String UDName = logger.outputfolder + "USERDICT.DIC";
            // The only word placed in the user dictionary.
            String Literal = "fella";

            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample32 Application **\n");
                logger.InfoMsg(
                    "Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                if (Engine.RECERR == (RecErrors)RecAPIConstants.REC_W_ENGINEINITERROR)
                {
                    logger.InfoMsg(
                        "Module initialization warning. One or more\n");
                    logger.InfoMsg(
                        "recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg(
                        "For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection Settings = new SettingCollection())
                {
                    logger.InfoMsg(
                        "** Creating a new User dictionary:\n");

                    logger.InfoMsg(
                        "- New UD in memory (null) -- UserDictionary.UserDictionary\n");
                    // Passing null gives an empty dictionary that exists only in memory until Save
                    // writes it out.
                    using (UserDictionary UD =
                        new UserDictionary(null))
                    {
                        logger.InfoMsg(
                            "- Add item (literal) to the User dictionary -- UserDictionary.Add\n");
                        UD.Add(Literal, 0);


                        logger.InfoMsg(
                            "- Saves the User dictionary file -- UserDictionary.Save\n");
                        // Saved in UDFS_AC90 style inside the using block, so the file is on disk
                        // before Settings.UserDictionary refers to it; the in-memory object is
                        // disposed right after.
                        UD.Save(UDName, UDSAVESTYLE.UDFS_AC90);
                    }

                    logger.InfoMsg(
                        "- Specifies the UD file -- SettingCollection.UserDictionary\n");
                    // Settings takes a file path rather than the dictionary object, which is why
                    // the save has to come first.
                    Settings.UserDictionary = UDName;


                    logger.InfoMsg(
                        "** Recognizing with checking:\n");
                    logger.InfoMsg(
                        "Enable the checking subsystem during the recognition -- SpellLanguages.Spell\n");
                    // Checking is turned on here, and LNG_NO on the next setting removes the
                    // language dictionary, leaving the user dictionary as the only source.
                    Settings.SpellLanguages.Spell = true;

                    logger.InfoMsg(
                        "Disable the spell checking (Language dictionary)  -- SpellLanguages.Current\n");
                    Settings.SpellLanguages.Current = LANGUAGES.LNG_NO;


                    logger.InfoMsg(
                        "Set code page -- CodePages.Current\n");
                    Settings.CodePages.Current = "Windows ANSI";

                    logger.InfoMsg(
                        "Loading specified image -- Page.Page\n");

                    // The settings built above are passed to the page, so preprocessing,
                    // recognition and conversion all run with the user dictionary and checking
                    // configuration.
                    using (Page Page = new Page(strInput,
                        RecAPIConstants.IMGF_FIRSTPAGE,
                        Settings,
                        false))
                    {
                        logger.InfoMsg(
                            "Perform image pre-processing -- Page.Preprocess\n");
                        // Runs on the loaded image before Recognize.
                        Page.Preprocess();


                        logger.InfoMsg(
                          "Recognize SAMPLE1.TIF file -- Page.Recognize\n");
                        Page.Recognize();


                        logger.InfoMsg(
                            "Set direct text settings -- SettingCollection.DTXTOutputformat\n");
                        // Set before Convert2DTXT so the output uses the regular direct-text
                        // format.
                        Settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXTOF_REGULAR;

                        // Removes output left by an earlier run; File.Delete raises no error when
                        // the file is missing.
                        System.IO.File.Delete(logger.outputfolder + strOutput);

                        logger.InfoMsg(
                            "Conversion to output text file -- Page.Convert2DTXT\n");
                        Page.Convert2DTXT(logger.outputfolder + strOutput);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from saving the dictionary or recognising both end here with only their
                // message logged.
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg(
                    "Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg(
                    "End of Sample32 application\n");
            }
        }
    }
}
