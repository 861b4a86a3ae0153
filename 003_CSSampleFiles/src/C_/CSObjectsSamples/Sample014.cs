using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
  /// <summary>
  /// Counts and recognizes all pages of one multi-page image and writes plain text in Code Page
  /// 437.
  /// </summary>
  public class Sample014
  {
    //specify a image file and then write the path of image file name.
    public static string strInput = "SAMPLEM.TIF"; // input sample file name
    public static string strOutput = "SAMPLE14.TXT"; // specify a result file name

    public static string strRecDesc = ("RECOGNIZING FROM MULTI-PAGE IMAGE FILE." +
    "\nRecognizing all pages from a B/W multi-page image file. Setting output format and Code Page.");
    public static string[] strRelated =
      {" Engine.Init", " ImageFile.ImageFile", " ImageFile.PageCount", " CodePages.Current",
    " OutputFormats.Current", " OutputFormats.OutputLevel", " SettingCollection.ProcessPages",
    " Engine.ForceQuit"};

    public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
    {
      try
      {
        // initialize capture engine
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample014 Application **\n");

        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        Engine.Init(null, null, true, logger.csdkHome);

        if ((int)Engine.RECERR == 312324)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        using (SettingCollection settingsOutput = new SettingCollection())
        {
          // set output language as Code Page 437
          logger.InfoMsg("Set Code Page for the text conversion -- CodePages.Current\n");
          // The code page, level and format are all set before ProcessPages takes them from
          // settingsOutput.
          settingsOutput.CodePages.Current = "Code Page 437";

          //no output format retaining level is formatted output
          logger.InfoMsg("Set output level to OL_NOFORMAT -- OutputFormats.OutputLevel\n");
          settingsOutput.OutputFormats.OutputLevel = OUTPUTLEVEL.OL_NOFORMAT;

          // set output format as TEXT
          logger.InfoMsg("Set output text format -- OutputFormats.Current\n");
          settingsOutput.OutputFormats.Current = "Converters.Text.Text"; // ASCII Text file

          // get count of pages in a file
          logger.InfoMsg("Open the specified image file -- ImageFile.ImageFile\n");
          // The file is opened only to log its page count. The using closes it again before
          // ProcessPages opens the same file.
          using (ImageFile image = new ImageFile(strInput, FILEOPENMODE.FOM_READFILTERED,
            IMF_FORMAT.IMF_AUTO_DETECT, settingsOutput))
          {
            logger.InfoMsg("Get number of pages in the image file -- ImageFile.PageCount\n");
            logger.ApiMsgLn("Number of pages in the image file = " + image.PageCount);
          }

          // A single entry is enough here, because every page comes from the one multi-page file.
          string[] pFileNames = new[]
          {
              System.IO.Path.GetFullPath(strInput)
          };

          // Both paths go through GetFullPath, so they resolve against the current directory at
          // call time. outputfolder is concatenated and needs a trailing separator or must be
          // empty.
          logger.InfoMsg("Process images -- SettingCollection.ProcessPages\n");
          //Recognize multi page image file, then start recognition result's output
          settingsOutput.ProcessPages(System.IO.Path.GetFullPath(logger.outputfolder + strOutput), pFileNames);
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
      }
      finally
      {
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        //Stop the SDK software
        Engine.ForceQuit();
        logger.InfoMsg("End of Sample014 application\n");
      }
    }
  }
}
