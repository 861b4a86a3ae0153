/*
 * Corrects a page photographed with 3D distortion and recognizes it. After starting the engine, it
 * loads the first page of a JPEG and applies Deskew3D to the loaded page. It then saves the
 * corrected image as a TIFF in the output folder, recognizes the page and exports its text to a
 * plain text file. No module check is made; any exception is logged, and the finally block shuts
 * the engine down.
 */
using System;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace CSObjectsSamples
{
    public class Sample041
    {
        public static string strRecDesc = "3D DESKEW.\n" +
                                   "Loading a 3D-distorted image file. Creating a 3D deskewed copy " +
                                   "using the ImageFile object. Loading the corrected image " +
                                   "through memory. Performing recognition. Exporting the results in " +
                                   "plain text format.";
        public static string[] strRelated = new string[]
        {
            " Engine.Init",       
            " Page.Page",      
            " Page.Deskew3D",    
            " Image.Save",           
            " Page.Recognize",            
            " SettingCollection.DTXTOutputformat",
            " Page.Convert2DTXT",
            " Engine.ForceQuit" 
        };

        public static string strInput = "3D-DESKEWINP.JPG";
        public static string strOutput = "3D-DeskewOut.txt,*.tif";

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // TIFF path for the deskewed image, placed in the logger's output folder.
            string strOutFile = logger.outputfolder + "3D-DeskewInp.tif";
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp "
                               + "Sample41 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);


                using (SettingCollection mySettings = new SettingCollection())
                {
                    logger.InfoMsg("Loading input image file -- Page.Page\n");
                    using (Page myPage = new Page( strInput, RecAPIConstants.IMGF_FIRSTPAGE,
                                                       mySettings, false))
                    {
                        logger.InfoMsg("Performing 3D Deskew -- Page.Deskew3D\n");
                        // Runs before the save and the recognition, so both of those steps work on
                        // the deskewed page.
                        myPage.Deskew3D();

                        logger.InfoMsg("Saving deskew image -- Image.Save\n");
                        myPage[IMAGEINDEX.IMAGEINDEX_FIRSTPAGE]
                                 .Save( strOutFile, IMF_FORMAT.IMF_TIF, false, false );

                        logger.InfoMsg("Recognizing the loaded bitmap -- Page.Recognize\n");
                        myPage.Recognize();

                        logger.InfoMsg("Setting output format -- SettingCollection." +
                                                       "DTXTOutputformat\n");
                        // Set before Convert2DTXT, which writes the text file.
                        mySettings.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_APPEND;
                        
                        logger.InfoMsg("Export text -- Page.Convert2DTXT\n");
                        // Path.Combine returns the second path unchanged when it is rooted. An
                        // absolute output folder is therefore used as is, while a relative one is
                        // resolved against the current directory.
                        myPage.Convert2DTXT(System.IO.Path.Combine(
                                    System.IO.Directory.GetCurrentDirectory(),
                                        logger.outputfolder + "3D-DeskewOut.txt"));
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- " +
                                                       "Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample41 application\n");
            }
        }
    }
}
