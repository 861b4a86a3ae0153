/*
 * Scans in 24-bit color with the first configured scanner and derives two more images from the
 * scan. If no scanner is configured, the scanner wizard runs, and the sample stops if there is
 * still none. A scanner that reports no color modes at all is assumed to support 24-bit color,
 * while one that reports modes without C_COLOR24 skips the whole scan. The scan is saved as a
 * multi-page DCX and its first page is copied to a TIFF that is shrunk to a third of its pixel
 * size. A copy of that TIFF is then turned into 8 bits per pixel, and all wrappers are disposed in
 * the finally block.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus;

namespace ISAppCSharp71
{
	/// <summary>
	/// Summary description for RecSample35.
	/// </summary>
	public class RecSample35 : ISAppCSharp71.RecSampleBase, ISAppCSharp71.IRecSamplex
	{
		public string GetDescription()
		{
			return	@"SCANNING IN COLOR. TRANSFORMING A COLOR IMAGE.
Scanning a page in color with default parameters. Specifying scanning area. Transforming the original image to other image types and resolutions. Saving the transformed images.";
		}

		public void GetFunctionList(out System.Collections.ArrayList FuncList)
		{
			FuncList = new System.Collections.ArrayList();

			FuncList.Add("Engine.Scanners" );
			FuncList.Add("Engine.ImageFiles" );
			FuncList.Add("Scanners.ScannerWizard" );
			FuncList.Add("Scanners.Item" );
			FuncList.Add("Scanner.Init" );
			FuncList.Add("Scanner.AvailableColorModes" );
			FuncList.Add("Scanner.ColorMode" );
			FuncList.Add("Scanner.Resolution" );
			FuncList.Add("Scanner.BrightnessMax" );
			FuncList.Add("Scanner.Brightness" );
			FuncList.Add("Scanner.SetScanArea" );
			FuncList.Add("Scanner.ScanPages" );
			FuncList.Add("ImageFiles.Add" );
			FuncList.Add("ImageFiles.RemoveAll" );
			FuncList.Add("ImageFile.SaveAs" );
			FuncList.Add("ImageFile.Transform" );
		}

		/// <summary>
		/// The input is a scanner rather than a file, so it is disabled and named only for display.
		/// </summary>
		public void GetInput(out bool bEnabled, out string input)
		{
			bEnabled = false;
			input = "Scanner";
		}

		/// <summary>
		/// Lists the three files that Do writes through MkOutputPath.
		/// </summary>
		public void GetOutput(out bool bEnabled, out string output)
		{
			bEnabled = false;
			output = "Color300.dcx, Color100.tif, Gray.tif";
		}

		public void Do()
		{
			ImageFiles imageFiles = null;
			ImageFile imageFile = null;
			ImageFile imageFile2 = null;
			ImageInfo imageInfo = null;
			Scanners scanners = null;
			Scanner scanner = null;
			// Zero is also the value the scanner may report, and a zero mask is taken to mean
			// 24-bit color is supported.
			RSDII asdColor = (RSDII) 0 ;
			// Scanning at 300 and shrinking the width and height to a third gives the 100 in the
			// second file's name.
			int scanResolution = 300 ;
			// Applied only when BrightnessMax reports a nonzero maximum.
			int scanBrightness = 50 ;
			String strImageFile300 = "Color300.dcx" ;
			String strImageFile100 = "Color100.tif" ;
			String strImageFilex   = "Gray.tif" ;

			try
			{
				InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample35 **");

				Console.Engine.GetScanners( ref scanners );

				if (scanners.Count == 0)
				{
					InfoMsg("No configured scanners found, launching Scanner Wizard -- Scanners.ScannerWizard");
					scanners.ScannerWizard("CSDK Ipro Sample", IntPtr.Zero, false);
				}

				// Checked again because the wizard can close without any scanner being configured.
				if (scanners.Count == 0)
				{
					InfoMsg("No configured scanner found. Skipping rest of the sample code.");
					InfoMsg("End of Sample35 program");
					return;
				}

				InfoMsg("Accessing the first available scanner -- Scanners.Item");
				scanners.GetItem(0, ref scanner);

				InfoMsg("Initializing the selected scanner -- Scanner.Init");
				// Initializes the scanner before its capabilities are read.
				scanner.Init(false);

				InfoMsg("Ask the scanner's color capability -- Scanner.AvailableColorModes");
				asdColor = scanner.AvailableColorModes;
				if (asdColor != (RSDII) 0)
				{
					// Only logs here; the condition below is what actually skips the scanning for
					// a scanner without C_COLOR24.
					if ( (asdColor & RSDII.C_COLOR24) == 0 )
					{
						ApiMsg("This scanner does not support 24-bit color mode scanning.\nSkipping rest of the sample code.");
					}
				}
				else
				{
					ApiMsg("This scanner reports false values for scanning mode capabilities!");
					ApiMsg("- It's assumed to support 24-bit color mode scanning.");
				}

				// True when the mask is zero or contains C_COLOR24, which is the same as "zero or
				// has the bit". Any other mask falls through to the end message.
				if ( asdColor == (RSDII) 0 || 
					(asdColor != (RSDII) 0 && (asdColor & RSDII.C_COLOR24) != 0 ) )
				{
					InfoMsg("Set 24-bit color (bits/pixel) -- Scanner.ColorMode");
					scanner.ColorMode = RSDII.C_COLOR24;

					InfoMsg("Set the scanning resolution -- Scanner.Resolution");
					scanner.Resolution = scanResolution;

					InfoMsg("Get the maximum scanning brightness -- Scanner.BrightnessMax");
					if (scanner.BrightnessMax != 0)
					{
						InfoMsg("Set the scanning brightness -- Scanner.Brightness");
						scanner.SetBrightness(false, scanBrightness);
					}

					InfoMsg("Set scanning area -- Scanner.SetArea");
					// The inline notes equate 600 with 2 inches, so the units are 1/300 inch; 2400
					// - 600 = 1800 gives a 6 by 6 inch square starting 2 inches from the left and
					// top.
					scanner.SetScanArea(600 /* = 2" = LEFT */, 600 /* = 2" = TOP */, 2400 /* = 8" = RIGHT = LEFT + 6" */, 2400 /* = 8" = BOTTOM = TOP + 6" */);

					InfoMsg( "Scanning images from the scanner to a multi-page image file at 300 DPI -- Scanner.ScanPages" );
					// All scanned pages go into one multi-page DCX file in the output directory.
					scanner.ScanPages(RecSampleBase.MkOutputPath(strImageFile300), IMF_FORMAT.IF_MULTIPAGE_DCX, false, false);

					InfoMsg("Loading the scanned image to a new ImageFile object -- ImageFiles.Add");
					Console.Engine.GetImageFiles(ref imageFiles);
					imageFiles.Add(RecSampleBase.MkOutputPath(strImageFile300), ref imageFile);

					InfoMsg("Creating a copy only of the first page which will be transformed into 100 DPI -- ImageFile.SaveAs");
					// Writes a single-page TIFF; the log message states that only the first page
					// is copied.
					imageFile.SaveAs(RecSampleBase.MkOutputPath(strImageFile100), IMF_FORMAT.IF_SINGLEPAGE_TIFF, 0);

					// The DCX wrapper is released before imageFile is reused for the 100 file, so
					// that wrapper is not lost.
					imageFile.Dispose();
					imageFiles.Add(RecSampleBase.MkOutputPath(strImageFile100), ref imageFile);

					InfoMsg("Requesting image information -- ImageFile.GetImageInfo");
					imageFile.Info(0, ref imageInfo);

					// Integer division truncates, so a 2550 x 3301 page becomes 850 x 1100.
					IPROSIZE sx;
					sx.cx = imageInfo.Width / 3;
					sx.cy = imageInfo.Height / 3;

					InfoMsg("Performing transformation - reducing resolution -- ImageFile.Transform");
					// Passes the current bits per pixel, so only the pixel size changes, not the
					// colour depth.
					imageFile.Transform(imageInfo.BitsPerPixel, ref sx, -1);

					InfoMsg("Creating a copy which will be transformed into grayscale image -- ImageFile.SaveAs");
					// Gray.tif starts as a copy of the shrunk color image and is opened as a
					// second file so it can be converted on its own.
					imageFile.SaveAs(RecSampleBase.MkOutputPath(strImageFilex), IMF_FORMAT.IF_SINGLEPAGE_TIFF, -1);
					imageFiles.Add(RecSampleBase.MkOutputPath(strImageFilex), ref imageFile2);

					InfoMsg("Performing transformation - Generating grayscale image -- ImageFile.Transform");
					imageInfo.Dispose();
					// Fresh info for the gray copy; its width and height are kept so the transform
					// changes only the depth to 8 bits.
					imageFile2.Info(0, ref imageInfo);
					sx.cx = imageInfo.Width;
					sx.cy = imageInfo.Height;
					imageFile2.Transform(8, ref sx, -1);

					InfoMsg("Free all resources allocated by the ImageFiles Collection -- ImageFiles.RemoveAll");
					// Releases the collection's images before the finally disposes the individual
					// wrappers.
					imageFiles.RemoveAll();
				}

				InfoMsg("End of Sample35 program");
			}
			catch (COMException cx)
			{
				ErrMsg(@"Error code = {0:x} {1:s}", cx.ErrorCode, cx.Message);
				return;
			}
			catch (Exception x)
			{
				ErrMsg(@"Error code = {0:s}", x.Message);
				return;
			}
			finally
			{
				if (imageFiles != null) imageFiles.Dispose();
				if (imageFile != null) imageFile.Dispose();
				if (imageFile2 != null) imageFile2.Dispose();
				if (imageInfo != null) imageInfo.Dispose();
				if (scanners != null) scanners.Dispose();
				if (scanner != null) scanner.Dispose();
			}
		}
	}
}
