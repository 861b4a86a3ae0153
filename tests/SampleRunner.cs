/*
 * RecordingLogger collects every message a sample logs. SampleRunner.Run finds a sample class by
 * its number, prepares its folders and calls its RunSample with that logger. The two header
 * readers let tests check image files a sample writes directly from their bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using CSObjectsSamples;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>A logger of the samples' own base class that keeps what a sample reports, by kind.</summary>
    public class RecordingLogger : Logger
    {
        /// <summary>
        /// Api collects API, list and loop messages, Err collects errors, and All collects every
        /// message in the order logged.
        /// </summary>
        public readonly StringBuilder Api = new StringBuilder(), Err = new StringBuilder(), All = new StringBuilder();

        public RecordingLogger(string outputfolder) : base(outputfolder, "") { }

        /// <summary>
        /// A null kind, as used for info messages, appends only to All.
        /// </summary>
        private void Add(StringBuilder kind, string s) { kind?.Append(s); All.Append(s); }
        public override void ApiMsg(string s) { Add(Api, s); }
        public override void ApiMsgLn(string s) { Add(Api, s + "\n"); }
        public override void ErrMsg(string s) { Add(Err, s); }
        /// <summary>
        /// The text is followed by a space and the error code's enum name.
        /// </summary>
        public override void ErrMsg(string s, RECERR err, string ln = "") { Add(Err, s + " " + err + ln); }
        public override void ErrMsgLn(string s) { Add(Err, s + "\n"); }
        public override void ErrMsgLn(string s, RECERR err) { Add(Err, s + " " + err + "\n"); }
        public override void InfoMsg(string s) { Add(null, s); }
        public override void InfoMsgLn(string s) { Add(null, s + "\n"); }
        public override void ListMsg(string s) { Add(Api, s); }
        public override void ListMsgLn(string s) { Add(Api, s + "\n"); }
        public override void LoopMsg(string s) { Add(Api, s); }
        public override void LoopMsgLn(string s) { Add(Api, s + "\n"); }
    }

    /// <summary>Runs a sample of CSObjectsSamplesFWK as its Run! button does: the input folder as the current
    /// directory (bin/../Samples/Inputs), a fresh output folder, RunSample(logger, window handle).</summary>
    public static class SampleRunner
    {
        public static readonly string Inputs = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(SampleRunner).Assembly.Location), "..", "Samples", "Inputs"));

        public static RecordingLogger Run(int number, out string output)
        {
            // A fresh per-sample folder with a trailing separator; for example, number 7 gives
            // …/csobjects-tests/Sample007/. Any earlier contents are deleted first.
            output = Path.Combine(Path.GetTempPath(), "csobjects-tests", "Sample" + number.ToString("000")) + Path.DirectorySeparatorChar;
            if (Directory.Exists(output))
                Directory.Delete(output, true);
            Directory.CreateDirectory(output);
            // The current directory must be the inputs folder before RunSample is called.
            Environment.CurrentDirectory = Inputs;
            RecordingLogger logger = new RecordingLogger(output);
            // Looks up CSObjectsSamples.SampleNNN in the samples' assembly; passing true makes a
            // missing sample throw instead of returning null.
            Type sample = typeof(Logger).Assembly.GetType("CSObjectsSamples.Sample" + number.ToString("000"), true);
            // RunSample is invoked as a static method, with IntPtr.Zero as the window handle.
            sample.GetMethod("RunSample").Invoke(null, new object[] { logger, IntPtr.Zero });
            return logger;
        }

        /// <summary>Pages of a TIFF file and, of its first page, width, height, bits per sample and compression.</summary>
        public static int[] TiffInfo(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            // The byte order follows the first header byte: 'I' means little-endian, anything else
            // big-endian.
            bool le = b[0] == 'I';
            Func<int, int> u16 = o => le ? b[o] | b[o + 1] << 8 : b[o] << 8 | b[o + 1];
            Func<int, int> u32 = o => le ? BitConverter.ToInt32(b, o) : b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3];
            int[] info = new int[5];
            // Walks the chain of image directories, starting from the offset at byte 4. Each
            // directory holds a 2-byte entry count, 12-byte entries and then the next offset,
            // which is 0 at the end. info[0] counts the pages, and only the first directory's
            // entries are read.
            for (int ifd = u32(4); ifd != 0; ifd = u32(ifd + 2 + 12 * u16(ifd)))
                if (info[0]++ == 0)
                    for (int i = 0; i < u16(ifd); i++)
                    {
                        // Each entry holds tag, type, count and value; type 3 (SHORT) keeps its
                        // value in the first 2 bytes. Tags 256 to 259 (width, height, bits per
                        // sample, compression) go to info[1] to info[4]; for example, tag 257
                        // lands in info[2].
                        int e = ifd + 2 + 12 * i, tag = u16(e), value = u16(e + 2) == 3 ? u16(e + 8) : u32(e + 8);
                        if (tag >= 256 && tag <= 259)
                            info[tag - 255] = value;
                    }
            return info;
        }

        /// <summary>Width, height and bits per pixel from a PCX or BMP header.</summary>
        public static int[] HeaderSize(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            // A PCX file starts with byte 0x0A. Width is Xmax - Xmin + 1 from the window at bytes
            // 4 to 11, so 0 to 639 gives 640. Bits per pixel is bits per plane (byte 3) times the
            // number of planes (byte 65).
            if (b[0] == 0x0A)
                return new[] { BitConverter.ToUInt16(b, 8) - BitConverter.ToUInt16(b, 4) + 1, BitConverter.ToUInt16(b, 10) - BitConverter.ToUInt16(b, 6) + 1, b[3] * b[65] };
            // Otherwise the file is read as a BMP: width at byte 18, height at byte 22 taken as
            // absolute because top-down images store it negative, and bit count at byte 28.
            return new[] { BitConverter.ToInt32(b, 18), Math.Abs(BitConverter.ToInt32(b, 22)), BitConverter.ToUInt16(b, 28) };
        }
    }
}
