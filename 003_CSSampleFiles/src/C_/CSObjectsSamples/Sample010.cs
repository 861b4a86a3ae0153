/*
 * Recognizes one image page using zones read from a zone file and a character filter made of
 * digits, uppercase letters and a few extra characters. The result is written directly by
 * Page.Recognize to the XML-named output path, and the settings are then saved to a file. All
 * settings are reset to defaults first and configured on one SettingCollection before the Page is
 * built with it. The collection is saved after the page is disposed and then reset again;
 * Engine.ForceQuit runs in finally.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
  public class Sample010
  {
    /// <summary>
    /// Opened by relative name, so it resolves against the current directory, unlike the output
    /// files, which are placed under logger.outputfolder.
    /// </summary>
    static string strZone = "SAMPLE4.ZON"; // specify a name to save zone
    public static string strInput = "SAMPLE4.TIF"; // specify an image file for recognition.
    public static string strOutput = "SAMPLE10.XML"; // specify a result file name

    public static string strRecDesc = ("RECOGNITION USING CHARACTER SET FILTERING." +
    "\nLoading a B/W image from a single-page image file. Specifying the Language " +
    "environment as the English characters. Applying filters and FilterPlus characters. " +
    "Saving all settings to a settings file for future use. Recognition and conversion to " +
    "the final output document.");
    public static string[] strRelated =
      {" Engine.Init", " SettingCollection.SetDefaults", " Languages.Current",
    " SettingCollection.DefaultFilter", " SettingCollection.FilterPlus",
    " CodePages.Current", " SettingCollection.DefaultRecognitionModule",
    " SettingCollection.DTXTOutputformat", " Page.Page", " Page.LoadZones",
    " Page.Recognize", " SettingCollection.Save", " Engine.ForceQuit"};

    public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
    {
      //FilterPlus characters
      string pStrFilterPlus = "e.,";

      try
      {
        // initialize capture engine
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample10 Application **\n");

        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        Engine.Init(null, null, false, logger.csdkHome);

        if ((int)Engine.RECERR == 312324)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        using (SettingCollection settings = new SettingCollection())
        {
          //Revert the settings to hard-coded defaults
          logger.InfoMsg("Reset all settings to their default values -- SettingCollection.SetDefaults\n");
          // Starting from defaults means every setting below is applied on a known base, not on
          // whatever the new collection held.
          settings.SetDefaults();

          // set the Language environment
          logger.InfoMsg("Set current languages -- Languages.Current\n");
          // new LANGUAGES[1] is a one-element array whose entry is the LANGUAGES enum's default
          // value, since the array is never filled.
          settings.Languages.Current = new LANGUAGES[1];

          logger.InfoMsg("Set global filter -- SettingCollection.DefaultFilter\n");
          // The three flags are combined with bitwise OR into one filter value; FILTER_PLUS refers
          // to the FilterPlus characters assigned next.
          settings.DefaultFilter = CHR_FILTER.FILTER_DIGIT |     // digits
                                   CHR_FILTER.FILTER_UPPERCASE | // uppercase letters
                                   CHR_FILTER.FILTER_PLUS;       // FilterPlus characters

          logger.InfoMsg("Set the FilterPlus character(s) -- SettingCollection.FilterPlus\n");
          // The characters here are lowercase e, the period and the comma.
          settings.FilterPlus = pStrFilterPlus;

          // set code page
          logger.InfoMsg("Set code page -- CodePages.Current\n");
          settings.CodePages.Current = "Windows ANSI";

          logger.InfoMsg("Set default recognition module -- SettingCollection.DefaultRecognitionModule\n");
          settings.DefaultRecognitionModule = RECOGNITIONMODULE.MODULE_OPTIMAL;

          logger.InfoMsg("Set output format -- SettingCollection.DTXTOutputformat\n");
          settings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_CORRECT_COARRANGE;

          logger.InfoMsg("Loading the specified image -- Page.Page\n");
          //Load a page specified in strInput.
          using (Page pageImage = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings))
          {
            // Loaded before Recognize, so the zones are on the page when recognition runs.
            pageImage.LoadZones(strZone);

            // Removes a result left by an earlier run before Recognize writes to the same path.
            // File.Delete does nothing when the file is absent but throws when the folder is
            // missing, and that exception would go to the catch below.
            System.IO.File.Delete(logger.outputfolder + strOutput);

            logger.InfoMsg("Processing page from selected image -- Page.Recognize\n");
            // Passing a file path makes Recognize produce the output itself; no Document is
            // created in this sample.
            pageImage.Recognize(logger.outputfolder + strOutput);
          }

          // Runs after the page's using block has ended, so the saved file holds the settings
          // exactly as they were for this recognition, before the SetDefaults call that follows.
          logger.InfoMsg("Save all the current settings to a file -- SettingCollection.Save\n");
          ((SettingNode)settings).Save(logger.outputfolder + "SETTING.STS", true, false);

          // resets all options to default
          settings.SetDefaults();
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
      }
      finally
      {
        // Reached on every path, including an exception from Engine.Init or the settings save.
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        //Stop the SDK software
        Engine.ForceQuit();
        logger.InfoMsg("End of Sample10 application\n");
      }
    }
  }
}
