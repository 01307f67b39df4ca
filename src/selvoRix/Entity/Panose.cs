/*
 * Holds a font's PANOSE classification, the ten bytes the OS/2 table carries in its panose field.
 */
using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    /// <summary>
    /// The ten one-byte PANOSE classification digits, in file order.
    /// </summary>
    [ComVisible(false)]
    public class Panose
    {
        /// <summary>
        /// The family type decides how the following nine digits are read, as the PANOSE scheme
        /// defines.
        /// </summary>
        public Byte bFamilyType { get; set; }
        public Byte bSerifStyle { get; set; }
        public Byte bWeight { get; set; }
        public Byte bProportion { get; set; }
        public Byte bContrast { get; set; }
        public Byte bStrokeVariation { get; set; }
        public Byte bArmStyle { get; set; }
        public Byte bLetterform { get; set; }
        public Byte bMidline { get; set; }
        public Byte bXHeight { get; set; }
    }
}
