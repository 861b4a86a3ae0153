/*
 * Opens a document classifier project from the current directory and logs the name of each trained
 * class it holds. It then sets a confidence threshold of 50 and classifies three TIFF files in
 * turn. For each file it logs the predicted class and confidence, or "Unclassified!" when no class
 * comes back. The engine is initialized before the project opens and shut down in finally, which
 * also runs when a null project ends the run early.
 */
using System;
using System.IO;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.Collections.Generic;

namespace CSObjectsSamples
{
    public class Sample070
    {
        public static string strRecDesc = "DOCUMENT CLASSIFIER.\nLoad a training set via a dcp file created by DCAssistant.\nClassify three input documents.\n";
        public static string[] strRelated = { " Engine.Init", " DCProject.Open", " DCClass", " DCProject.ClassifyDocument" };
        public static string strInput = "Sample70.dcp,doc_OrderingForm.tif,doc_Businessletter.tif,doc_Receipt.tif";
        public static string strOutput = "N/A";
        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            string strCurDir = Directory.GetCurrentDirectory();

            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample68 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);
                if (Engine.RECERR == ArgTypes.RecErrorCode.RecWarnModuleInit)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                logger.InfoMsg("Open DC Project -- DCProject.Open()\n");
                // The relative path ".\Sample70.dcp" on Windows, or "./Sample70.dcp" elsewhere,
                // resolves against the current directory, so the process has to run from the
                // folder that holds the project file.
                using (DCProject dcproject = DCProject.Open(String.Format(
                    ".{0}Sample70.dcp", Path.DirectorySeparatorChar), 0, null))
                {
                    // A using statement with a null resource skips Dispose without error. The
                    // return below still passes through finally, so the engine is shut down even
                    // when the project did not open.
                    if(null == dcproject)
                    {
                        logger.InfoMsg("Project open failed\n");
                        return;
                    }

                    logger.InfoMsg("Get previously trained classes\n");
                    // Numbers the log lines only, and advances for null or unnamed entries too, so
                    // each number matches the entry's position. For example, classes A, null, B
                    // log as "Class 1: A", "Unknown class", "Class 3: B".
                    int numclasses = 0;
                    foreach (DCClass dCClass in dcproject.Classes)
                    {
                        if(null != dCClass && false == String.IsNullOrEmpty(dCClass.Name))
                        { logger.ApiMsg(String.Format("Class {0}: {1}\n", numclasses + 1, dCClass.Name)); }
                        else
                        { logger.ApiMsg("Unknown class\n"); }
                        numclasses++;
                    }

                    logger.InfoMsg("Set confidence threshold to 50\n");
                    // Set before any ClassifyDocument call, so all three files are judged against
                    // the same threshold.
                    dcproject.ConfidenceThreshold = 50;

                    string[] fileNames = { "doc_OrderingForm.tif", "doc_Businessletter.tif", "doc_Receipt.tif" };

                    foreach (string fileName in fileNames)
                    {
                        DCClass predictedClass; uint predictedConf; bool classif;
                        logger.InfoMsg(String.Format("Classify document: {0}\n", fileName));
                        // The file names are relative and resolve against the current directory.
                        // The result comes back through the out values, and a null predictedClass
                        // is reported as unclassified.
                        List<DCMatch> elist = dcproject.ClassifyDocument(fileName, 0, out predictedClass, out predictedConf, out classif);
                        if(null != predictedClass)
                        { logger.ApiMsg(String.Format("Predicted class: {0}, confidence: {1}\n", predictedClass.Name, predictedConf)); }
                        else
                        { logger.ApiMsg("Unclassified!\n"); }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception while opening or classifying logs its message, and any files not
                // yet classified are skipped.
                logger.ErrMsgLn(ex.Message);
            }
            finally
            {
                Directory.SetCurrentDirectory(strCurDir);

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample70 application\n");
            }
        }
    }
}
