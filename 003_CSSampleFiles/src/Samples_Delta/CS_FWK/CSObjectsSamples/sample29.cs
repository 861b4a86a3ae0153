/*
 * Recognises the first page of SAMPLE1.TIF, takes the engine's per-character LETTER results, and
 * writes them to SAMPLE29.TXT in the output folder as single-byte Code Page 850 text. RunSample
 * loads and recognises the page, then sets the code page on the settings before calling
 * Letter2Ascii. Letter2Ascii converts each letter and passes bytes to WriteChar2File, which
 * gathers them in the static Line buffer and writes it out in chunks. A zero byte is used only as
 * a flush signal, so Letter2Ascii ends with one to write the last partial chunk before closing the
 * file.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;

namespace CSObjectsSamples
{
    public class Sample029
    {
        public static string strRecDesc
             = "LOW LEVEL CUSTOM FORMATTING." + "\n" +
                "Recognizing an image into the memory. Accessing low level recognition " +
                "information (LETTER structures), manipulating it. Custom converting the text into a file.";
        public static string[] strRelated = {" Engine.Init",
								" CodePages.Current",
								" CodePages.ConvertUnicodeToCodePage",
								" Page.Page",
								" Page.Recognize",
								" Image.GetLetters",
								" Page.FreeRecognitionData",
								" Engine.ForceQuit"};
        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "Memory, SAMPLE29.TXT";

        //-----------------------------------------*
        // Sample specific data                    *
        //-----------------------------------------*

        private static string Outcodepage = "Code Page 850";
        /// <summary>
        /// Capacity of Line; once it holds 512 bytes, the next call writes them out before storing
        /// the new byte.
        /// </summary>
        private const int LINE_LENGTH = 512;
        private static byte[] Line = new byte[LINE_LENGTH];
        /// <summary>
        /// Number of bytes waiting in Line. It is static, so it carries over between calls until a
        /// flush resets it to 0.
        /// </summary>
        private static int LinePointer = 0;



        //-----------------------------------------*
        // Sample specific help procedures         *
        //-----------------------------------------*

        private static void WriteChar2File(
            FileStream iFileHandle,
            byte cChar)
        {
            // Flushes when the buffer is full or when a 0 arrives while data is pending; e.g. with
            // LinePointer at 512, a new byte first causes all 512 to be written and then becomes
            // Line[0].
            if ((LinePointer >= LINE_LENGTH)
                 || ((LinePointer != 0) && (cChar == 0)))
            {
                iFileHandle.Write(Line, 0, LinePointer);
                LinePointer = 0;
            }

            // A 0 is never stored, so it only flushes; a 0 arriving with an empty buffer does
            // nothing.
            if (cChar != 0)
            {
                Line[LinePointer] = cChar;
                LinePointer++;
            }
        }



        private static void Letter2Ascii(
            LETTER[] pLetter,
            CodePages codepages,
            Logger logger)
        {
            FileStream fileHandle = File.Create(
                logger.outputfolder + "SAMPLE29.TXT");

            long Index;
            for (Index = 0; Index < pLetter.Length; Index++)
            {
                byte[] UniText = null;
                // RunSample sets this same CodePages object to Code Page 850 before calling here,
                // so each Unicode code is converted into that code page.
                codepages.ConvertUnicodeToCodePage(pLetter[Index].code, ref UniText);

                WriteChar2File(fileHandle, UniText[0]);
                // BF_LASTCHAROFLINE in makeup marks the end of a recognised line, so a line-feed
                // byte (0x0A) follows that letter; no carriage return is written.
                if ((pLetter[Index].makeup
                      & LineEndTypes.BF_LASTCHAROFLINE) != 0)
                    WriteChar2File(fileHandle, 0x0A);
            }
            // The closing 0 writes whatever is still in Line; without it, up to 512 trailing bytes
            // would never reach the file.
            WriteChar2File(fileHandle, 0);

            fileHandle.Close();
        }

        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            try
            {
                logger.InfoMsg(
                  "** Title: OmniPage Capture Development System CSharp Sample29 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                if (Engine.RECERR == (RecErrors)RecAPIConstants.REC_W_ENGINEINITERROR)
                {
                    logger.InfoMsg(
                        "Module initialization warning. One or more\n");
                    logger.InfoMsg(
                        "recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg(
                        "For more information, see Engine.ModulesInfo\n");
                }


                using (SettingCollection Settings = new SettingCollection())
                {
                    logger.InfoMsg(
                        "Load the specified image -- Page.Page\n");

                    using (Page Page = new Page(
                        strInput,
                        RecAPIConstants.IMGF_FIRSTPAGE,
                        Settings,
                        false))
                    {
                        logger.InfoMsg(
                          "Recognize SAMPLE1 file -- Page.Recognize\n");
                        Page.Recognize();



                        logger.InfoMsg(
                        "Get a pointer to the recognized text -- Image.GetLetters\n");
                        // Letters are read from the logical image after Recognize has run on the
                        // page.
                        LETTER[] pArr = Page[IMAGEINDEX.IMGI_LOGIMG].GetLetters();


                        logger.ApiMsgLn("Length of the text buffer: " + pArr.Length.ToString());



                        logger.InfoMsg(
                        "Convert the recognized text (UNICODE) to Code Page 850 (ASCII).\n");
                        // Set after recognition and before Letter2Ascii, which converts through
                        // Settings.CodePages.
                        Settings.CodePages.Current = Outcodepage;

                        Letter2Ascii(pArr, Settings.CodePages, logger);

                        logger.InfoMsg(
                            "Free the recognition data belonging to the image -- Page.FreeRecognitionData\n");
                        // Called only once the letters have been converted and written to the
                        // file.
                        Page.FreeRecognitionData();
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg(
                    "Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg(
                    "End of Sample29 application\n");
            }
        }
    }
}
