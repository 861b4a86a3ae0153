/*
 * Loads the form image F3_1.tif, preprocesses it and searches the template library DataRule1.ftl
 * for a matching form template. If one is found, it applies the template, recognizes the page and
 * checks the results against datarules. For each rule it finds the OCR zone whose name equals the
 * rule's fieldname. It then logs the rule text, the recognized text without a trailing newline,
 * and the zone's form recognition state. Any exception is logged, and Engine.ForceQuit runs on
 * every path.
 */
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CSObjectsSamples
{
    public class Sample073
    {
        public static string strRecDesc = "FORM DATA RULES.\n" +
        "Load Form Template Library, created by FormTemplateEditor.\n" +
        "Load and Apply Template.\n" +
        "Extract and check Form Fields.\n" +
        ".\n";

        public static string[] strRelated = { " Engine.Init", " Page.Page", " FormTemplateLibrary", " MatchingFormTemplate", " page.ApplyFormTemplate",
                                                   " page.Recognize", " page.OCRZones.Count", " page.OCRZones[i].Name", " page.OCRZones[i].Text", " page.OCRZones[i].GetFormRecognitionState()", " Engine.ForceQuit" };
        /// <summary>
        /// Only a display string; the code opens "F3_1.tif" and "DataRule1.ftl" by their literal
        /// names relative to the working directory.
        /// </summary>
        public static string strInput = "DataRule1.ftl, F3_1.tif"; // input form image file
        public static string strOutput = "N/A"; // output PDF file

        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample73 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);
                if (Engine.RECERR == ErrorCode.WRN_RMODULES_NOT_INITIALIZED)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                using (SettingCollection settings = new SettingCollection())
                {
                    logger.InfoMsg("Load & preprocess image -- using (Page page = new Page(...)), page.Preprocess()\n");
                    using (Page page = new Page("F3_1.tif", RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                    {
                        // Preprocessing happens before the template search, so matching works on
                        // the preprocessed image.
                        page.Preprocess();

                        logger.InfoMsg("Find form template library -- using (FormTemplateLibrary library = new FormTemplateLibrary(...), MatchingFormTemplate\n");
                        using (FormTemplateLibrary library = new FormTemplateLibrary("DataRule1.ftl", settings, true))
                        {
                            // Of the outputs, only h decides what happens next: a value above 0
                            // leads to applying the returned template, while 0 or less is reported
                            // as no match.
                            MatchingFormTemplate matchingTemplate = page.FindFormTemplate(library, out FormTemplateCollection matchingTemplates, out int threshold, out int h);

                            if (h > 0)
                            {
                                page.ApplyFormTemplate(matchingTemplate);

                                page.Recognize();

                                logger.InfoMsg("Get zone content -- kRecGetOCRZoneName(), kRecGetOCRZoneText(), kRecFree()\n");
                                // OCR zones exist only after the template is applied and the page
                                // is recognized, so the count is read here, once.
                                int count = page.OCRZones.Count;
                                // Pairs each zone name with its index, so that a name lookup gives
                                // the index needed to reach the zone's text and state.
                                List<(string, int)> zoneCollect = new List<(string, int)>();
                                for (int i = 0; i < count; i++) // foreach not allowed
                                {
                                    zoneCollect.Add((page.OCRZones[i].Name, i)); // to get correct index for following iteration
                                }
                                // Each rule is handled on its own; a rule whose field is missing
                                // logs an error and the loop moves on to the next rule.
                                for (int i = 0; i < datarules.Length; i++)
                                {
                                    // string.Equals is an exact, case-sensitive comparison; if
                                    // several zones share a name, FirstOrDefault picks the one
                                    // with the lowest index.
                                    if (zoneCollect.Any(x => x.Item1.Equals(datarules[i].fieldname)))
                                    {
                                        var found = zoneCollect.FirstOrDefault(x => x.Item1.Equals(datarules[i].fieldname));
                                        var rezultstr = page.OCRZones[found.Item2].Text;
                                        // Removes only one trailing newline: "Ohio\n" becomes
                                        // "Ohio", and "Ohio\n\n" becomes "Ohio\n".
                                        if (rezultstr.Length > 0 && rezultstr.EndsWith("\n"))
                                        {
                                            rezultstr = rezultstr.Substring(0, rezultstr.Length - 1);
                                        }
                                        // The state logged is the one the engine reports for this
                                        // zone after recognition.
                                        FORMRECOGNITIONSTATE checkstate = page.OCRZones[found.Item2].GetFormRecognitionState();
                                        logger.InfoMsg("Rule: " + datarules[i].rule + ", recognized: " + rezultstr + ", state: " + checkstate.ToString() + "\n");
                                    }
                                    else
                                    {
                                        logger.ErrMsgLn("\nField not found!\n");
                                    }
                                }

                            }
                            else
                            {
                                logger.ErrMsgLn("No matching template!");
                            }
                        }
                    }
                }
            }
            catch (Galtarix.OmniPageCSDK.RecPDF.RecAPIError pdferr)
            {
                logger.ErrMsgLn("Error type = " + pdferr.ErrorType.ToString() + " Error code = " + pdferr.ErrorCode.ToString("X"));
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg("End of Sample73 application\n");
            }
        }

        /// <summary>
        /// One data rule: fieldname is the zone name to look up, rule is text that is only logged,
        /// and chk holds a FORMRECOGNITIONSTATE value given with each rule.
        /// </summary>
        public struct SS73
        {
            public string fieldname;
            public string rule;
            public FORMRECOGNITIONSTATE chk;
            public SS73(string _fieldname, string _rule, FORMRECOGNITIONSTATE _chk)
            {
                fieldname = _fieldname;
                rule = _rule;
                chk = _chk;
            }
        }

        /// <summary>
        /// The rules are processed and logged in this order. A zone is found only when its template
        /// name matches the fieldname exactly, for example "Gordon" or "07/19/2013".
        /// </summary>
        public static SS73[] datarules = new SS73[] {
                new SS73("Gordon", "Upper & lower case", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("Gecco", "Upper case", FORMRECOGNITIONSTATE.FFS_INVALID),
                new SS73("Michael", "Upper & lower case", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("Manchaster", "List: Manchester, Pomáz", FORMRECOGNITIONSTATE.FFS_INVALID),
                new SS73("78978", "Digits", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("89096786", "Digits,(,)", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("Ohio", "List containing Ohio", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("US", "List not containing US", FORMRECOGNITIONSTATE.FFS_INVALID),
                new SS73("07/19/2013", "Digits, /", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("498-09-8906", "Digits, -", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("03/06/2013", "Digits, /", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("11/29/2013", "/ not allowed", FORMRECOGNITIONSTATE.FFS_INVALID),
                new SS73("Sinlge", "Specified characters: S,i,n,g,l,e", FORMRECOGNITIONSTATE.FFS_OK),
                new SS73("CaliforniaLa", "Space not allowed", FORMRECOGNITIONSTATE.FFS_INVALID)
        };
    }
}
