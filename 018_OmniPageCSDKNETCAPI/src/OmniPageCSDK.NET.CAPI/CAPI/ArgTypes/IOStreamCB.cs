/*
 * Serves the engine's native stream callbacks from managed code. SetStream and SetByteArray
 * register .NET streams under names, and the internal CallBack methods take the native calls: they
 * look the name up in namedStreams or the handle up in openStreams and serve registered streams
 * directly. Anything else falls through to the virtual R*Stream methods, whose defaults fail with
 * ENOENT or EBADF. An open hands out a handle that the later read, write, tell, seek, commit, trim
 * and close calls pass back, so a stream must be registered before the engine opens its name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    // I/O streams: names registered with SetStream/SetByteArray are served from .NET streams,
    // every other name goes to the overridable R*Stream methods. Results are errno-like codes (0 = success).
    [SecuritySafeCritical]
    public abstract class IOStreamCB
    {
        /// <summary>
        /// Native signatures of the callbacks; each internal CallBack method below matches one of
        /// these ten, with nuint handles passed as UIntPtr.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int ROpenStreamDelegate([MarshalAs(UnmanagedType.LPWStr)] string name, int mode, int access, int share, out UIntPtr stream);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int read_stream_fDelegate(UIntPtr stream, IntPtr buffer, uint size, out uint read);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int write_stream_fDelegate(UIntPtr stream, IntPtr buffer, uint size, out uint written);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int tell_stream_fDelegate(UIntPtr stream, out long position);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int seek_stream_fDelegate(UIntPtr stream, long offset, int origin, out long position);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int RCloseStreamDelegate(UIntPtr stream);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int access_stream_fDelegate([MarshalAs(UnmanagedType.LPWStr)] string name, int access);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int commit_stream_fDelegate(UIntPtr stream);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int trim_stream_fDelegate(UIntPtr stream, long size);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int is_stream_fDelegate([MarshalAs(UnmanagedType.LPWStr)] string name);

        /// <summary>
        /// Returned by the default ROpenStream for a name that is neither registered nor handled by
        /// an override.
        /// </summary>
        private const int ENOENT = 2;
        /// <summary>
        /// Returned for a handle that neither openStreams nor an override knows, and for a write to
        /// a read-only registered stream.
        /// </summary>
        private const int EBADF = 9;

        /// <summary>
        /// Registrations by name; an entry stays until SetStream(name, null) removes it, whatever
        /// opens and closes happen.
        /// </summary>
        private readonly Dictionary<string, Stream> namedStreams = new Dictionary<string, Stream>();
        /// <summary>
        /// Handles open on registered streams; several handles can map to one Stream and then share
        /// its position.
        /// </summary>
        private readonly Dictionary<nuint, Stream> openStreams = new Dictionary<nuint, Stream>();
        /// <summary>
        /// Handles for registered streams count up from here, one per open, and are not reused.
        /// Every callback checks openStreams before the overrides, so an override's handle equal to
        /// one of these would reach the registered stream.
        /// </summary>
        private nuint nextHandle = 0x40000000;

        /// <summary>
        /// A null stream unregisters the name; handles already open keep working, as openStreams
        /// holds its own reference.
        /// </summary>
        public void SetStream(string name, Stream stream)
        {
            if (stream == null)
                namedStreams.Remove(name);
            else
                namedStreams[name] = stream;
        }

        public void SetByteArray(string name, byte[] data)
        {
            // The MemoryStream is read-only, so writes through its handle get EBADF and Create or
            // Truncate opens leave its data unchanged.
            SetStream(name, data == null ? null : new MemoryStream(data, false));
        }

        /// <summary>
        /// Override to serve names that are not registered; the default reports ENOENT with handle
        /// 0.
        /// </summary>
        public virtual int ROpenStream(string streamname, FileMode fm, FileAccess fa, FileShare fs, out nuint stream)
        {
            stream = 0;
            return ENOENT;
        }

        public virtual int RReadStream(nuint stream, byte[] buf, uint size, out uint read)
        {
            read = 0;
            return EBADF;
        }

        public virtual int RWriteStream(nuint stream, byte[] buf, uint size, out uint written)
        {
            written = 0;
            return EBADF;
        }

        public virtual int RTellStream(nuint stream, out long pos)
        {
            pos = -1;
            return EBADF;
        }

        public virtual int RSeekStream(nuint stream, long offset, SeekOrigin origin, out long pos)
        {
            pos = -1;
            return EBADF;
        }

        public virtual int RCloseStream(nuint stream)
        {
            return EBADF;
        }

        // 1: the stream exists, -1: a stream name that does not exist, 0: not a stream name
        public virtual int RAccessStream(string streamname, int acc)
        {
            return 0;
        }

        public virtual int RCommitStream(nuint stream)
        {
            return EBADF;
        }

        public virtual int RTrimStream(nuint stream, long size)
        {
            return EBADF;
        }

        internal int ROpenStreamCallBack(string name, int mode, int access, int share, out UIntPtr stream)
        {
            Stream s;
            if (name != null && namedStreams.TryGetValue(name, out s))
            {
                if (s.CanSeek)
                {
                    // Create and Truncate empty a writable stream first; a 500-byte MemoryStream
                    // opened with FileMode.Create becomes 0 bytes long.
                    if (s.CanWrite && ((FileMode)mode == FileMode.Create || (FileMode)mode == FileMode.Truncate))
                        s.SetLength(0);
                    // Each open of a seekable stream restarts at the beginning, except Append,
                    // which starts at the end; a non-seekable stream keeps its current position.
                    s.Seek(0, (FileMode)mode == FileMode.Append ? SeekOrigin.End : SeekOrigin.Begin);
                }
                // The first open yields 0x40000000 and the next 0x40000001, even when both are on
                // the same stream.
                stream = nextHandle++;
                openStreams[stream] = s;
                return 0;
            }
            // Unregistered or null names go to the override, which picks its own handle.
            nuint handle;
            int rc = ROpenStream(name, (FileMode)mode, (FileAccess)access, (FileShare)share, out handle);
            stream = handle;
            return rc;
        }

        internal int Rread_stream_fCallBack(UIntPtr stream, IntPtr buffer, uint size, out uint read)
        {
            // Both paths fill a managed buffer of the requested size, and only the bytes read are
            // copied to the native buffer; a read of 0 at end of stream copies nothing and still
            // returns 0.
            byte[] buf = new byte[size];
            int rc;
            Stream s;
            if (openStreams.TryGetValue(stream, out s))
            {
                read = (uint)s.Read(buf, 0, (int)size);
                rc = 0;
            }
            else
                rc = RReadStream(stream, buf, size, out read);
            if (read > 0)
                Marshal.Copy(buf, 0, buffer, (int)read);
            return rc;
        }

        internal int Rwrite_stream_fCallBack(UIntPtr stream, IntPtr buffer, uint size, out uint written)
        {
            byte[] buf = new byte[size];
            // The native bytes are copied in first, so an override finds the data in buf.
            Marshal.Copy(buffer, buf, 0, (int)size);
            Stream s;
            if (!openStreams.TryGetValue(stream, out s))
                return RWriteStream(stream, buf, size, out written);
            if (!s.CanWrite)
            {
                written = 0;
                return EBADF;
            }
            s.Write(buf, 0, (int)size);
            // Stream.Write writes all the bytes or throws, so the full size is reported.
            written = size;
            return 0;
        }

        internal int Rtell_stream_fCallBack(UIntPtr stream, out long position)
        {
            Stream s;
            if (!openStreams.TryGetValue(stream, out s))
                return RTellStream(stream, out position);
            position = s.Position;
            return 0;
        }

        internal int Rseek_stream_fCallBack(UIntPtr stream, long offset, int origin, out long position)
        {
            Stream s;
            if (!openStreams.TryGetValue(stream, out s))
                return RSeekStream(stream, offset, (SeekOrigin)origin, out position);
            // The origin is cast straight to SeekOrigin (0 Begin, 1 Current, 2 End), and the new
            // position is returned.
            position = s.Seek(offset, (SeekOrigin)origin);
            return 0;
        }

        // registered streams stay open: their owner reads them after the engine is done
        internal int RCloseStreamCallBack(UIntPtr stream)
        {
            Stream s;
            if (!openStreams.TryGetValue(stream, out s))
                return RCloseStream(stream);
            // Flushing before dropping the handle pushes buffered data into the stream its owner
            // reads later.
            s.Flush();
            openStreams.Remove(stream);
            return 0;
        }

        internal int Raccess_stream_fCallBack(string name, int access)
        {
            // A registered name reports 1 whatever access is asked.
            if (name != null && namedStreams.ContainsKey(name))
                return 1;
            return RAccessStream(name, access);
        }

        internal int Rcommit_stream_fCallBack(UIntPtr stream)
        {
            Stream s;
            if (!openStreams.TryGetValue(stream, out s))
                return RCommitStream(stream);
            s.Flush();
            return 0;
        }

        internal int Rtrim_stream_fCallBack(UIntPtr stream, long size)
        {
            Stream s;
            if (!openStreams.TryGetValue(stream, out s))
                return RTrimStream(stream, size);
            // SetLength also extends a stream when size exceeds its length.
            s.SetLength(size);
            return 0;
        }

        internal int Ris_stream_fCallBack(string name)
        {
            // Reuses the access check with access 0: any nonzero result counts as a stream name
            // (1), zero as not (0).
            return Raccess_stream_fCallBack(name, 0) != 0 ? 1 : 0;
        }
    }
}
