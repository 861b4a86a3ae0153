/*
 * Declares, inside the partial Document class, the delegate signatures used to call native setter
 * entries through an interface pointer, plus the public callback signatures for document change
 * notifications. Each setter delegate takes the native interface pointer first and returns the
 * native call's int result, with string arguments converted by NativeBstrMarshaler.
 * SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on each call, and
 * EditorBrowsable hides these internals from IntelliSense.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;

#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS1572

namespace Galtarix.OmniPageCSDK.IproPlus
{
    public partial class Document : CoClass
    {
        /// <summary>
        /// The first argument is the native interface pointer the call acts on, and the int return
        /// is the native result, which callers must check themselves.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetTitleDelegate(IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string value
        );

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetTradeOffDelegate(IntPtr pInterface, 
            [In] RMTRADEOFF value
        );

        /// <summary>
        /// Embedded is a 16-bit short rather than bool, so callers pass the numeric value the
        /// native side expects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetTrainingDataDelegate(IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Name,
            [In] short Embedded
        );

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetUILangDelegate(IntPtr pInterface,
            [In] LANGUAGES value
        );

        /// <summary>
        /// SectionName travels as a Variant instead of a string, so it bypasses the BSTR marshaler
        /// and keeps whatever type the caller stores in it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetUserDictionaryDelegate(IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Name,
            [In] short Embedded,
            [In] Variant SectionName
        );

        /// <summary>
        /// The window handle is passed as a raw pointer-sized value with no ownership transfer
        /// implied.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetWindowHandleDelegate(IntPtr pInterface,
            [In] IntPtr value
        );

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetZoneTemplateDelegate(IntPtr pInterface,
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(NativeBstrMarshaler))] string Name,
            [In] short Embedded
        );

        /// <summary>
        /// The flags are a plain int, so several bit values can be combined before the call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressUnmanagedCodeSecurity]
        internal delegate int SetZoningFlagsDelegate(IntPtr pInterface,
            [In] int value
        );

        /// <summary>
        /// Notification handlers receive the raising Document and its UniqueID, letting one handler
        /// serve several documents.
        /// </summary>
        public delegate void StatisticsChangedHandler(
                        Document Document,
                        int UniqueID
                    );

        /// <summary>
        /// BackColor is unsigned, so a colour value with its top bit set stays positive.
        /// </summary>
        public delegate void ThumbnailsChangedHandler(
                        Document Document,
                        int UniqueID,
                        int Width,
                        int Height,
                        UInt32 BackColor
                    );

        public delegate void TitleChangedHandler(
                        Document Document,
                        int UniqueID,
                        string Title
                    );
        public delegate void ZoningSettingsChangedHandler(
                        Document Document,
                        int UniqueID
                    );
    }
}
