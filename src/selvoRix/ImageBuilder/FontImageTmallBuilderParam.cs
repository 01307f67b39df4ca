using System.Drawing;
using System.Runtime.InteropServices;

namespace selvoRix.ImageBuilder
{
    /// <summary>
    /// Input for the three-template builder. All three fonts come from FontFileName, and every size
    /// is in pixels. Each output is written as a JPEG whatever extension its name carries. An
    /// output name must differ from its template name, because the template stays open while the
    /// output is saved.
    /// </summary>
    [ComVisible(false)]
    public class FontImageTmallBuilderParam
    {
        /// <summary>
        /// 字体文件名，下同
        /// </summary>
        public string FontFileName { get; set; }
        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color TextColor { get; set; }
        /// <summary>
        /// 中间大图图片模板
        /// </summary>
        public string BackImage1FileName { get; set; }
        /// <summary>
        /// 生成图片名字
        /// </summary>
        public string Image1FileName { get; set; }
        /// <summary>
        /// 生成图片上的横文字
        /// </summary>
        public string Text1L { get; set; }
        /// <summary>
        /// 生成图片上的竖文字
        /// </summary>
        public string Text1S { get; set; }
        /// <summary>
        /// 横的字体大小，使用Pixel
        /// </summary>
        public float EmSize1L { get; set; }
        /// <summary>
        /// 竖的字体大小，使用Pixel
        /// </summary>
        public float EmSize1S { get; set; }
        /// <summary>
        /// 包含中英数的小图模板
        /// </summary>
        public string BackImage2FileName { get; set; }
        /// <summary>
        /// 生成的图片名字
        /// </summary>
        public string Image2FileName { get; set; }
        /// <summary>
        /// 显示的文字
        /// </summary>
        public string Text2 { get; set; }
        /// <summary>
        /// 字体大小
        /// </summary>
        public float EmSize2 { get; set; }
        /// <summary>
        /// 只包含数字的小图模版
        /// </summary>
        public string BackImage3FileName { get; set; }
        /// <summary>
        /// 生成图片的名字
        /// </summary>
        public string Image3FileName { get; set; }
        /// <summary>
        /// 显示的文字
        /// </summary>
        public string Text3 { get; set; }
        /// <summary>
        /// 字体大小
        /// </summary>
        public float EmSize3 { get; set; }
    }
}
