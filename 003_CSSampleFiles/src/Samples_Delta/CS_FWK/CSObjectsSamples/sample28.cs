/*
 * Lists the engine's list-type attributes to the logger: each module's version and initialisation
 * result, the selectable languages, the code pages, the output formats and the languages that have
 * spelling dictionaries. RunSample initialises the engine and then walks each collection in turn,
 * writing one line per entry. Its finally block calls Engine.ForceQuit, so the engine is released
 * whether the listing finishes or an exception is caught and logged.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample028
    {
        public static string strRecDesc

             = "LIST-TYPE ATTRIBUTES OF THE CAPTURE SDK." + "\n" +
                "Listing modules of the Engine, selectable languages, " +
                "Code Pages, installed language dictionaries, available output formats.";

        public static string[] strRelated = { " Engine.Init",
									" Engine.ModulesInfo",
									" CodePages.CodePages",
									" OutputFormats.OutputFormats",
									" SpellLanguages.SpellLanguages",
									" Engine.ForceQuit"};

        public static string strInput = "N/A";
        public static string strOutput = "N/A";

        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample28 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);

                // Engine.Init reports a partial module failure through Engine.RECERR instead of
                // throwing, so this case only logs a warning and the listing goes on.
                if (Engine.RECERR == (RecErrors)RecAPIConstants.REC_W_ENGINEINITERROR)
                {
                    logger.InfoMsg(
                        "Module initialization warning. One or more\n");
                    logger.InfoMsg(
                        "recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg(
                        "For more information, see Engine.ModulesInfo\n");
                }


                logger.InfoMsg(
                    "Information on the modules of the Engine -- Engine.ModulesInfo\n");


                // i counts positions in ModulesInfo and is cast to KRECMODULES, so each entry is
                // labelled by its position; e.g. the third entry (i = 2) gets the enum member
                // whose value is 2.
                int i = 0;
                foreach (KRECMODULEINFO ModuleInfo in Engine.ModulesInfo)
                {
                    // The KRM_CUSTOM position is skipped, but i still advances so the labels that
                    // follow stay aligned.
                    if ((KRECMODULES)i != KRECMODULES.KRM_CUSTOM)
                    {
                        logger.ListMsgLn(
                            ((KRECMODULES)i).ToString() + " = " + ModuleInfo.Version.ToString() + ", " +
                                ((RecErrors)ModuleInfo.InitError).ToString("X"));
                    }

                    i++;
                }


                logger.InfoMsg(
                    "Selectable languages\n");

                // One Languages object, built with null, maps LANGUAGES values to English names
                // here and again for the spelling-dictionary list below.
                Languages Langs = new Languages(null);
                // Enum.GetValues returns one entry per name, so names sharing a value would
                // repeat; Distinct keeps each numeric value once.
                foreach (LANGUAGES Lang in System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Cast<LANGUAGES>(Enum.GetValues(typeof(LANGUAGES)))))
                {
                    // Only values 0 through 126 are looked up; negative values and anything from
                    // 127 upward never reach the Langs indexer.
                    if ((((int)Lang >= 0)
                         && ((int)Lang < 127)))
                    {
                        logger.ListMsgLn(Langs[Lang].EnglishName);
                    }
                }


                logger.InfoMsg(
                    "List of available Code Pages -- CodePages.CodePages\n");
                foreach (String CPName in CodePages.CodePageNames)
                {
                    logger.ListMsgLn(
                        "Code Page: " + CPName);
                }


                logger.InfoMsg(
                    "List of available output formats -- OutputFormats.OutputFormats\n");
                foreach (String Format in OutputFormats.Formats)
                {
                    logger.ListMsgLn(
                        "Output text format: " + Format);
                }


                logger.InfoMsg(
                    "List of available language dictionaries -- SpellLanguages.SpellLanguages\n");
                foreach (LANGUAGES Lang in SpellLanguages.Languages)
                {
                    logger.ListMsgLn(Langs[Lang].EnglishName);
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from Engine.Init, ends the listing early with only
                // its message logged.
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg(
                    "Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg(
                    "End of Sample28 application\n");
            }
        }
    }
}
