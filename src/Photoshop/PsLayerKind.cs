/*
 * Layer kinds read or written through ArtLayer.Kind, with explicit values 1 to 24 that are
 * exchanged as numbers with the COM side, so renumbering changes their meaning. TypeIdentifier
 * with a scope and a name makes this enum equivalent to others with the same identity. No member
 * is 0, so default(PsLayerKind) names no kind.
 */
using System.Runtime.InteropServices;

namespace Photoshop
{
    [ComVisible(false)]
    [TypeIdentifier("e891ee9a-d0ae-4cb4-8871-f92c0109f18e", "Photoshop.PsLayerKind")]
    public enum PsLayerKind
    {
        psNormalLayer = 1,
        psTextLayer = 2,
        psSolidFillLayer = 3,
        psGradientFillLayer = 4,
        psPatternFillLayer = 5,
        psLevelsLayer = 6,
        psCurvesLayer = 7,
        psColorBalanceLayer = 8,
        psBrightnessContrastLayer = 9,
        psHueSaturationLayer = 10,
        psSelectiveColorLayer = 11,
        psChannelMixerLayer = 12,
        psGradientMapLayer = 13,
        psInversionLayer = 14,
        psThresholdLayer = 15,
        psPosterizeLayer = 16,
        psSmartObjectLayer = 17,
        psPhotoFilterLayer = 18,
        psExposureLayer = 19,
        psLayer3D = 20,
        psVideoLayer = 21,
        psBlackAndWhiteLayer = 22,
        psVibrance = 23,
        psColorLookup = 24,
    }
}
