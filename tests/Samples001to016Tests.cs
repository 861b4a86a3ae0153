/*
 * Runs the first sixteen samples one at a time through SampleRunner.Run and checks what each
 * leaves behind. Run returns a RecordingLogger and also gives back an output prefix; file names
 * are appended to that prefix without a separator. Image results are checked through the header
 * helpers HeaderSize and TiffInfo, text results by substring, and console results through the
 * logger's Api or All text. No test depends on another, apart from each needing its own run.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>Samples 001-016 of CSObjectsSamplesFWK, each run as its Run! button runs it, output checked.</summary>
    public class Samples001to016Tests
    {
        /// <summary>
        /// Reads the whole file as one string, so each Contains check matches anywhere in the
        /// output, line breaks included.
        /// </summary>
        private static string Text(string file) => File.ReadAllText(file);

        [Fact]
        public void Sample001ReportsEngineInfoAndTheForcedError()
        {
            // The output prefix is discarded because this sample is judged only by what it logs
            // through the API channel.
            RecordingLogger log = SampleRunner.Run(1, out _);
            Assert.Matches(@"version number = \d+", log.Api.ToString());
            Assert.Contains("image file not found: FooBar.tif", log.Api.ToString());
            Assert.Contains("FILE_NOTFOUND_ERR", log.Api.ToString());
        }

        [Fact]
        public void Sample002ConvertsTheColourJpegToBlackAndWhitePcx()
        {
            SampleRunner.Run(2, out string output);
            // HeaderSize gives width, height and a third value; a third value of 1 is the
            // black-and-white result, while width and height only need to reach 800 and 300.
            int[] size = SampleRunner.HeaderSize(output + "SAMPLE02_O.PCX");
            Assert.Equal(1, size[2]);
            Assert.True(size[0] >= 800 && size[1] >= 300);
        }

        [Fact]
        public void Sample003PreprocessesThePageToPcx()
        {
            SampleRunner.Run(3, out string output);
            // The third element must be 1 here as well, and width and height must match exactly.
            Assert.Equal(new[] { 1700, 1100, 1 }, SampleRunner.HeaderSize(output + "SAMPLE03.PCX"));
        }

        [Fact]
        public void Sample004CleansTheNoisyPageToG4Tiff()
        {
            SampleRunner.Run(4, out string output);
            int[] tiff = SampleRunner.TiffInfo(output + "SAMPLE04.TIF");
            // Only indexes 0, 3 and 4 of TiffInfo are compared, and they must be 1, 1 and 4 in
            // that order.
            Assert.Equal(new[] { 1, 1, 4 }, new[] { tiff[0], tiff[3], tiff[4] });
            // The cleaned file must be under half the size of the noisy input; for example, a
            // 100000-byte input allows at most 49999 bytes.
            Assert.True(new FileInfo(output + "SAMPLE04.TIF").Length < new FileInfo(Path.Combine(SampleRunner.Inputs, "NOISY_BW.TIF")).Length / 2);
        }

        [Fact]
        public void Sample005SavesTheImageAreaAsBmp()
        {
            SampleRunner.Run(5, out string output);
            // Only width and height come from the header; the constant 1 is appended so the
            // sequence lines up with the three-element expected array, so the third header value
            // is never checked.
            Assert.Equal(new[] { 290, 290, 1 }, SampleRunner.HeaderSize(output + "SAMPLE05.BMP").Take(2).Concat(new[] { 1 }));
        }

        [Fact]
        public void Sample006CopiesTwoPagesIntoOneTiff()
        {
            SampleRunner.Run(6, out string output);
            // Two pages is the expected count after the copy.
            Assert.Equal(2, SampleRunner.TiffInfo(output + "SAMPLE06.TIF")[0]);
        }

        [Fact]
        public void Sample007ReturnsEarlyOffWindows()
        {
            RecordingLogger log = SampleRunner.Run(7, out _);
            // The whole log must equal this single line, so any other output, errors included,
            // fails the test.
            Assert.Equal("Not ported\n", log.All.ToString());
        }

        [Fact]
        public void Sample008RecognisesThePageToText()
        {
            SampleRunner.Run(8, out string output);
            Assert.Contains("quick brown fox", Text(output + "SAMPLE08.TXT"));
        }

        [Fact]
        public void Sample009WritesGermanAndEnglishToRtf()
        {
            SampleRunner.Run(9, out string output);
            string rtf = Text(output + "SAMPLE09.DOC");
            Assert.StartsWith("{\\rtf", rtf);
            Assert.Contains("weather", rtf);
            Assert.Contains("Rathaus", rtf);
        }

        [Fact]
        public void Sample010RecognisesTheZonesWithTheDigitFilterAndSavesSettings()
        {
            SampleRunner.Run(10, out string output);
            string xml = Text(output + "SAMPLE10.XML");
            // The number must be present and the city name absent, which shows the filter kept
            // digits and dropped letter-only text.
            Assert.Contains("250", xml);
            Assert.DoesNotContain("Hamburg", xml);
            Assert.Contains("Kernel.Chr.FilterPlus", Text(output + "SETTING.STS"));
        }

        [Fact]
        public void Sample011CountsTheRecognisedWords()
        {
            RecordingLogger log = SampleRunner.Run(11, out _);
            // The word boundaries accept any standalone count from 15 to 19, so a count such as
            // 150 does not match.
            Assert.Matches(@"\b1[5-9]\b", log.Api.ToString());
        }

        [Fact]
        public void Sample012ReadsTheFilledFormThroughTheTemplate()
        {
            RecordingLogger log = SampleRunner.Run(12, out string output);
            Assert.Contains("Peter", log.Api.ToString());
            // The template output is written without a file extension.
            Assert.True(File.Exists(output + "Form01"));
        }

        [Fact]
        public void Sample013ProcessesThreeFilesIntoOneRtf()
        {
            SampleRunner.Run(13, out string output);
            string rtf = Text(output + "SAMPLE13.DOC");
            Assert.Contains("fox", rtf);
            Assert.Contains("4711", rtf);
            Assert.Contains("river", rtf);
        }

        [Fact]
        public void Sample014ReadsEveryPageOfTheMultiPageFile()
        {
            SampleRunner.Run(14, out string output);
            string text = Text(output + "SAMPLE14.TXT");
            Assert.Contains("Page one", text);
            Assert.Contains("Page three", text);
        }

        [Fact]
        public void Sample015And016BinariseTheGrayPageBeforeRecognition()
        {
            // Samples 15 and 16 each run separately and are checked against their own output
            // prefix.
            SampleRunner.Run(15, out string output15);
            Assert.Contains("light gray", Text(output15 + "SAMPLE15.TXT"));
            SampleRunner.Run(16, out string output16);
            Assert.Contains("Gray page", Text(output16 + "SAMPLE16.TXT"));
        }
    }
}
