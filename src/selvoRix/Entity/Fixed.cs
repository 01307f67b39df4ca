/*
 * Holds a value split into two signed 16-bit parts, high and low.
 */
using System;
using System.Runtime.InteropServices;

namespace selvoRix.Entity
{
    [ComVisible(false)]
    public class Fixed
    {
        public Int16 high { get; set; }
        public Int16 low { get; set; }
    }
}
