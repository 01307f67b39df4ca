/*
 * Carries plain settable values (a font file name, width, radius, text, em size and dpi) with no
 * logic of its own.
 */
namespace selvoRix.ImageBuilder
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FontBubbleBuilderParam
    {
        public string FontFileName { set; get; }

        public int Width { set; get; }

        
        public int Radius { set; get; }

        public string Text { set; get; }

        public float EmSize { set; get; }

        public float Dpi { set; get; }
    }
}
