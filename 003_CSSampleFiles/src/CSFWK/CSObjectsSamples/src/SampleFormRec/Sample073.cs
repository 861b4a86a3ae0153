/*
 * Checks form field data rules on a scanned form. The image is preprocessed and matched against a
 * form template library, and when a template matches it is applied and the page recognized. Each
 * row of the datarules table names a zone; for each row found among the page's OCR zones, the rule
 * text, the recognized text and the engine's recognition state for that zone are logged. Engine
 * errors and other exceptions are logged, and the engine is shut down in every case.
 */
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.RecPDF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CSObjectsSamples
{
    public class Sample073
    {
        public static string strRecDesc = "FORM DATA RULES.\nLoad Form Template Library, created by FormTemplateEditor.\nLoad and Apply Template.\nExtract and check Form Fields.\n.\n";
        public static string[] strRelated = {
            " Engine.Init",
            " Page.Page",
            " FormTemplateLibrary",
            " MatchingFormTemplate",
            " page.ApplyFormTemplate",
            " page.Recognize",
            " page.OCRZones.Count",
            " page.OCRZones[i].Name",
            " page.OCRZones[i].Text",
            " page.OCRZones[i].GetFormRecognitionState()",
            " Engine.ForceQuit"
        };
        public static string strInput = "DataRule1.ftl, F3_1.tif";
        public static string strOutput = "N/A";

        /// <summary>
        /// One row of the rule table: the zone name to look up, a readable description of the rule
        /// applied to it, and a FORMRECOGNITIONSTATE paired with that row.
        /// </summary>
        public struct SS73
        {
            public SS73(string _fieldname, string _rule, FORMRECOGNITIONSTATE _chk)
            {
                fieldname = _fieldname;

                rule = _rule;

                chk = _chk;
            }

            /// <summary>
            /// Compared with Equals, so it must match the zone name exactly, case included.
            /// </summary>
            public string fieldname;

            public string rule;

            public FORMRECOGNITIONSTATE chk;
        }

        /// <summary>
        /// The order of this table sets the order of the log lines; each row is looked up
        /// independently, so a missing zone only affects its own line.
        /// </summary>
        public static Sample073.SS73[] datarules = new Sample073.SS73[]
            {
            new Sample073.SS73("Gordon", "Upper & lower case", FORMRECOGNITIONSTATE.FORM_CORRECT), // Top-Left
            new Sample073.SS73("Gecco", "Upper case", FORMRECOGNITIONSTATE.FORM_ERROR) , // TOP-RIGHT
            new Sample073.SS73("Michael", "Upper & lower case", FORMRECOGNITIONSTATE.FORM_CORRECT), // First Middle
            new Sample073.SS73("Manchaster", "List: Manchester, Pomáz", FORMRECOGNITIONSTATE.FORM_ERROR), // Birth place
            new Sample073.SS73("78978", "Digits", FORMRECOGNITIONSTATE.FORM_CORRECT), // part number 1
            new Sample073.SS73("89096786", "Digits,(,)", FORMRECOGNITIONSTATE.FORM_CORRECT), // part of phone
            new Sample073.SS73("Ohio", "List containing Ohio", FORMRECOGNITIONSTATE.FORM_CORRECT), // Birth state
            new Sample073.SS73("US", "List not containing US", FORMRECOGNITIONSTATE.FORM_ERROR), // country
            new Sample073.SS73("07/19/2013", "Digits, /", FORMRECOGNITIONSTATE.FORM_CORRECT), // Birth date
            new Sample073.SS73("498-09-8906", "Digits, -", FORMRECOGNITIONSTATE.FORM_CORRECT), // SS (DMV)
            new Sample073.SS73("03/06/2013", "Digits, /", FORMRECOGNITIONSTATE.FORM_CORRECT), // Issue date
            new Sample073.SS73("11/29/2013", "/ not allowed", FORMRECOGNITIONSTATE.FORM_ERROR), // SS (INS)
            new Sample073.SS73("Sinlge", "Specified characters: S,i,n,g,l,e", FORMRECOGNITIONSTATE.FORM_CORRECT), // Martial
            new Sample073.SS73("CaliforniaLa", "Space not allowed", FORMRECOGNITIONSTATE.FORM_ERROR), // Profession
            };

        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {

            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample73 Application **\n");


                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");

                Engine.Init(null, null, true, logger.csdkHome);
                if ((int)Engine.RECERR == 312324)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                // ================
                // SETTINGS
                // ================
                using (var settings = new SettingCollection())
                {
                    // ================
                    // LOAD IMAGE AND PRE PROCESSING
                    // ================
                    logger.InfoMsg("Load & preprocess image -- using (Page page = new Page(...)), page.Preprocess()\n");
                    // Both file names here are relative, so they resolve against the current
                    // working directory.
                    using (Page page = new Page("F3_1.tif", RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                    {
                        // Runs before FindFormTemplate, so the template search sees the
                        // preprocessed page.
                        page.Preprocess();

                        logger.InfoMsg("Find form template library -- using (FormTemplateLibrary library = new FormTemplateLibrary(...), MatchingFormTemplate\n");
                        using (var library = new FormTemplateLibrary("DataRule1.ftl", settings, true))
                        {
                            // countmatches decides below whether any template is applied.
                            MatchingFormTemplate matchtemp = page.FindFormTemplate(library, out FormTemplateCollection matchinglist, out int firstmatch, out int countmatches);

                            if (countmatches > 0)
                            {
                                // Applied before Recognize, so the zones read afterwards come from
                                // the template.
                                page.ApplyFormTemplate(matchtemp);

                                page.Recognize();

                                logger.InfoMsg("Get zone content -- kRecGetOCRZoneName(), kRecGetOCRZoneText(), kRecFree()\n");
                                int countzones = page.OCRZones.Count;
                                // Pairs each zone name with its index so a rule can be mapped to
                                // the zone it belongs to.
                                var lzones = new List<(string, int)>();

                                for (int n = 0; n < countzones; n++)
                                {
                                    lzones.Add((page.OCRZones[n].Name, n));
                                }


                                for (int k = 0; k < datarules.Length; k++)
                                {
                                    if (lzones.Any(x => x.Item1.Equals(datarules[k].fieldname)))
                                    {
                                        // With duplicate zone names, FirstOrDefault picks the one
                                        // with the lowest index.
                                        var j = lzones.FirstOrDefault(x => x.Item1.Equals(datarules[k].fieldname));

                                        var str = page.OCRZones[j.Item2].Text;

                                        // Only one trailing line feed is removed, e.g. "Ohio"
                                        // followed by a line feed becomes "Ohio"; the length check
                                        // skips empty text.
                                        if (str.Length > 0)
                                            if (str.EndsWith("\n"))
                                                str = str.Substring(0, str.Length - 1); // remove linebreaks

                                        // Per-zone result of the form checks after recognition,
                                        // logged as is next to the rule text.
                                        var cck = page.OCRZones[j.Item2].GetFormRecognitionState();

                                        logger.InfoMsg("Rule: " + datarules[k].rule + ", recognized: " + str + ", state: " + cck + "\n");
                                    }
                                    else
                                    {
                                        // A rule whose name matches no zone is reported and the
                                        // loop continues with the next rule.
                                        logger.ErrMsgLn("\nField not found!\n");
                                    }
                                }
                            }
                            else
                            {
                                // No template matched, so nothing is recognized or checked.
                                logger.ErrMsgLn("No matching template!");
                            }
                        }
                    }
                }
            }
            catch (RecAPIError rErr)
            {
                // The error code is printed in hexadecimal.
                logger.ErrMsgLn("Error type = " + rErr.ErrorType + " Error code = " + rErr.ErrorCode.ToString("X"));
            }
            catch (Exception err)
            {
                logger.ErrMsgLn(err.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample73 application\n");

            }
        }
    }
}
