/*
 * Recognizes three single-page image files as one job and writes them to a single RTF document
 * through SettingCollection.ProcessPages. Output format and level are set on the collection first,
 * because ProcessPages is the only processing call and receives its settings through that
 * collection. The engine is started first and shut down in finally.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
  public class Sample013
  {
    //specify a file name-filter or compiled images file name for recognition.
    public static string strInput = "SAMPLE1.TIF,*2.TIF,*3.TIF";
    public static string strOutput = "SAMPLE13.DOC"; // specify a result file name

    public static string strRecDesc = ("RECOGNIZING DOCUMENTS COMPILED FROM SEVERAL SINGLE-PAGE IMAGE FILES." +
    "\nRecognizing B/W pages from several single-page image files. Setting output format and " +
    "Code Page. Wordprocessor output (MS Word).");
    public static string[] strRelated =
      {" Engine.Init", " OutputFormats.Current", " OutputFormats.OutputLevel",
    " SettingCollection.ProcessPages", " Engine.ForceQuit"};

    public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
    {
      try
      {
        // initialize capture engine
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample013 Application **\n");

        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        Engine.Init(null, null, true, logger.csdkHome);

        if ((int)Engine.RECERR == 312324)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        using (SettingCollection settingsOptions = new SettingCollection())
        {
          logger.InfoMsg("Set output text format -- OutputFormats.Current\n");
          settingsOptions.OutputFormats.Current = "Converters.Text.RTF2000"; // word processor output

          // output retaining level keeps fonts
          logger.InfoMsg("Specify retaining level for wordprocessor output -- OutputFormats.OutputLevel\n");
          // OL_RETAINFONT is set on the same collection before ProcessPages, together with the RTF
          // format above.
          settingsOptions.OutputFormats.OutputLevel = OUTPUTLEVEL.OL_RETAINFONT;

          //set the images to be processed
          logger.InfoMsg("Process images -- SettingCollection.ProcessPages\n");
          // GetFullPath resolves each name against the current directory, so the three TIF files
          // are expected there. The array order is the order in which the files are handed to
          // ProcessPages.
          string[] images = new string[]
          {
            System.IO.Path.GetFullPath("SAMPLE1.TIF"),
            System.IO.Path.GetFullPath("SAMPLE2.TIF"),
            System.IO.Path.GetFullPath("SAMPLE3.TIF"),
          };

          // The output path is outputfolder concatenated with strOutput, so outputfolder needs a
          // trailing separator. strInput is not read here; the file list comes from the array
          // above.
          settingsOptions.ProcessPages(logger.outputfolder + strOutput, images);
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
      }
      finally
      {
        //Stop the SDK software
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        // Reached whether ProcessPages succeeded or its exception was logged.
        Engine.ForceQuit();
        logger.InfoMsg("End of Sample013 application\n");
      }
    }
  }
}
