/*
 * Compatibility levels numbered 4 to 8 to match their names; default(AiPDFCompatibility) is 0,
 * which no member carries.
 */
namespace Illustrator
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [TypeIdentifier("3271c7d8-d207-4c7c-b2b4-7f3da9d1a8f9", "Illustrator.AiPDFCompatibility")]
    [ComVisible(false)]
    public enum AiPDFCompatibility
    {
        aiAcrobat4 = 4,
        aiAcrobat5 = 5,
        aiAcrobat6 = 6,
        aiAcrobat7 = 7,
        aiAcrobat8 = 8
    }
}
