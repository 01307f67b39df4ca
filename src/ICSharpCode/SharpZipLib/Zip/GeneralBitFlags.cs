/*
 * Bit flags for a 16-bit general-purpose field, one bit per member except Method, which covers
 * bits 1 and 2 together (2 | 4 = 6), so test it with a mask.
 */
using System;

namespace ICSharpCode.SharpZipLib.Zip {
    [Flags]
    public enum GeneralBitFlags {
        Encrypted = 1,
        Method = 1 << 1 | 1 << 2,
        Descriptor = 1 << 3,
        ReservedPKware4 = 1 << 4,
        Patched = 1 << 5,
        StrongEncryption = 1 << 6,
        Unused7 = 1 << 7,
        Unused8 = 1 << 8,
        Unused9 = 1 << 9,
        Unused10 = 1 << 10,
        UnicodeText = 1 << 11,
        EnhancedCompress = 1 << 12,
        HeaderMasked = 1 << 13,
        ReservedPkware14 = 1 << 14,
        ReservedPkware15 = 1 << 15,
    }
}
