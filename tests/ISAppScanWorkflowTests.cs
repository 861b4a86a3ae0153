/*
 * Runs the scanner and workflow samples through ISAppRunner and checks their logs and output
 * files, reading TIFF tags, DCX page tables and PDF text with helpers of its own. Expected sizes
 * follow from the feeder's sheets: 1700x1100 at 300 dpi and half that at 150 dpi. Two tests call
 * the API directly. They show that an emptied feeder refuses to scan until Init runs again, and
 * that a loaded file which is not a workflow fails only when the workflow starts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using RECERR = Galtarix.OmniPageCSDK.ArgTypes.RECERR;
using Galtarix.OmniPageCSDK.IproPlus;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>ISAppCSharp71's scanner samples (17-21, 32, 35) on the virtual scanner, whose feeder holds the two sheets
    /// of Samples/Inputs/Scanner, and its workflow samples 41, 44 and 45, through RecSampleFactory and Do() with the real
    /// Form1; and the rules of the feeder and of loaded workflows that no sample shows.</summary>
    public class ISAppScanWorkflowTests
    {
        /// <summary>A tag of a TIFF file's first page (short or long value), 0 when it has none.</summary>
        private static int TiffTag(string file, int tag)
        {
            // BitConverter reads in the machine's byte order, so this reader expects a
            // little-endian TIFF.
            byte[] b = File.ReadAllBytes(file);
            // Byte 4 holds the offset of the first IFD, which starts with a two-byte entry count.
            int ifd = BitConverter.ToInt32(b, 4), n = BitConverter.ToUInt16(b, ifd);
            // Each IFD entry is 12 bytes: tag, type, count, then a value or an offset. Type 3
            // (SHORT) keeps a single value in the first two bytes of the value field and other
            // types are read as four bytes, so a tag with several values yields its offset.
            for (int e = ifd + 2; e < ifd + 2 + 12 * n; e += 12)
                if (BitConverter.ToUInt16(b, e) == tag)
                    return BitConverter.ToUInt16(b, e + 2) == 3 ? BitConverter.ToUInt16(b, e + 8) : BitConverter.ToInt32(b, e + 8);
            // A tag that is not on the first page gives 0.
            return 0;
        }

        /// <summary>The pages of a DCX file and the width, height and bits per pixel of its first page.</summary>
        private static int[] DcxInfo(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            // A DCX file begins with the signature 987654321, followed by a table of page offsets
            // that ends with a zero entry.
            Assert.Equal(987654321, BitConverter.ToInt32(b, 0));
            int pages = 0;
            // Pages are counted up to the zero entry.
            while (BitConverter.ToInt32(b, 4 + 4 * pages) != 0)
                pages++;
            // The first page is a PCX image at its offset. Width and height come from its
            // inclusive window bounds, and bits per pixel is bits per plane times planes, for
            // example 8 x 3 = 24 for sample 35's colour scan.
            int o = BitConverter.ToInt32(b, 4);
            return new[] { pages, BitConverter.ToUInt16(b, o + 8) - BitConverter.ToUInt16(b, o + 4) + 1,
                BitConverter.ToUInt16(b, o + 10) - BitConverter.ToUInt16(b, o + 6) + 1, b[o + 3] * b[o + 65] };
        }

        private static string PdfText(string file)
        {
            // pdftotext with "-" writes the text to standard output, which is redirected here.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading to the end before WaitForExit keeps a full pipe from blocking the child
            // while the test waits for it to exit.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        [Fact]
        public void Sample17_InitialisesTheVirtualScannerAndSavesItsSettings()
        {
            string sts = ISAppRunner.Fresh("ISAPPSCAN.STS");
            var lines = ISAppRunner.Run(17);
            Assert.Contains("Api >     Scanner model: Galtarix Virtual Scanner", lines);
            // 10200 by 16800 in 1/1200 inch is 8.5 by 14 inches.
            Assert.Contains("Api >     Available scanning area = (10200, 16800) 1/1200 inch", lines);
            string text = File.ReadAllText(sts);
            Assert.Contains("[Galtarix Virtual Scanner]", text);
            Assert.Contains("Initialized=1", text);
        }

        [Fact]
        public void Sample18_ScansBothSheetsInColourToTiff()
        {
            string tif = ISAppRunner.Fresh("SCANNED.TIF");
            var lines = ISAppRunner.Run(18);
            Assert.Contains("Api > Number of scanned pages = 2", lines);
            // The page count comes from TiffInfo; width and length come from tags 256 and 257.
            Assert.Equal(new[] { 2, 1700, 1100 }, new[] { SampleRunner.TiffInfo(tif)[0], TiffTag(tif, 256), TiffTag(tif, 257) });
            Assert.Equal(3, TiffTag(tif, 277));   // samples per pixel: RGB
        }

        [Fact]
        public void Sample19_RecognisesTheScannedSheetsToText()
        {
            string txt = ISAppRunner.Fresh("SAMPLE19.TXT");
            ISAppRunner.Run(19);
            string text = File.ReadAllText(txt);
            Assert.Contains("first sheet", text);
            Assert.Contains("second sheet", text);
        }

        [Fact]
        public void Sample20_ScansGrayAt150DpiWithTheScanArea()
        {
            string tif = ISAppRunner.Fresh("SCANNEDG.TIF");
            var lines = ISAppRunner.Run(20);
            Assert.Contains("Api > The maximum scanning contrast is 255", lines);
            // Tag 258 must give 8 bits for gray. At 150 dpi the sheet is 850x550, half of the
            // 1700x1100 that sample 32 gets at 300 dpi.
            Assert.Equal(new[] { 2, 850, 550, 8 }, new[] { SampleRunner.TiffInfo(tif)[0], TiffTag(tif, 256), TiffTag(tif, 257), TiffTag(tif, 258) });
        }

        [Fact]
        public void Sample21_FeedsEverySheetIntoOneDcx()
        {
            string dcx = ISAppRunner.Fresh("SCANNED.DCX");
            var lines = ISAppRunner.Run(21);
            Assert.Contains("Api > 2 pages were scanned.", lines);
            // The feeder's two sheets must be stored at 1 bit per pixel.
            Assert.Equal(new[] { 2, 1700, 1100, 1 }, DcxInfo(dcx));
        }

        [Fact]
        public void Sample32_ScansGrayAt300Dpi()
        {
            string tif = ISAppRunner.Fresh("SCANNEDB.TIF");
            ISAppRunner.Run(32);
            Assert.Equal(new[] { 1700, 1100, 8 }, new[] { TiffTag(tif, 256), TiffTag(tif, 257), TiffTag(tif, 258) });
        }

        [Fact]
        public void Sample35_ScansTheAreaInColourToAMultipageDcx()
        {
            string dcx = ISAppRunner.Fresh("Color300.dcx");
            ISAppRunner.Run(35);
            Assert.Equal(new[] { 2, 600, 600, 24 }, DcxInfo(dcx));   // 2 x 2 inch at 300 dpi
        }

        [Fact]
        public void Sample41_RunsTheWorkflowFileToItsPdf()
        {
            // HOME is pointed at a new directory, removed first, so that the workflow's PDF lands
            // where the test reads it and an old PDF cannot pass.
            string home = Path.Combine(Path.GetTempPath(), "isapp-tests", "home41");
            if (Directory.Exists(home))
                Directory.Delete(home, true);
            string saved = Environment.GetEnvironmentVariable("HOME");
            Environment.SetEnvironmentVariable("HOME", home);
            try
            {
                var lines = ISAppRunner.Run(41);
                Assert.DoesNotContain(lines, l => l.StartsWith("Err >"));
            }
            finally
            {
                // HOME is restored in finally; the PDF is read afterwards from the temporary home.
                Environment.SetEnvironmentVariable("HOME", saved);
            }
            Assert.Contains("quick brown fox", PdfText(Path.Combine(home, "OmniPage", "CSDK22", "SamplesOutput", "ObjectsFWK", "Sample41.pdf")));
        }

        [Fact]
        public void Sample44_MarksTheListedWordsInTheRtfAndSavesTheOpd()
        {
            string rtf = ISAppRunner.Fresh("SAMPLE44.RTF"), opd = ISAppRunner.Fresh("SAMPLE44.OPD");
            ISAppRunner.Run(44);
            string text = File.ReadAllText(rtf);
            Assert.Contains("{\\highlight3 tourist}", text);   // marked for redaction
            Assert.Contains("{\\highlight2 turtle}", text);
            Assert.Contains("{\\strike father}", text);
            Assert.Contains("4711", text);
            Assert.StartsWith("GALTARIX-STANDIN-DOCUMENT", File.ReadAllText(opd));
        }

        [Fact]
        public void Sample45_RedactsTheMarkedWordsOfSample44sOpdInThePdf()
        {
            // Sample 45 reads the OPD that sample 44 writes, so 44 runs first, and 45's own
            // outputs are cleared only after that.
            ISAppRunner.Run(44);
            string pdf = ISAppRunner.Fresh("SAMPLE45.PDF"), opd = ISAppRunner.Fresh("SAMPLE45.OPD");
            ISAppRunner.Run(45);
            string text = PdfText(pdf);
            Assert.Contains("turtle", text);
            // "tourist" and "town" must be gone from the PDF text while "turtle" stays.
            Assert.DoesNotContain("tourist", text);
            Assert.DoesNotContain("town", text);
            Assert.True(File.Exists(opd));
        }

        [Fact]
        public void AnAdfScanEmptiesTheFeederUntilTheScannerIsInitialisedAgain()
        {
            using (Engine engine = new Engine())
            {
                engine.Init("", "", "", "");
                Scanners scanners = null;
                engine.GetScanners(ref scanners);
                Scanner scanner = null;
                scanners.GetItem(0, ref scanner);
                scanner.Init(false, "");
                engine.GetDocuments(out Documents documents);
                documents.Add(out Document document);
                Page page = null;
                // The first feeder scan takes both sheets.
                document.ScanImage(scanner, -1, ref page);
                // The feeder is now empty, so a second scan fails with RSD_NOPAPER.
                COMException e = Assert.Throws<COMException>(() => document.ScanImage(scanner, -1, ref page));
                Assert.Equal(unchecked((int)RECERR.RSD_NOPAPER), e.ErrorCode);
                // Initialising the scanner again refills the feeder.
                scanner.Init(false, "");
                document.ScanImage(scanner, -1, ref page);
                Pages pages = null;
                document.GetPages(ref pages);
                // Two scanned pages plus two more give 4, so the failed scan added no page.
                Assert.Equal(4, pages.Count);
            }
        }

        [Fact]
        public void ALoadedFileThatIsNoWorkflowEndsWithTheEnginesError()
        {
            string file = Path.Combine(Path.GetTempPath(), "isapp-tests", "not-a-workflow.xwf");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // A line of text that is not a workflow.
            File.WriteAllText(file, "LOAD SAMPLE1.TIF\n");
            using (Engine engine = new Engine())
            {
                engine.Init("", "", "", "");
                engine.GetDocuments(out Documents documents);
                documents.Add(out Document document);
                document.GetWFHandler(out WFHandler handler);
                // LoadWF accepts the file; the error comes only from StartWorkflow.
                handler.LoadWF(file, out WFDescInfo desc);
                WFProcInfo info = null;
                COMException e = Assert.Throws<COMException>(() => handler.StartWorkflow(true, WFPROCMODE.WFPROCMODE_SYNC, ref info));
                Assert.Equal(unchecked((int)RECERR.WORKFLOW_INVALID_ERR), e.ErrorCode);
            }
        }
    }
}
