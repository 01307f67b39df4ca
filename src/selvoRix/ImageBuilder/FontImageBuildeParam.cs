/*
 * Carries the inputs for FontImageBuilder's two template methods. BuildFontImageForZhuBaJie reads
 * the single FontFileName and draws on a Width x Height canvas, while BuildFontImageForJd reads
 * per-line font files and colors and draws on BackImageFileName. Both save to ImageFileName.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace selvoRix.ImageBuilder
{
    [ComVisible(false)]
    public class FontImageBuildeParam
    {
        public string FontFileName { get; set; }
        public string ImageFileName { get; set; }

        public string BackImageFileName { get; set; }

        public string ProductSetName { get; set; }
        public string PreviewTextCh { get; set; }
        public string PreviewTextEn { get; set; }
        /// <summary>
        /// BuildFontImageForZhuBaJie reads this as pixels and BuildFontImageForJd reads it as
        /// points; EmSizeS is read the same way.
        /// </summary>
        public float EmSizeL { get; set; }

        public string TextL { get; set; }

        public Color ColorL { get; set; }

        public string FontFileNameL { get; set; }

        public float EmSizeM { get; set; }

        public string TextM { get; set; }

        public Color ColorM { get; set; }

        public string FontFileNameM { get; set; }

        public float EmSizeS { get; set; }

        public string TextS { get; set; }

        public Color ColorS { get; set; }

        public string FontFileNameS { get; set; }

        /// <summary>
        /// In BuildFontImageForZhuBaJie this is the bitmap width and also the widest the English
        /// preview line may measure before it is shrunk.
        /// </summary>
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
