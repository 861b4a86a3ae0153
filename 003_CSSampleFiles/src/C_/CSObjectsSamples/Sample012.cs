/*
 * Builds a form template from a blank master image, applies it to a filled-in image of the same
 * form, recognizes that image and prints the start of the text of each flow zone. Both pages share
 * one SettingCollection. PageDescription is switched to PD_PAGELAYOUT_NEW only while the master's
 * zones are located and its template is created and saved. It is set back to PD_DEFAULT before the
 * template is loaded and applied. The template passes through a file under logger.outputfolder
 * rather than staying in memory. The engine is shut down in finally.
 */
using System;
using System.Text;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
  public class Sample012
  {
    public static string strInput = "FORM_SAMPLE1.TIF, *2.TIF"; // input sample file name
    public static string strOutput = "N/A"; // specify a result file name

    // private members
    static string sInput1 = "FORM_SAMPLE1.TIF"; // form master template name
    static string sInput2 = "FORM_SAMPLE2.TIF"; // form filled-in name
    /// <summary>
    /// Used as the file name under logger.outputfolder both when saving and when reloading the
    /// template, so the two paths match.
    /// </summary>
    static string sTempName = "Form01";	// temporary form template name

    public static string strRecDesc = ("FORM PROCESSING." +
    "\nLoading an unfilled, master logger. Analyzing its layout and saving it as embedded " +
    "form-template. Loading a filled-in form of the same type and applying the saved form " +
    "template on it. Recognizing the filled-in form and accessing the recognition results through memory. Saving the recognition result to an ASCII text file. ");
    public static string[] strRelated =
      {" Engine.Init", " Engine.ForceQuit", " Page.Page", " SettingCollection.PageDescription",
    " Page.LocateZones", " Page.CreateFormTemplate", " Page.SaveFormTemplate",
    " FormTemplatePage.FormTemplatePage", " Page.ApplyFormTemplate", " Page.Recognize",
    " Image.GetLetters", " OCRZones.Count", " OCRZone.GetZoneInfo"};

    public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
    {
      try
      {
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample012 Application **\n");

        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        Engine.Init(null, null, false, logger.csdkHome);

        if ((int)Engine.RECERR == 312324)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        using (SettingCollection oSettings = new SettingCollection())
        {
          // Open initial form document
          logger.InfoMsg("Load Master Image -- Page.Page\n");
          // Both pages are opened from the current directory and stay open until the end, so
          // pageImage2 is already loaded when the template is applied.
          using (Page pageImage1 = new Page(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), sInput1), 0, oSettings))
          {
            // Open processed form document
            logger.InfoMsg("Load Process Image -- Page.Page\n");
            using (Page pageImage2 = new Page(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), sInput2), 0, oSettings, false))
            {
              // Change Form_Processor Settings
              logger.InfoMsg("Set Page Description -- SettingCollection.PageDescription\n");
              // Set on the shared collection before LocateZones and CreateFormTemplate, so the
              // master is analyzed under this page description.
              oSettings.PageDescription = PAGEDESCRIPTION.PD_PAGELAYOUT_NEW;

              // Analyze initial layout for form filing and storing it to form template
              logger.InfoMsg("Locate Zones -- Page.LocateZones\n");
              //initial page zone layouting
              pageImage1.LocateZones();

              // Create a Form template from the current initial page layout
              logger.InfoMsg("Create Form Template for Master Image -- Page.CreateFormTemplate\n");
              pageImage1.CreateFormTemplate();

              // save the form template
              logger.InfoMsg("Save Form Template -- Page.SaveFormTemplate\n");
              // The template has to be on disk, because it is loaded back from this same path
              // further down.
              pageImage1.SaveFormTemplate(logger.outputfolder + sTempName);

              //Set PageDescription back to default
              logger.InfoMsg("Set Page Description To Default -- SettingCollection.PageDescription\n");
              // Restored before the template page is loaded and before pageImage2 is recognized,
              // so the new-layout description applies only to building the template.
              oSettings.PageDescription = PAGEDESCRIPTION.PD_DEFAULT;

              logger.InfoMsg("Load And Create A Form Template Page -- FormTemplatePage.FormTemplatePage\n");
              // Load the previously saved form template
              using (FormTemplatePage pTemplatePage = new FormTemplatePage(logger.outputfolder + sTempName, oSettings))
              {
                // apply form template on processed image's layout
                logger.InfoMsg("Apply A Form Template On The Process Image -- Page.ApplyFormTemplate\n");
                // The FormTemplatePage is disposed right after this call; Recognize then runs on
                // pageImage2 as the template left it.
                pageImage2.ApplyFormTemplate(pTemplatePage);
              }

              // form recognition
              logger.InfoMsg("Recognize image -- Page.Recognize\n");
              pageImage2.Recognize();

              logger.InfoMsg("Get count of OCR zones -- OCRZones.Count\n");
              // The loop index iZone doubles as the zone number compared with each LETTER's zone
              // field below.
              int iZones = pageImage2.OCRZones.Count;
              for (int iZone = 0; iZone < iZones; iZone++)
              {
                logger.InfoMsg("Get OCR zone -- OCRZone.GetZoneInfo\n");
                ZONE zoneInfo = pageImage2.OCRZones[iZone].GetZoneInfo(IMAGEINDEX.IMAGE_RECOGNITION);

                // Only flow zones are printed; any other type just gets a skip message.
                if (zoneInfo.type == ZONETYPE.WT_FLOW)
                {
                  logger.InfoMsg("Get recognized letters - Image.GetLetters\n");
                  // Fetches all letters of the page's recognition image again for each flow zone;
                  // the loop below keeps those whose zone equals iZone.
                  LETTER[] letters = pageImage2[IMAGEINDEX.IMAGE_RECOGNITION].GetLetters();

                  StringBuilder ZoneInfo = new StringBuilder();

                  // Appends this zone's letter codes until the text is exactly 20 long and another
                  // matching letter turns up, then adds '...' and stops; the Length <= 20 bound
                  // also ends the loop once the text passes 20. If each code adds one character,
                  // 25 letters give the first 20 plus '...' (length 23), exactly 20 letters print
                  // without '...', and a zone with none prints ''.
                  for (int i = 0; i < letters.Length && ZoneInfo.Length <= 20; i++)
                  {
                    if (letters[i].zone == iZone)
                    {
                      if (ZoneInfo.Length == 20)
                      {
                        ZoneInfo.Append("...");
                        break;
                      }

                      ZoneInfo.Append(letters[i].code);
                    }
                  }

                  // The StringBuilder is turned into text by string concatenation.
                  logger.ApiMsg("The content of OCR zone " + iZone + " is: '" + ZoneInfo + "'.\n");
                }
                else
                {
                  // No letters are read for this zone.
                  logger.ApiMsg("Skipping OCR zone " + iZone + " -- type != WT_FLOW\n");
                }
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
      }
      finally
      {
        // Runs even if template creation or recognition threw, so the engine is always told to
        // quit.
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        //Stop the SDK software
        Engine.ForceQuit();
        logger.InfoMsg("End of Sample012 application\n");
      }
    }
  }
}
