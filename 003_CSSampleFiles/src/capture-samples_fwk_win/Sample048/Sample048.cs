/*
 * Starts the engine and stores the caller's window handle in a settings node. It then runs a
 * workflow file from the current directory through ExecuteWorkflow. The engine is released in the
 * finally block on every exit.
 */
using System;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System.IO;

namespace CSObjectsSamples
{
    public class Sample048
    {
        //Sample48 read and execute a workflow(*.xwf), created from OmniPage Capture VisualToolbox
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample48 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(csdkHOME: logger.csdkHome, moduleInitialization: true);

                using (SettingCollection settings = new SettingCollection())
                {
                    //[12] pass the window handle to the engine for plugin communication
                    settings["APIPlus.HWND"].IntValue = (int)(IntPtr)windowhndl;

                    //[13] execute the workflow file
                    logger.InfoMsg("Executing workflow -- RecAPIPlus.RecExecuteWorkflow()\n");
                    // The workflow path is the current directory combined with strInput, so the
                    // .xwf file has to be there. The call runs on the same collection that
                    // received the handle above.
                    settings.ExecuteWorkflow(Path.Combine(Directory.GetCurrentDirectory(), strInput));
                }
            }
            catch (Exception except)
            {
                logger.ErrMsgLn(except.Message);
                return;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample48 application\n");
            }
        }

        public static string strRecDesc = "WORKFLOW-BASED PROCESSING\n" +
                                          "(WORKFLOW CREATED BY VISUAL TOOLBOX).\n" +
                                          "Create an empty document. Execute Sample41.xwf workflow: Loading an image (prompt for input), Recognizing (in English), " +
                                          "Proofreading, Exporting results (prompt for output - defaulting to PDF, Save and Launch)";
        public static string[] strRelated = { " Engine."+nameof(Engine.Init),
                                              " SettingCollection.ExecuteWorkflow",
                                              " Engine."+nameof(Engine.ForceQuit) };
        /// <summary>
        /// RunSample resolves this relative to the current directory.
        /// </summary>
        public static string strInput = "Sample41.xwf";
        public static string strOutput = "N/A";
    }
}
