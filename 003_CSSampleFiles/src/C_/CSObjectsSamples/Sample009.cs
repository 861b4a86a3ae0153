/*
 * Recognizes one image page with English and German enabled plus two extra characters, then saves
 * the result as an RTF document that keeps formatting. One SettingCollection is passed to both the
 * Page and the Document. Language settings changed on it before Page.Recognize are therefore in
 * effect for recognition, and output settings changed after recognition still reach
 * Document.Convert. The engine is started first and shut down in finally on every path.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
  public class Sample009
  {
    public static string strInput = "SAMULLNG.TIF"; // specify an image file for recognition.
    public static string strOutput = "SAMPLE09.DOC"; // specify a result file name

    public static string strRecDesc = ("RECOGNITION OF A MULTI-LINGUAL DOCUMENT." +
    "\nLoading a B/W image from a single-page image file. Specifying the Language " +
    "environment (language selection and LanguagesPlus characters). Recognition. "
    + "Conversion to Microsoft Word, retaining formatting information.");
    public static string[] strRelated =
      {" Engine.Init", " Page.Page", " Languages.Current", " Languages.LanguagesPlus", " Page.Recognize",
    " OutputFormats.Current", " OutputFormats.OutputLevel", " Document.Document",
    " Document.InsertPage", " Document.Convert", " Engine.ForceQuit"};

    public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
    {
      //additional characters
      string strLanguagesePlus = "éÉ";
      try
      {
        // initialize capture engine
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample09 Application **\n");

        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        Engine.Init(null, null, true, logger.csdkHome);

        // Same warning check as the other samples: on this value the run logs a notice and
        // continues.
        if ((int)Engine.RECERR == 312324)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        using (SettingCollection settingsOutput = new SettingCollection())
        {
          logger.InfoMsg("Loading the specified image -- Page.Page\n");
          //Load a page specified in strInput.
          using (Page pageImage = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settingsOutput))
          {
            logger.InfoMsg("Specify languages for the multi-lingual document: English, German. -- Languages.Current\n");
            // The whole array is assigned at once, so both languages are enabled together for this
            // recognition.
            settingsOutput.Languages.Current = new[] { LANGUAGES.LNG_ENGLISH, LANGUAGES.LNG_GERMAN };

            logger.InfoMsg("Specify the additional LanguagesPlus characters -- Languages.LanguagesPlus\n");
            // Adds the accented characters held in strLanguagesePlus, lower and upper case, on top
            // of the selected languages.
            settingsOutput.Languages.LanguagesPlus = strLanguagesePlus;

            logger.InfoMsg("Recognize SAMULLNG.TIF file -- Page.Recognize\n");
            // Comes after both language settings, so recognition runs with them; moving it above
            // them would recognize with the collection's earlier values.
            pageImage.Recognize();

            logger.InfoMsg("Set output text format -- OutputFormats.Current\n");
            // word processor output
            settingsOutput.OutputFormats.Current = "Converters.Text.RTF2000";

            // output retaining level is formatted output
            logger.InfoMsg("Specify retaining level for wordprocessor output -- OutputFormats.OutputLevel\n");
            // The output format and level are set after recognition but before the Document is
            // created with settingsOutput, which is early enough for Convert below.
            settingsOutput.OutputFormats.OutputLevel = OUTPUTLEVEL.OL_FORMATTED;

            logger.InfoMsg("Create a new document -- Document.Document\n");
            // outputfolder is concatenated with the file name, so it must end in a separator;
            // DOM_CREATE makes a new document at that path.
            using (Document document = new Document(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), logger.outputfolder + "SAMPLE09.OPD"), DOCOPENMODE.DOM_CREATE, settingsOutput))
            {
              logger.InfoMsg("Insert page to the document -- Document.InsertPage\n");
              // insert processed image into document
              document.InsertPage(pageImage);

              logger.InfoMsg("Convert the result to final output document -- Document.Convert\n");
              // The page must already be inserted, since Convert writes the document's contents to
              // the RTF file.
              document.Convert(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), logger.outputfolder + strOutput));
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
        // Runs on success and after any caught exception alike, including a failed Engine.Init.
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        //Stop the SDK software
        Engine.ForceQuit();
        logger.InfoMsg("End of Sample09 application\n");
      }
    }
  }
}
