/*
 * Runs the program's image samples through ISAppRunner, which drives a real Form1 and returns the
 * lines the sample wrote to its progress list. It checks those lines and reads the written PCX,
 * TIFF and BMP files back, either with a PCX reader of its own or with System.Drawing. Fresh
 * clears each output file before the run so that a file left by an earlier run cannot pass a
 * check. The later tests call the image API directly through Engine, Init, ImageFiles and
 * ImageFile, and dispose the engine at the end of a using block. A second class drives another
 * program's View Source button, with xdg-open replaced by a script on PATH.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Galtarix.OmniPageCSDK.IproPlus;
using ISAppCSharp71;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>ISAppCSharp71's image samples (02-07, 40) through RecSampleFactory and Do() with the real Form1, the
    /// images they write read back, the window's View, and the rules of the image calls.</summary>
    public class ISAppImageTests
    {
        /// <summary>
        /// The input folder, got by asking for an empty file name; input names are joined onto it
        /// with Path.Combine.
        /// </summary>
        static readonly string Inputs = RecSampleBase.MkInputPath("");

        /// <summary>A PCX file's size, resolution, bits per pixel and, for 1 bpp, its share of black pixels.</summary>
        static (int w, int h, int dpi, int bpp, double black) ReadPcx(string file)
        {
            byte[] d = File.ReadAllBytes(file);
            // PCX window bounds are inclusive, so xmin 0 and xmax 1599 give a width of 1599 - 0 +
            // 1 = 1600; byte 3 is bits per pixel per plane.
            int bpp = d[3], w = BitConverter.ToUInt16(d, 8) - BitConverter.ToUInt16(d, 4) + 1, h = BitConverter.ToUInt16(d, 10) - BitConverter.ToUInt16(d, 6) + 1;
            // A decoded scan line is bytes per plane line times the plane count, so it can be
            // wider than w / 8; the pixel loop below stops at w, so padding bits are never
            // counted.
            int bpl = BitConverter.ToUInt16(d, 66) * d[65];
            long black = 0;
            // Image data starts right after the 128-byte header.
            int pos = 128;
            byte[] line = new byte[bpl];
            // Only 1-bit images are decoded; for any other depth this loop never runs and the
            // black share comes back as 0.
            for (int y = 0; y < h && bpp == 1; y++)
            {
                for (int i = 0; i < bpl;)
                {
                    byte b = d[pos++];
                    int run = 1;
                    // PCX run-length coding: a byte with both top bits set holds a run length in
                    // its low six bits and the next byte is the value repeated; any other byte is
                    // one literal byte. For example 0xC3 0xFF writes three 0xFF bytes.
                    if ((b & 0xC0) == 0xC0) { run = b & 0x3F; b = d[pos++]; }
                    while (run-- > 0 && i < bpl) line[i++] = b;
                }
                // A 0 bit counts as black, and bits run from the most significant, so pixel x is
                // tested with mask 0x80 >> (x & 7) in byte x >> 3; x = 10 tests mask 0x20 in byte
                // 1.
                for (int x = 0; x < w; x++)
                    if ((line[x >> 3] & (0x80 >> (x & 7))) == 0) black++;
            }
            // w * h is multiplied as long so that a large page cannot overflow int; the resolution
            // returned is the horizontal value at byte 12.
            return (w, h, BitConverter.ToUInt16(d, 12), bpp, (double)black / ((long)w * h));
        }

        [Fact]
        public void Sample02_BinarizesTheColourImageWithResolutionEnhancementAndReportsTheMissingFile()
        {
            string pcx = ISAppRunner.Fresh("SAMPLE2.PCX");
            var lines = ISAppRunner.Run(2);
            Assert.Contains("Api > Image horizontal size: 800", lines);
            Assert.Contains("Api > Bits per Pixel: 24", lines);
            var (w, h, dpi, bpp, black) = ReadPcx(pcx);
            Assert.Equal((1600, 600, 200, 1), (w, h, dpi, bpp));      // 800x300 at 100 dpi, doubled by the enhancement
            // The range only rules out a blank or an all-black result of the binarisation.
            Assert.InRange(black, 0.01, 0.5);
            Assert.Contains("Api > FILE_NOTFOUND_ERR : File not found", lines);
            Assert.Contains("Api > WorkflowError Info: Step: 'Load image'", lines);
            Assert.Contains("Api > WorkflowError Info: Object: 'MissingFile.tif'", lines);
            // The run ends on the missing file, and its error code matches the FILE_NOTFOUND
            // message logged above it.
            Assert.Equal("Err > Error code = 8004c104 ", lines.Last());
        }

        [Fact]
        public void Sample03_PreprocessesWithInversionIntoAPcx()
        {
            string pcx = ISAppRunner.Fresh("SAMPLE03.PCX");
            var lines = ISAppRunner.Run(3);
            Assert.Contains("INF > End of Sample03 program", lines);
            var (w, h, _, bpp, black) = ReadPcx(pcx);
            // Preprocessing must keep the input's pixel size while dropping to 1 bit.
            using (var input = new Bitmap(Path.Combine(Inputs, "SAMPLE1.TIF")))
                Assert.Equal((input.Width, input.Height, 1), (w, h, bpp));
            // Inversion turns the mostly white page mostly black, so a share above one half shows
            // that it happened.
            Assert.True(black > 0.5, "the inverted page is mostly black: " + black);
        }

        [Fact]
        public void Sample04_RotatesLeftAndSavesG4()
        {
            string tif = ISAppRunner.Fresh("SAMPLE04.TIF");
            var lines = ISAppRunner.Run(4);
            Assert.Contains("INF > End of Sample04 program", lines);
            // Both files' TIFF fields are read so that the expected size comes from the input
            // rather than fixed numbers.
            int[] input = SampleRunner.TiffInfo(Path.Combine(Inputs, "NOISY_BW.TIF")), output = SampleRunner.TiffInfo(tif);
            Assert.Equal(new[] { 1, input[2], input[1], 1, 4 }, output);      // one page, width and height swapped, 1 bit, CCITT G4
        }

        [Fact]
        public void Sample05_SavesTheAreaOfThePageAsBmp()
        {
            string bmp = ISAppRunner.Fresh("SAMPLE05.BMP");
            ISAppRunner.Run(5);
            using (var input = new Bitmap(Path.Combine(Inputs, "SAMPLE1.TIF")))
            using (var area = new Bitmap(bmp))
            {
                // The saved area must be exactly 290 by 290 pixels.
                Assert.Equal((290, 290), (area.Width, area.Height));
                int differ = 0, dark = 0;
                for (int y = 0; y < 290; y++)
                    for (int x = 0; x < 290; x++)
                    {
                        // Each pixel is reduced to dark or light at brightness 0.5, and area pixel
                        // (x, y) is compared with input pixel (x + 10, y + 10). The area must
                        // therefore be the input's square whose top-left corner is at (10, 10),
                        // matching it pixel for pixel.
                        bool a = area.GetPixel(x, y).GetBrightness() < 0.5f, b = input.GetPixel(x + 10, y + 10).GetBrightness() < 0.5f;
                        if (a != b) differ++;
                        if (a) dark++;
                    }
                Assert.Equal(0, differ);
                // A blank stretch of the input would also give zero differences, so at least one
                // dark pixel is required.
                Assert.True(dark > 0, "the area holds part of the text");
            }
        }

        [Fact]
        public void Sample06_JoinsTwoImagesIntoATwoPageTiff()
        {
            string tif = ISAppRunner.Fresh("SAMPLE06.TIF");
            var lines = ISAppRunner.Run(6);
            Assert.Contains("Api > Number of pages in the image file = 2", lines);
            // The page count read from the file must agree with the count the sample logged.
            Assert.Equal(2, SampleRunner.TiffInfo(tif)[0]);
        }

        [Fact]
        public void Sample07_GetsThePageAsADwordAlignedBitmapInMemory()
        {
            var lines = ISAppRunner.Run(7);
            // At one bit per pixel, a row of W pixels takes (W + 31) / 32 * 4 bytes, rounded up to
            // whole 32-bit words. For W = 2550 that is 2581 / 32 = 80 words, or 320 bytes, and the
            // expected size is that times the height.
            using (var input = new Bitmap(Path.Combine(Inputs, "SAMPLE1.TIF")))
                Assert.Contains($"Api > Image size is {input.Height * ((input.Width + 31) / 32 * 4)} bytes", lines);
        }

        [Fact]
        public void Sample40_DeskewsIn3DThroughAMemoryBitmapAndRecognisesTheText()
        {
            string tif = ISAppRunner.Fresh("3D-DeskewOut.tif"), txt = ISAppRunner.Fresh("3D-DeskewOut.txt");
            var lines = ISAppRunner.Run(40);
            Assert.Contains("INF > End of Sample40 program", lines);
            // Only the TIFF's existence is checked; recognition is checked through two words of
            // the text file.
            Assert.True(File.Exists(tif));
            string text = File.ReadAllText(txt);
            Assert.Contains("camera", text);
            Assert.Contains("recognition", text);
        }

        [Fact]
        public void View_ShowsTheSelectedSamplesSource()
        {
            using (Form1 form = new Form1())
            {
                // Reading Handle creates the window before Form1_Load runs, as showing the form
                // would.
                IntPtr handle = form.Handle;
                // The load and button handlers are private, so they are called through reflection
                // with the form as the sender.
                typeof(Form1).GetMethod("Form1_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                ((ScrollBar)typeof(Form1).GetField("scrlDescr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Value = 39;
                // The scroll position 39 set above is a zero-based index, the same index that
                // ISAppRunner passes as number - 1, so it selects sample 40.
                typeof(Form1).GetMethod("btnView_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                // Single fails when no viewer or more than one viewer is open.
                Form viewer = Application.OpenForms.OfType<frmTextViewer>().Single();
                string shown = ((TextBox)typeof(frmTextViewer).GetField("txtView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer)).Text;
                // The viewer is closed and the engine disposed before the assertion, so a failing
                // assertion does not leave them behind; Engine may be null, hence the ?. operator.
                viewer.Close();
                form.Engine?.Dispose();
                Assert.Contains("public class RecSample40", shown);
            }
        }

        /// <summary>The stand-in's engine error comes out of the wrapper as a COMException with that HRESULT: image
        /// file operations work on TIFF files only, a missing file is not found.</summary>
        [Fact]
        public void AnEngineErrorBecomesTheWrappersException()
        {
            using (Engine engine = new Engine())
            {
                engine.Init("OmniPage", "CSDK22", "", "");
                ImageFiles files = null;
                ImageFile jpeg = null;
                engine.GetImageFiles(ref files);
                // Adding the JPEG succeeds; the failure comes only when an operation runs on it.
                files.Add(Path.Combine(Inputs, "LOW_RESOL_COLOR.JPG"), ref jpeg);
                var e = Assert.Throws<COMException>(() => jpeg.Convert2BW(IMG_CONVERSION.CNV_AUTO));
                Assert.Equal(unchecked((int)0x8004C608), e.ErrorCode);    // IMF_NOTSUP_ERR
                ImageFile missing = null;
                e = Assert.Throws<COMException>(() => files.Add(Path.Combine(Inputs, "MissingFile.tif"), ref missing));
                Assert.Equal(unchecked((int)0x8004C104), e.ErrorCode);    // FILE_NOTFOUND_ERR
                // RemoveAll is reached only when both assertions pass.
                files.RemoveAll();
            }
        }

        /// <summary>ImageFile.Transform (sample 35): half the size at half the resolution, then 8-bit gray at half the width.</summary>
        [Fact]
        public void TransformScalesTheResolutionWithTheSizeAndConvertsToGray()
        {
            string copy = ISAppRunner.Fresh("TRANSFORM.TIF");
            using (Engine engine = new Engine())
            {
                engine.Init("OmniPage", "CSDK22", "", "");
                ImageFiles files = null;
                ImageFile file = null;
                ImageInfo info = null;
                engine.GetImageFiles(ref files);
                files.Add(Path.Combine(Inputs, "LOW_RESOL_COLOR.JPG"), ref file);
                // The image is saved as TIFF and added again because image operations reject other
                // formats, as the JPEG in the test above shows; from here on, file refers to the
                // TIFF copy.
                file.SaveAs(copy, IMF_FORMAT.IF_SINGLEPAGE_TIFF, 0);
                files.Add(copy, ref file);
                // From the 800x300, 100 dpi input, the first Transform keeps 24 bits and halves
                // both sides to 400x150, which halves both resolutions to 50 dpi.
                IPROSIZE size = new IPROSIZE { cx = 800 / 2, cy = 300 / 2 };
                file.Transform(24, ref size, -1);
                // Only the width changes and cy stays 150, so the 8-bit result is 200x150: the
                // horizontal resolution halves again to 25, and the vertical stays at 50.
                size.cx = 200;
                file.Transform(8, ref size, -1);
                files.RemoveAll();
            }
            // 200x150, one 8-bit sample (for RGB the bits-per-sample tag points at its three values instead)
            Assert.Equal(new[] { 1, 200, 150, 8 }, SampleRunner.TiffInfo(copy).Take(4).ToArray());
            // Bitmap reports resolutions as float, so they are rounded before they are compared.
            using (var output = new Bitmap(copy))
                Assert.Equal((25, 50), ((int)Math.Round(output.HorizontalResolution), (int)Math.Round(output.VerticalResolution)));
        }
    }

    /// <summary>CSObjectsSamplesFWK's View Source: it finds the sample's source in the folder above the program and
    /// opens it (with xdg-open off Windows; here an xdg-open of the test's own that notes what it was asked to open).</summary>
    public class CSObjectsViewSourceTests
    {
        [Fact]
        public void ViewSource_OpensTheSamplesSourceFoundAboveTheProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), "viewsource-test"), opened = Path.Combine(dir, "opened");
            Directory.CreateDirectory(dir);
            // The old record is removed so that the wait below cannot end on an earlier run's
            // file; File.Delete does nothing when the file is absent.
            File.Delete(opened);
            // The script writes its first argument, the path it was asked to open, into the record
            // file.
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            // chmod is waited for, so the script is executable before the form can start it.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The directory is put first on PATH, with the colon separator, so this script is
            // found before any installed xdg-open.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                using (var form = new CSObjectsSamples.MainForm())
                {
                    IntPtr handle = form.Handle;
                    BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
                    // An empty location makes ViewSource_Click search for the source instead of
                    // using a stored one.
                    typeof(CSObjectsSamples.MainForm).GetField("source_location", f).SetValue(form, "");    // not found yet: it searches
                    // sampleNumbers maps scroll positions to sample numbers, so the scroll bar is
                    // set to the position that holds 41.
                    var numbers = (System.Collections.ArrayList)typeof(CSObjectsSamples.MainForm).GetField("sampleNumbers", f).GetValue(form);
                    ((ScrollBar)typeof(CSObjectsSamples.MainForm).GetField("scrlSamples", f).GetValue(form)).Value = numbers.IndexOf(41);
                    typeof(CSObjectsSamples.MainForm).GetMethod("ViewSource_Click", f).Invoke(form, new object[] { form, EventArgs.Empty });
                }
                // The script may run after the click returns, so the record is polled up to 50
                // times at 100 ms, five seconds in all. If the record never appears, ReadAllText
                // below throws and the test fails.
                for (int i = 0; i < 50 && !File.Exists(opened); i++)
                    System.Threading.Thread.Sleep(100);
            }
            finally
            {
                // PATH is restored in finally, so later code sees the original value even after a
                // failure.
                Environment.SetEnvironmentVariable("PATH", path);
            }
            string file = File.ReadAllText(opened).Trim();
            // GetFullPath removes the "..", because the opened path is compared as a full path.
            Assert.Equal(Path.GetFullPath(Path.Combine(SampleRunner.Inputs, "..", "CSObjectsSamplesWPF", "Sample041.cs")), file);
            Assert.Contains("class Sample041", File.ReadAllText(file));
        }
    }
}
