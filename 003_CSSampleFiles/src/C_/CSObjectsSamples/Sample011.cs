/*
 * Preprocesses and recognizes one image page with default settings and prints the statistics the
 * engine reports for that run; no output file is written. The Page is built with the
 * SettingCollection. After Page.Recognize, the same collection's Statistics property is read, so
 * the figures describe that recognition. Engine.ForceQuit runs in finally.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
  public class Sample011
  {
    public static string strInput = "SAMPLE5.TIF"; // specify an image file for recognition.
    public static string strOutput = "N/A"; // specify a result file name

    public static string strRecDesc = ("RECOGNIZING, RECOGNITION STATISTICS, WORDPROCESSOR OUTPUT." +
    "\nQuick-recognizing a B/W single-page image file. Inquiry and display of recognition statistics. " +
    "Selecting Code Page and output format for final output document. Forced A4 portrait output " +
    "(Programmed output parameters). ");
    public static string[] strRelated =
      {" Engine.Init", " Page.Page", " Page.Preprocess", " Page.Recognize",
    " SettingCollection.Statistics", " Engine.ForceQuit"};

    public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
    {
      try
      {
        // initialize capture engine
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample11 Application **\n");

        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        Engine.Init(null, null, false, logger.csdkHome);

        // On this value the sample only logs a notice and goes on to load the page.
        if ((int)Engine.RECERR == 312324)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        using (SettingCollection settings = new SettingCollection())
        {
          // open Image Document
          logger.InfoMsg("Loading the specified image -- Page.Page\n");
          //Load a page specified in strInput.
          using (Page pageImage = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settings))
          {
            // Runs before Recognize on the same page, using whatever values the new, untouched
            // collection holds.
            logger.InfoMsg("Preprocessing page with default settings -- Page.Preprocess\n");
            //Preprocess the page with the default settings/filters
            pageImage.Preprocess();

            logger.InfoMsg("Processing page from selected image -- Page.Recognize\n");
            // Must come after Preprocess and before Statistics is read, since the statistics below
            // describe this call.
            pageImage.Recognize();

            // statistics output
            logger.InfoMsg("Info on the last recognition process -- SettingCollection.Statistics\n");
            // Read once from the collection the page was built with; every field printed below
            // comes from this one stats value.
            STATISTIC stats = settings.Statistics;

            // The first three lines print counts, while the rest print times with a msec suffix.
            logger.ApiMsgLn("Recognized characters: " + stats.iChrNumber);
            logger.ApiMsgLn("Recognized words:      " + stats.iWordNumber);
            logger.ApiMsgLn("Rejected characters:   " + stats.iChrRejected);
            logger.ApiMsg("Recognition time:      " + stats.iRecognitionTime + "msec\n");
            logger.ApiMsg("Reading time:          " + stats.iReadingTime + "msec\n");
            logger.ApiMsg("Scanning time:         " + stats.iScanTime + "msec\n");
            logger.ApiMsg("Pre-processing time:   " + stats.iPreprocTime + "msec\n");
            logger.ApiMsg("Decomposition time:    " + stats.iDecompTime + "msec\n");
          }
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
      }
      finally
      {
        // Executes whether recognition and the statistics readout succeeded or an exception was
        // logged.
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        //Stop the SDK software
        Engine.ForceQuit();
        logger.InfoMsg("End of Sample11 application\n");
      }
    }
  }
}
