using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Galtarix.OmniPageCSDK.ArgTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SIZE
    {
        public int cx;
        public int cy;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }

    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class IMG_INFO
    {
        public SIZE Size;
        public uint BytesPerLine;
        public ushort BitsPerPixel;
        [MarshalAs(UnmanagedType.Bool)]
        public bool IsPalette;
        public SIZE DPI;
        public IntPtr DummyS;
    }

    [SecuritySafeCritical]
    public class ZONE
    {
        public RECT rectBBox;
        public ZONETYPE type;
        public FILLINGMETHOD fm;
        public RECOGNITIONMODULE rm;
        public CHR_FILTER filter;
        public CHECKWORD_CB.CallBackDelegate chk_fn;
        public string chk_sect;
        public CHKCONTROL chk_control;
        public uint userdata;

        public ZONE()
        {
        }

        internal ZONE(_ZONE zone)
        {
            rectBBox = zone.rectBBox;
            type = zone.type;
            fm = zone.fm;
            rm = zone.rm;
            filter = zone.filter;
            chk_fn = zone.chk_fn;
            chk_sect = zone.chk_sect;
            chk_control = zone.chk_control;
            userdata = zone.userdata;
        }
    }

    // marshaling form of ZONE
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    internal sealed class _ZONE
    {
        public RECT rectBBox;
        public ZONETYPE type;
        public FILLINGMETHOD fm;
        public RECOGNITIONMODULE rm;
        public CHR_FILTER filter;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public CHECKWORD_CB.CallBackDelegate chk_fn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string chk_sect;
        public CHKCONTROL chk_control;
        public uint userdata;

        public _ZONE()
        {
        }

        public _ZONE(ZONE zone)
        {
            rectBBox = zone.rectBBox;
            type = zone.type;
            fm = zone.fm;
            rm = zone.rm;
            filter = zone.filter;
            chk_fn = zone.chk_fn;
            chk_sect = zone.chk_sect;
            chk_control = zone.chk_control;
            userdata = zone.userdata;
        }
    }

    public struct ZONEDATA
    {
    }

    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class CELL_INFO
    {
        public RECT rect;
    }

    // marshaling form of CELL_INFO (arrays of it are passed by value)
    [StructLayout(LayoutKind.Sequential)]
    internal struct CELL_INFO_Internal
    {
        public RECT rect;

        public CELL_INFO_Internal(CELL_INFO cell)
        {
            rect = cell.rect;
        }
    }

    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class COMB_CELL_INFO
    {
        public RECT rect;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    public class LETTER
    {
        public int left;
        public int top;
        public int width;
        public int height;
        public int zone;
        public int cellNum;
        public char code;
        public uint makeup;
        public LETTERINFO info;

        public static BAR_TYPE RH_BARTYPE(LETTERINFO info)
        {
            return CAPI.RecAPI.RH_BARTYPE(info);
        }
    }

    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class STATISTIC
    {
        public int iChrNumber;
        public int iWordNumber;
        public int iChrRejected;
        public int iRecognitionTime;
        public int iReadingTime;
        public int iScanTime;
        public int iPreprocTime;
        public int iDecompTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct KRECMODULEINFO
    {
        public int Version;
        public RECERR InitError;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    public class LANGUAGE_INFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string EnglishName;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    public class OUTPUTCONVERTERINFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string extension;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    public class FoundText
    {
        public int page;
        public int position;
        public int foundStart;
        public int foundLen;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CAPI.RecAPIPlus._FT_TEXTLEN)]
        public string text;
    }

    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class RLINE
    {
        public RECT rect;
        public RLTYPES type;
        public RLSTYLE style;
    }

    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class CUT_INFO
    {
        public POINT start;
        public POINT end;
    }

    [StructLayout(LayoutKind.Sequential), SecuritySafeCritical]
    public class CLASSIFY_INFO
    {
        public IntPtr hDCClass;
        public uint confidence;
    }

    // node of the list returned by kRecGetRPPErrorList / RecGetRPPErrorList
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), SecuritySafeCritical]
    internal sealed class _RPPERRORS
    {
        public RECERR rc;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string obj;
        public int page;
        public IntPtr next;
    }

    public struct BAR_INFO
    {
        public uint BarFlags;
        public int BarID;
        public string BarName;
    }

    // marshaling form of BAR_INFO
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi), SecuritySafeCritical]
    internal sealed class _BAR_INFO
    {
        public uint BarFlags;
        public int BarID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string BarName;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct HNR_BOXDATA
    {
        public int width;
        public int height;
        public int depth;

        public HNR_BOXDATA(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }
    }

    public struct SEnumTypeElement
    {
        public string id;
        public int val;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PROGRESSMONITOR
    {
        public PROCESSID ProcessId;
        public int Percent;
    }
}
