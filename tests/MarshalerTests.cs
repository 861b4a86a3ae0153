/*
 * Checks that the BSTR, SAFEARRAY and Variant marshalers return the same values after a trip to
 * native memory and back. RoundTrip marshals a value to native, lets a test inspect the native
 * pointer, reads the value back, and frees the native data.
 */
using System;
using System.Runtime.InteropServices;
using Galtarix.OmniPageCSDK.IproPlus.NativeMarshalers;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>Round trips through the marshalers of 009 and the oleaut32 stand-in.</summary>
    public class MarshalerTests
    {
        private static object RoundTrip(ICustomMarshaler marshaler, object value, Action<IntPtr> check = null)
        {
            IntPtr native = marshaler.MarshalManagedToNative(value);
            Assert.NotEqual(IntPtr.Zero, native);
            try
            {
                check?.Invoke(native);
                return marshaler.MarshalNativeToManaged(native);
            }
            finally
            {
                // Cleanup sits in finally so native memory is freed even when a check or the
                // read-back throws.
                marshaler.CleanUpNativeData(native);
            }
        }

        [Fact]
        public void BstrKeepsTextAsUtf32()
        {
            string text = "Grüße, 世界 \U0001F600";
            // The length prefix at offset -4 must equal the UTF-32 byte count: 11 code points, the
            // emoji counting as one, give 44 bytes.
            object back = RoundTrip(NativeBstrMarshaler.GetInstance(null), text,
                p => Assert.Equal(System.Text.Encoding.UTF32.GetByteCount(text), Marshal.ReadInt32(p, -4)));
            Assert.Equal(text, back);
        }

        [Fact]
        public void SafeArrayKeepsShapeAndValues()
        {
            ICustomMarshaler marshaler = NativeSafeArrayMarshaler.GetInstance(null);
            int[,] grid = { { 1, 2, 3 }, { 4, 5, 6 } };
            // A 2x3 int grid should report 2 dimensions, 6 elements and 4-byte elements.
            Assert.Equal(grid, RoundTrip(marshaler, grid, p =>
            {
                Assert.Equal(2u, NativeSafeArrayMarshaler.SafeArrayGetDim(p));
                Assert.Equal(6, NativeSafeArrayMarshaler.SafeArrayGetElemcount(p));
                Assert.Equal(4, NativeSafeArrayMarshaler.SafeArrayGetElemsize(p));
            }));
            // The empty string checks that an empty element survives.
            string[] names = { "first", "zweite", "" };
            Assert.Equal(names, RoundTrip(marshaler, names));
            // unsigned elements travel as their signed native form and back
            uint[] counts = { 0, 7, uint.MaxValue };
            Assert.Equal(counts, RoundTrip(marshaler, counts));
            // MaxValue has the signed bit pattern -1, so it must come back unchanged.
            ulong[] sizes = { 0, ulong.MaxValue };
            Assert.Equal(sizes, RoundTrip(marshaler, sizes));
        }

        [Fact]
        public void VariantKeepsTheTypeOfADecimal()
        {
            // The result must still be a decimal: a boxed double 1.25 would not be equal to it.
            Assert.Equal(1.25m, Variant.ToVariant(1.25m).ToObject());
        }
    }
}
