/*
 * Matches each of two scanned forms against a form template library. When a template is found, it
 * is applied, the page is recognized and the text of every zone that has any is logged. One
 * SettingCollection is shared by the library and every page, and the library stays open for the
 * whole loop. Each page is preprocessed before the search, the match is applied before
 * recognition, and the search's criteria collection is disposed after each file.
 */
using System;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.Internal;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
	class Sample064
	{
		//definitions
		public static string strRecDesc = "FORM TEMPLATE MATCHING.\n" + 
			"Load Form Template Library, created by FormTemplateEditor.\n" +
			"Load Load and Apply Template on two input files.\n" +
			"Extract Form field text.";

		public static string[] strRelated = { " Engine.Init", 
											" Page.Page",
											" Page.Preprocess", 
											" FormTemplateLibrary.FormTemplateLibrary",
											" Page.FindFormTemplate", 
											" FormTemplateMatchingID.FullName",
											" Page.ApplyFormTemplate", 
											" Page.Recognize",
											" OCRZones.Count", 
											" OCRZone.Name", 
											" OCRZone.Text",
											" Engine.ForceQuit",
										  };

		public static string strInput = "FormTemplate.ftl,AAG_Dependent_Filled_Scan_BW-2.pdf,AAG_Dependent_Filled_Scan_BW.pdf";
		/// <summary>
		/// Empty because the sample only logs results and writes no file.
		/// </summary>
		public static string strOutput = "";

		//implementation

		public static void RunSample( Logger logger, IntPtr windowhndl = default)
		{
			logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample64 Application **\n");

			logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
			try
			{
				Engine.Init(null, null, false, logger.csdkHome);

				if (Engine.RECERR == RECERR.RECERR_MODULEINITWARNING)
				{
					logger.InfoMsg("Module initialization warning. One or more\n");
					logger.InfoMsg("recognition modules haven't been initialized properly.\n");
					logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
				}

                using (SettingCollection globalSettings = new SettingCollection())
                {

	                logger.InfoMsgLn("load form template library:");
	                using (Galtarix.OmniPageCSDK.Objects.FormTemplateLibrary ftLib = new FormTemplateLibrary("FormTemplate.ftl", globalSettings, true))
	                { 

	                    String[] files = { 
	                         "AAG_Dependent_Filled_Scan_BW-2.pdf", 
	                         "AAG_Dependent_Filled_Scan_BW.pdf" };

	                    foreach (var file in files)
	                    {
	                        logger.InfoMsgLn("load & preprocess image:");
	                        using (Page ftPage = new Page(file, 0, globalSettings))
	                        {
	                            ftPage.Preprocess();

	                            logger.InfoMsgLn("Image: " + file);
	                            logger.InfoMsgLn("find form template:");
	                            FormTemplateCollection criteria = null;
	                            int index = 0;
	                            int matchCount = 0;
	                            // Returns the best match and fills criteria, index and matchCount;
	                            // only matchCount decides whether matchTemplate is applied.
	                            MatchingFormTemplate matchTemplate = ftPage.FindFormTemplate(ftLib, out criteria, out index, out matchCount);
	                            // A using on a variable disposes it at the end of the block and
	                            // does nothing if it is null, so the collection is released on
	                            // both branches.
	                            using (criteria)
	                            { 
                                    if (matchCount > 0)
	                                 {
	                                     logger.InfoMsgLn(" Best matching template: " + matchTemplate.FullName);
	                                     logger.InfoMsgLn("apply best matching template:");
	                                     // Applied before Recognize, so the zones listed below are
	                                     // those present once the template is in place.
	                                     ftPage.ApplyFormTemplate(matchTemplate);
	                                     
	                                     logger.InfoMsgLn("recognize fill zones:");
	                                     ftPage.Recognize();
	                                     foreach (OCRZone zone in ftPage.OCRZones)
	                                     {
	                                         string zoneName = zone.Name;
	                                         string zoneText = zone.Text;
	                                         // Zones without text are skipped; an empty string
	                                         // still passes and logs as the zone name only.
	                                         if (zoneText != null)
	                                         {
	                                             // Line breaks are removed so each zone logs on one
	                                             // line: zone Name with text John\r\nSmith logs as "
	                                             // Name: JohnSmith".
	                                             logger.InfoMsgLn(("  " + zoneName + ": " + zoneText).Replace("\n", "").Replace("\r", ""));
	                                         }
	                                     }
	                                 }
	                                  else
	                                 {
	                                     logger.InfoMsgLn("Can not find matching template");
	                                 }
	                            }
	                        }
	                    }
	                }
                }
			}
			catch (Exception ex)
			{
				// Only the message is logged; engine errors get no separate type and code output
				// here.
				logger.ErrMsgLn(ex.Message);
			}
			finally
			{
				logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
				Engine.ForceQuit();
				logger.InfoMsg("End of Sample64 application\n");
			}
		}
	}
}
