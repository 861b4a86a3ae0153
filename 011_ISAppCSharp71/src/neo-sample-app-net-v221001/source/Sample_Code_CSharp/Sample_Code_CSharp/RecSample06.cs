/*
 * Builds a two-page TIFF from two single-page image files through the engine's ImageFiles
 * collection. Do opens both inputs, creates the destination file from page 0 of the first, then
 * appends the second and reports the destination's page count. RemoveAll releases the collection's
 * resources, and the finally block disposes each ImageFile and the collection regardless of
 * outcome.
 */
using System;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
    public class RecSample06 : RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        // input/output paths
        private static String strInput = "SAMPLE1.TIF, SAMPLE2.TIF";
        private static String strOutput = "SAMPLE06.TIF";

        public RecSample06()
        {
        }

        public string GetDescription()
        {
            return 	"CREATING MULTI-PAGE IMAGE FILES.\r\n" +

                "Loading B/W images from single-page image files. " +
                "Saving the images into the same multi-page image file. " +
                "Inquiring the number of pages in a multi-page image file.";

        }

        /// <summary>
        /// Display names of the API members used; built anew per call and not invoked.
        /// </summary>
        public void GetFunctionList(out System.Collections.ArrayList FuncList)
        {
            FuncList = new System.Collections.ArrayList();
            FuncList.Add("Engine.ImageFiles");
            FuncList.Add("ImageFiles.Add");
            FuncList.Add("ImageFiles.CreateImageFromPage");
            FuncList.Add("ImageFiles.RemoveAll");
            FuncList.Add("ImageFile.AppendPage");
            FuncList.Add("ImageFile.SaveAs");
            FuncList.Add("ImageFile.PageCount");
        }

        public void GetInput(out bool bEnabled, out System.String input)
        {
            // Unlike the other samples, the input is reported as disabled, since this sample's
            // inputs are fixed inside Do.
            bEnabled = false;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out System.String output)
        {
            bEnabled = true;
            output = strOutput;
        }

        public void Do()
        {
            // Null until obtained, so cleanup disposes only what exists.
            ImageFile img1 = null;
            ImageFile img2 = null;
            ImageFile imgDest = null;
            ImageFiles imgs = null;

            //Input file names
            String file1 = "SAMPLE1.TIF";
            String file2 = "SAMPLE2.TIF";

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample06 **");
                InfoMsg("Loading the source images and creating associated ImageFile objects -- ImageFiles.Add");

                (Console.Engine).GetImageFiles(ref imgs);

                // Both inputs must be open before the destination is built, because creation and
                // appending read pages from these ImageFile objects.
                imgs.Add(MkInputPath(file1), ref img1);
                imgs.Add(MkInputPath(file2), ref img2);

                InfoMsg("Creating destination image file using the first ImageFile -- ImageFiles.CreateImageFromPage");
                // Creates the output file from page 0 of the first image in TIFF format, returning
                // it as imgDest; the destination starts with that one page.
                imgs.CreateImageFromPage(MkOutputPath(strOutput), IMF_FORMAT.FF_TIFF, img1, 0, ref imgDest);

                InfoMsg("Appending the next page using the second ImageFile -- ImageFile.AppendPage");
                // Adds the second image's page to the end of the destination; imgDest must already
                // exist from the previous call.
                imgDest.AppendPage(img2, -1, IMF_FORMAT.FF_TIFF_CLASSF);

                InfoMsg("Get number of pages in the destination image file -- ImageFile.PageCount()");
                // Read after the append, so the count covers the created page plus the appended
                // one.
                ApiMsg("Number of pages in the image file = {0}", imgDest.PageCount);


                InfoMsg("Free all resources allocated by the ImageFiles collection -- ImageFiles.RemoveAll");
                imgs.RemoveAll();

                InfoMsg("End of Sample06 program");

            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM errors print the HRESULT in hex, others only their message; the finally
                // block runs after either return.
                ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
                return;
            }
            catch (Exception e)
            {
                ErrMsg("Error code = {0:s}", e.Message);
                return;
            }
            finally
            {
                if (img1 != null)
                    img1.Dispose();
                if (img2 != null)
                    img2.Dispose();
                if (imgDest != null)
                    imgDest.Dispose();
                if (imgs != null)
                    imgs.Dispose();
            }
        }

    }


}
