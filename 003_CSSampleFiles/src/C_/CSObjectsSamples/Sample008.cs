/*
 * Recognizes one image page and writes it out as formatted text, showing along the way how code
 * pages and output formats are listed and chosen and how a rejection symbol is derived from a
 * single code-page byte. RunSample starts the engine and builds one SettingCollection, which the
 * Page and later the Document both receive. It changes settings on that collection in a fixed
 * order, recognizes the page, inserts it into a new document and converts that document to the
 * output file. Engine.ForceQuit sits in finally, so shutdown is requested whether the steps
 * succeed or throw.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
  public class Sample008
  {
    public static string strInput = "SAMPLE1.TIF"; // specify an image file for recognition.
    public static string strOutput = "SAMPLE08.TXT"; // specify a result file name

    public static string strRecDesc = ("RECOGNITION, CODE PAGES AND OUTPUT FORMATS." +
 "\nLoading a B/W image from a single-page image file. Enumeration of " +
 "available Code Pages and output formats. Specifying Code Page, output " +
 "format and rejection symbol. Converting a character code to its Unicode " +
 "value. Recognition and conversion to the output file specified.");
    public static string[] strRelated =
      {" Engine.Init",  " Page.Page",  " SettingCollection.CodePages",  " CodePages.Current",
    " SettingCollection.OutputFormats",  " CodePages.ConvertCodePageToUnicode",  " OutputFormats.OutputLevel",
    " CodePages.Current",  " SettingCollection.RejectionSymbol",  " OutputFormats.Current",
    " Page.Recognize",  " Document.Document",  " Document.InsertPage",  " Document.Convert",  " Engine.ForceQuit"};

    public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
    {
      byte[] iSym = new byte[] { 42 }; // Code Page 437 - asterisk
      char chrRejsymbol = '\0';

      try
      {
        logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample08 Application **\n");

        logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
        Engine.Init(null, null, true, logger.csdkHome);

        // The value compared here is the one this code reports as a module-initialization warning;
        // in that case it only logs the notice and carries on with the sample.
        if ((int)Engine.RECERR == 312324)
        {
          logger.InfoMsg("Module initialization warning. One or more\n");
          logger.InfoMsg("recognition modules haven't been initialized properly.\n");
          logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
        }

        logger.InfoMsg("Loading the specified image -- Page.Page\n");
        // Both usings share one block and the page is loaded with settingsOutput, so every later
        // setting change is made on the same object that the page and the document use; disposal
        // runs in reverse, page before settings.
        using (SettingCollection settingsOutput = new SettingCollection())
        using (Page pageImage = new Page(strInput, RecAPIConstants.IMGF_FIRSTPAGE, settingsOutput))
        {
          logger.InfoMsg("List of available Code Pages -- SettingCollection.CodePages\n");
          foreach (string pStr in settingsOutput.CodePages)
          {
            logger.ListMsgLn ("Code Page: " + pStr);
          }

          logger.InfoMsg("Set Code Page for the text conversion -- CodePages.Current\n");
          // Code Page 437 is made current before ConvertCodePageToUnicode below so that the byte
          // in iSym is read under it; the code page is switched to Windows ANSI only after the
          // rejection symbol has been derived.
          settingsOutput.CodePages.Current = "Code Page 437";

          logger.InfoMsg("List of available output formats with the .NET style SettingCollection.OutputFormats\n");
          foreach (string pStr in settingsOutput.OutputFormats)
          {
            logger.ListMsgLn("Output format: " + pStr);
          }

          // uiSymCount is assigned UIntPtr.Zero first because C# requires a ref argument to be
          // definitely assigned; the converted character comes back through the out parameter into
          // chrRejsymbol.
          logger.InfoMsg("Convert a character to UNICODE -- CodePagesCollection.ConvertCodePageToUnicode\n");
          // convert a character code-page to its Unicode value
          UIntPtr uiSymCount = UIntPtr.Zero;
          settingsOutput.CodePages.ConvertCodePageToUnicode(iSym, ref uiSymCount, out chrRejsymbol);

          logger.InfoMsg("Set the symbol for unrecognized chars -- SettingCollection.RejectionSymbol\n");
          // Other symbol for unrecognized chars is used - * instead of standard ~
          settingsOutput.RejectionSymbol = chrRejsymbol;

          // The output level, code page and format set from here on are all in place on
          // settingsOutput before the Document is created with it and converted.
          logger.InfoMsg("Set output level to OL_TRUEPAGE -- OutputFormats.OutputLevel\n");
          // Character-by-character formatting ;
          settingsOutput.OutputFormats.OutputLevel = OUTPUTLEVEL.OL_TRUEPAGE;

          logger.InfoMsg("Set code page -- CodePages.Current\n");
          // Set necessary CodePage: Windows ANSI
          settingsOutput.CodePages.Current = "Windows ANSI";

          logger.InfoMsg("Set output text format -- OutputFormats.Current\n");
          // form text output
          settingsOutput.OutputFormats.Current = "Converters.Text.FormattedTxt";

          logger.InfoMsg("Recognize SAMPLE1.TIF file -- Page.Recognize\n");
          pageImage.Recognize();

          logger.InfoMsg("Create a new document -- Document.Document\n");
          // The path is logger.outputfolder concatenated with the file name, so outputfolder needs
          // a trailing separator. Path.Combine prefixes the current directory unless that string
          // is already rooted, in which case the rooted path is used as is.
          using (Document document = new Document(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), logger.outputfolder + "SAMPLE08.OPD"),
            DOCOPENMODE.DOM_CREATE, settingsOutput))
          {
            logger.InfoMsg("Insert page to the document -- Document.InsertPage\n");
            // insert processed image into document
            document.InsertPage(pageImage);

            logger.InfoMsg("Convert the result to output text file -- Document.Convert\n");
            // Built the same way as the .OPD path; the text written here follows the format, level
            // and code page set on settingsOutput above.
            document.Convert(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), logger.outputfolder + strOutput));
          }
        }
      }
      catch (Exception e)
      {
        logger.ErrMsgLn(e.Message);
      }
      finally
      {
        // Runs even when Engine.Init or any later step threw, so every run ends with the engine
        // told to quit.
        logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
        //Stop the SDK software
        Engine.ForceQuit();
        logger.InfoMsg("End of Sample08 application\n");
      }
    }
  }
}
