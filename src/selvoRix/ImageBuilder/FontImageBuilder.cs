/*
 * Renders preview images of a font file with System.Drawing, loading the font through
 * FontLoader.GetFontByFile and placing text from MeasureString results. Two overloads return a
 * Bitmap the caller must dispose: one is sized to the text and one to a given canvas. Other
 * overloads save a PNG beside the font or at a given path, or return a base64 string. When the
 * font cannot be loaded or drawn, the Bitmap overloads and the fixed-size saving overload draw a
 * fixed message in 宋体 instead. BuildFontImage with previewText returns an empty string on success,
 * and both it and BuildFontImageBase64String return text starting with "fail:" on failure. Two
 * template methods take a FontImageBuildeParam and draw fixed layouts onto a new canvas or a
 * background image.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

namespace selvoRix.ImageBuilder
{
    [ComVisible(false)]
    public class FontImageBuilder
    {
        /// <summary>
        /// Returns a new Bitmap, owned by the caller, just large enough for drawLines stacked top
        /// to bottom in black at x 0, on a transparent background that is never filled. A blank
        /// fontFileName or null or empty drawLines throws ArgumentNullException, and a missing file
        /// throws Exception. Any failure after these checks yields a bitmap showing the fixed 宋体
        /// message instead.
        /// </summary>
        public Bitmap BuildFontImage(string fontFileName, string[] drawLines, float emSize = 22)
        {
            if (string.IsNullOrWhiteSpace(fontFileName))
                throw new ArgumentNullException("fontFileName");

            if (drawLines == null || drawLines.Length  == 0)
                throw new ArgumentNullException("drawLines");

            if (!File.Exists(fontFileName))
                throw new Exception(string.Format("file does not exist: {0}", fontFileName));

            // Sizes of zero or less become 22 points. This also keeps the 宋体 fallback below valid,
            // because a Font with a non-positive size throws.
            if (emSize <= 0)
                emSize = 22;
            
            // This 10x10 bitmap only supplies a Graphics for measuring. The text is drawn on a bitmap
            // of the measured size.
            Bitmap bitmap = null;
            using (Bitmap measuringBitmap = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(measuringBitmap))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                try
                {
                    // Measuring on a separate bitmap works because both bitmaps are created the
                    // same way, so point sizes convert to the same pixel sizes on each.
                    var font = FontLoader.GetFontByFile(fontFileName, emSize, GraphicsUnit.Point);
                    SizeF[] sizeF = new SizeF[drawLines.Length];
                    float[] yOffsets = new float[drawLines.Length];
                    for (int i = 0; i < drawLines.Length; i++)
                    {
                        sizeF[i] = graphics.MeasureString(drawLines[i], font);
                    }
                    // yOffsets holds each line's y offset, which is the sum of the heights of all
                    // earlier lines. For example, measured heights 30, 28 and 28 give offsets 0,
                    // 30 and 58, and a total height of 86.
                    yOffsets[0] = 0;
                    float w = sizeF[0].Width;
                    float h = sizeF[0].Height;
                    for (int i = 1; i < sizeF.Length; i++)
                    {
                        yOffsets[i] = h;
                        w = Math.Max(w, sizeF[i].Width);
                        h += sizeF[i].Height;
                    }
                    // Ceiling rounds up so no partial pixel of the widest line or of the total
                    // height is cut off: 120.3 x 85.6 becomes 121 x 86.
                    bitmap = new Bitmap((int)Math.Ceiling(w), (int)Math.Ceiling(h));
                    using (Graphics bitmapGraphics = Graphics.FromImage(bitmap))
                    {
                        bitmapGraphics.SmoothingMode = SmoothingMode.HighQuality;
                        bitmapGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        bitmapGraphics.CompositingQuality = CompositingQuality.HighQuality;
                        bitmapGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        for (int i = 0; i < drawLines.Length; i++)
                        {
                            bitmapGraphics.DrawString(drawLines[i], font, Brushes.Black, 0, yOffsets[i]);
                        }
                    }
                }
                catch (Exception exp)
                {
                    // The bitmap is still null if the failure came before it was created. If the
                    // failure came later, the partly drawn bitmap is released before it is
                    // replaced.
                    bitmap?.Dispose();
                    using (var font = new Font("宋体", emSize))
                    {
                        SizeF sizeF = graphics.MeasureString("暂不支持该字库预览", font);
                        // The casts truncate, so a 150.7 x 24.9 measurement gives a 150 x 24
                        // bitmap.
                        bitmap = new Bitmap((int)sizeF.Width, (int)sizeF.Height);
                        using (Graphics bitmapGraphics = Graphics.FromImage(bitmap))
                        {
                            bitmapGraphics.SmoothingMode = SmoothingMode.HighQuality;
                            bitmapGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            bitmapGraphics.CompositingQuality = CompositingQuality.HighQuality;
                            bitmapGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                            bitmapGraphics.DrawString("暂不支持该字库预览", font, Brushes.Black, 0, 0);
                        }
                    }
                }
            }
            // Returns either the text bitmap or the fallback. Exceptions thrown inside the
            // fallback itself reach the caller.
            return bitmap;
        }

        /// <summary>
        /// Draws drawLines onto a new Bitmap of exactly imageSize and returns it for the caller to
        /// own. Each line is centered horizontally and the block is centered vertically. Unlike the
        /// overload above, emSize is used as given, with no default for non-positive values.
        /// </summary>
        public Bitmap BuildFontImage(string fontFileName, string[] drawLines, float emSize, Size imageSize)
        {
            if (string.IsNullOrWhiteSpace(fontFileName))
                throw new ArgumentNullException("fontFileName");

            if (drawLines == null || drawLines.Length == 0)
                throw new ArgumentNullException("drawLines");

            if (!File.Exists(fontFileName))
                throw new Exception(string.Format("file does not exist: {0}", fontFileName));

            // This Bitmap is created before the try, so a zero or negative imageSize throws to the
            // caller instead of drawing the fallback message.
            Bitmap bitmap = new Bitmap(imageSize.Width, imageSize.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                try
                {
                    var font = FontLoader.GetFontByFile(fontFileName, emSize, GraphicsUnit.Point);
                    SizeF[] sizeF = new SizeF[drawLines.Length];
                    float[] xOffsets = new float[drawLines.Length];
                    float[] yOffsets = new float[drawLines.Length];
                    for (int i = 0; i < drawLines.Length; i++)
                    {
                        sizeF[i] = graphics.MeasureString(drawLines[i], font);
                    }
                    // h is the whole block's height. When it exceeds the canvas, the first offset
                    // is negative and the top and bottom lines are cut: 260 of text on a 200 high
                    // canvas starts at y -30.
                    float h = sizeF.Sum(size => size.Height);
                    // xOffsets holds each line's x offset and yOffsets its y offset. For example,
                    // on a 400x200 canvas, lines measuring 300x40 and 200x40 get x 50 and 100,
                    // and y 60 and 100.
                    xOffsets[0] = (bitmap.Width - sizeF[0].Width) / 2;
                    yOffsets[0] = (bitmap.Height - h) / 2;
                    for (int i = 1; i < sizeF.Length; i++)
                    {
                        xOffsets[i] = (bitmap.Width - sizeF[i].Width) / 2;
                        yOffsets[i] = yOffsets[i - 1] + sizeF[i - 1].Height;
                    }
                    for (int i = 0; i < drawLines.Length; i++)
                    {
                        graphics.DrawString(drawLines[i], font, Brushes.Black, xOffsets[i], yOffsets[i]);
                    }
                }
                catch (Exception exp)
                {
                    // The fallback draws on the same canvas, so any lines drawn before the failure
                    // stay, with the message centered over them.
                    var font = new Font("宋体", emSize);
                    SizeF sizeF = graphics.MeasureString("暂不支持该字库预览", font);
                    float w = (bitmap.Width - sizeF.Width) / 2;
                    float h = (bitmap.Height - sizeF.Height) / 2;
                    graphics.DrawString("暂不支持该字库预览", font, Brushes.Black, w, h);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Passing an empty imageFileName makes the overload below save the PNG beside the font
        /// file.
        /// </summary>
        public void BuildFontImage(string fontFileName, int width, int height , Color backColor, Color foreColor, float dpi)
        {
            BuildFontImage(fontFileName, string.Empty, width, height, backColor, foreColor, dpi);
        }

        /// <summary>
        /// Draws two fixed sample lines in foreColor, centered as a pair, on a transparent canvas
        /// scaled from width x height by dpi, then saves it as PNG. The canvas is never filled with
        /// backColor; MakeTransparent clears only pixels drawn in exactly that color. Errors while
        /// loading the font or drawing draw the 宋体 message instead, but errors from the file checks
        /// and from saving reach the caller.
        /// </summary>
        public void BuildFontImage(string fontFileName, string imageFileName, int width, int height, Color backColor, Color foreColor, float dpi)
        {
            if (string.IsNullOrWhiteSpace(fontFileName))
                throw new ArgumentNullException("fontFileName");

            if (!File.Exists(fontFileName))
                throw new Exception(string.Format("file does not exist: {0}", fontFileName));

            // screenDpi is the DPI of the screen device context. For example, a width of 400 at
            // dpi 300 on a 96 DPI screen gives a bitmap 1250 pixels wide.
            float screenDpi;
            using (var screen = Graphics.FromHwnd(IntPtr.Zero))
            {
                screenDpi = screen.DpiX;
            }
            // The casts truncate: width 401 at dpi 120 on a 96 DPI screen gives 501.25, so the
            // bitmap is 501 pixels wide.
            using (Bitmap bitmap = new Bitmap((int)(width * dpi / screenDpi), (int)(height * dpi / screenDpi)))
            {
                // Recording dpi in the image keeps its physical size equal to width at screen DPI:
                // 1250 pixels at 300 DPI and 400 pixels at 96 DPI are both about 4.17 inches. A
                // Graphics made from this bitmap takes its DPI, so the 22 point text grows in
                // pixels along with the canvas.
                bitmap.SetResolution(dpi, dpi);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (SolidBrush foreBrush = new SolidBrush(foreColor))
                {
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    try
                    {
                        // This overload takes no size, so the sample lines are always drawn at 22
                        // points.
                        var font = FontLoader.GetFontByFile(fontFileName, 22, GraphicsUnit.Point);
                        SizeF firstText = graphics.MeasureString("欣赏 从字体开始", font);
                        SizeF secondText = graphics.MeasureString("Zalvera Cloud.", font);
                        float firstX = ((bitmap.Width - firstText.Width) / 2);
                        // firstY centers both lines as one block: on a 400 high canvas with line
                        // heights of 90 and 90, the first line starts at 110 and the second at
                        // 200.
                        float firstY = ((bitmap.Height - firstText.Height - secondText.Height) / 2);
                        float secondX = ((bitmap.Width - secondText.Width) / 2);
                        float secondY = firstY + firstText.Height;
                        graphics.DrawString("欣赏 从字体开始", font, foreBrush, firstX, firstY);
                        graphics.DrawString("Zalvera Cloud.", font, foreBrush, secondX, secondY);
                    }
                    catch (Exception exp)
                    {
                        using (var font = new Font("宋体", 22))
                        {
                            SizeF sizeF = graphics.MeasureString("暂不支持该字库预览", font);
                            float firstX = ((bitmap.Width - sizeF.Width) / 2);
                            float firstY = ((bitmap.Height - sizeF.Height) / 2);
                            graphics.DrawString("暂不支持该字库预览", font, foreBrush, firstX, firstY);
                        }
                    }
                    graphics.Save();
                }
                // This runs after the Graphics is disposed, so all drawing is done before pixels
                // of backColor are made transparent.
                bitmap.MakeTransparent(backColor);
                if (string.IsNullOrWhiteSpace(imageFileName))
                    imageFileName = Path.GetDirectoryName(fontFileName) + "\\" + Path.GetFileNameWithoutExtension(fontFileName) + ".png";
                bitmap.Save(imageFileName, ImageFormat.Png);
            }
        }

        /// <summary>
        /// Loads the font in pixels, so emSize is a pixel size, and draws previewText through the
        /// private overload; a blank previewText is replaced by the font's name. A blank
        /// imageFileName defaults to a PNG beside the font, as above. Returns an empty string on
        /// success, and a message starting with "fail:" when the file is missing, the loader
        /// returns null or anything throws.
        /// </summary>
        public string BuildFontImage(string fontFileName, string imageFileName, string previewText, Color backColor, Color foreColor, bool backgroudTransparent, float emSize, float dpi)
        {
            if (string.IsNullOrWhiteSpace(fontFileName) || !File.Exists(fontFileName))
                return "fail: file " + fontFileName + " does not exist.";

            if (string.IsNullOrWhiteSpace(imageFileName))
                imageFileName = Path.GetDirectoryName(fontFileName) + "\\" + Path.GetFileNameWithoutExtension(fontFileName) + ".png";

            try
            {
                var font = FontLoader.GetFontByFile(fontFileName, emSize, GraphicsUnit.Pixel);
                if (font == null)
                    return "fail: file " + fontFileName + " can not load.";

                if (string.IsNullOrWhiteSpace(previewText))
                    previewText = font.Name;
                this.BuildFontImage(font, imageFileName, previewText, backColor, foreColor, backgroudTransparent, dpi);
            }
            catch (Exception ex)
            {
                return "fail: file " + fontFileName + " can not build image, " + ex.Message + ".";
            }
            return string.Empty;
        }

        /// <summary>
        /// Works like the overload above but returns the PNG from the private helper as a base64
        /// string. Failures come back as text starting with "fail:", including those the helper
        /// reports itself.
        /// </summary>
        public string BuildFontImageBase64String(string fontFileName, string previewText, Color backColor, Color foreColor, bool backgroudTransparent, float emSize, float dpi)
        {
            if (string.IsNullOrWhiteSpace(fontFileName) || !File.Exists(fontFileName))
                return "fail: file " + fontFileName + " does not exist.";

            try
            {
                var font = FontLoader.GetFontByFile(fontFileName, emSize, GraphicsUnit.Pixel);
                if (font == null)
                    return "fail: file " + fontFileName + " can not load.";

                if (string.IsNullOrWhiteSpace(previewText))
                    previewText = font.Name;
                return this.BuildFontImageBase64String(font, previewText, backColor, foreColor, backgroudTransparent, dpi);
            }
            catch (Exception ex)
            {
                return "fail: file " + fontFileName + " can not build image, " + ex.Message + ".";
            }
        }

        /// <summary>
        /// Sizes the canvas from DrawHelper.GetTextSize scaled by dpi / screenDpi and fills it with
        /// backColor unless backgroudTransparent is set. It then draws previewText at the origin
        /// and saves a PNG. With backgroudTransparent the canvas starts transparent, and
        /// MakeTransparent also clears any drawn pixel of exactly backColor.
        /// </summary>
        private void BuildFontImage(Font font, string imageFileName, string previewText, Color backColor, Color foreColor, bool backgroudTransparent, float dpi)
        {
            try
            {
                float screenDpi;
                using (var screen = Graphics.FromHwnd(IntPtr.Zero))
                {
                    screenDpi = screen.DpiX;
                }
                var textSize = syneTia.DrawHelper.GetTextSize(previewText, font);
                // A 200 x 50 text size at dpi 192 on a 96 DPI screen gives a 400 x 100 bitmap.
                using (Bitmap bitmap = new Bitmap((int)(textSize.Width * dpi / screenDpi), (int)(textSize.Height * dpi / screenDpi)))
                {
                    bitmap.SetResolution(dpi, dpi);
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        if (!backgroudTransparent)
                            graphics.Clear(backColor);

                        using (SolidBrush solidBrush = new SolidBrush(foreColor))
                        {
                            graphics.DrawString(previewText, font, solidBrush, 0, 0);
                        }
                        graphics.Save();
                    }
                    if (backgroudTransparent)
                        bitmap.MakeTransparent(backColor);
                    bitmap.Save(imageFileName, ImageFormat.Png);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The public overload reports it as a "fail:" string.
                throw;
            }
        }

        /// <summary>
        /// Draws the same image as the private BuildFontImage, but returns the PNG as a string from
        /// DataTypeConverter.Image2Base64String. Exceptions become "fail: " plus the message
        /// instead of being rethrown.
        /// </summary>
        private string BuildFontImageBase64String(Font font, string previewText, Color backColor, Color foreColor, bool backgroudTransparent, float dpi)
        {
            try
            {
                float screenDpi;
                using (var screen = Graphics.FromHwnd(IntPtr.Zero))
                {
                    screenDpi = screen.DpiX;
                }
                var textSize = syneTia.DrawHelper.GetTextSize(previewText, font);
                using (Bitmap bitmap = new Bitmap((int)(textSize.Width * dpi / screenDpi), (int)(textSize.Height * dpi / screenDpi)))
                {
                    bitmap.SetResolution(dpi, dpi);
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        if (!backgroudTransparent)
                            graphics.Clear(backColor);

                        using (SolidBrush solidBrush = new SolidBrush(foreColor))
                        {
                            graphics.DrawString(previewText, font, solidBrush, 0, 0);
                        }
                        graphics.Save();
                    }
                    if (backgroudTransparent)
                        bitmap.MakeTransparent(backColor);
                    // The conversion runs inside the using block, before the bitmap is disposed.
                    return syneTia.DataTypeConverter.Image2Base64String(bitmap, ImageFormat.Png);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "fail: " + ex.Message;
            }
        }

        /// <summary>
        /// Returns the font's size, in the font's own unit, scaled by the smaller of the width and
        /// height ratios, so text measured at that size would fit imageSize if the measurement
        /// grows in proportion. Size 20 with text measuring 400 x 50 in a 300 x 100 image gives
        /// ratios 0.75 and 2, so the result is 15. The font itself is not changed.
        /// </summary>
        public float GetOptimalEmSize(string text, Font font, Size imageSize)
        {
            float emSize = font.Size;
            // The bitmap only supplies a Graphics; a zero or negative imageSize makes its
            // constructor throw.
            using (Bitmap measuringBitmap = new Bitmap(imageSize.Width, imageSize.Height))
            {
                using (Graphics graphics = Graphics.FromImage(measuringBitmap))
                {
                    SizeF size = graphics.MeasureString(text, font);
                    float xRate = imageSize.Width / size.Width;
                    float yRate = imageSize.Height / size.Height;
                    emSize *= Math.Min(xRate, yRate);
                }
            }
            return emSize;
        }

        /// <summary>
        /// Draws a fixed layout on a new, unfilled Width x Height canvas and saves it as PNG. The
        /// layout is the ProductSetName title inside a light gray frame, with PreviewTextCh and
        /// PreviewTextEn below it, each centered horizontally. All three fonts come from
        /// FontFileName in pixels, and each falls back to 宋体 at the same size if loading throws or
        /// returns null.
        /// </summary>
        public void BuildFontImageForZhuBaJie(FontImageBuildeParam param)
        {
            Font fontL = null;
            try
            {
                fontL = FontLoader.GetFontByFile(param.FontFileName, param.EmSizeL, GraphicsUnit.Pixel) ?? new Font("宋体", param.EmSizeL, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                fontL = new Font("宋体", param.EmSizeL, GraphicsUnit.Pixel);
            }
            Font fontM = null;
            try
            {
                fontM = FontLoader.GetFontByFile(param.FontFileName, param.EmSizeM, GraphicsUnit.Pixel) ?? new Font("宋体", param.EmSizeM, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                fontM = new Font("宋体", param.EmSizeM, GraphicsUnit.Pixel);
            }
            Font fontS = null;
            try
            {
                fontS = FontLoader.GetFontByFile(param.FontFileName, param.EmSizeS, GraphicsUnit.Pixel) ?? new Font("宋体", param.EmSizeS, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                fontS = new Font("宋体", param.EmSizeS, GraphicsUnit.Pixel);
            }

            try
            {
                using (Bitmap bitmap = new Bitmap(param.Width, param.Height))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    using (Pen framePen = new Pen(Color.FromArgb(240, 240, 240), 4))
                    using (SolidBrush titleBrush = new SolidBrush(Color.FromArgb(39, 46, 76)))
                    using (SolidBrush chineseBrush = new SolidBrush(Color.FromArgb(132, 132, 132)))
                    using (SolidBrush englishBrush = new SolidBrush(Color.FromArgb(175, 175, 175)))
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        // The frame is always 470 x 145 whatever Width and Height are. The title
                        // is centered within the frame, while the two lower lines are centered on
                        // the whole bitmap width.
                        Rectangle backRectangle = new Rectangle(0, 0, 470, 145);
                        // The 4 pixel pen straddles the path, so insetting by 2 keeps the stroke
                        // inside the frame: the edges at x 2 and x 468 cover pixels 0 to 4 and 466
                        // to 470.
                        graphics.DrawRectangle(framePen, backRectangle.Left + 2, backRectangle.Top + 2, backRectangle.Width - 4, backRectangle.Height - 4);
                        SizeF firstText = graphics.MeasureString(param.ProductSetName, fontL);
                        // The title sits 10 pixels below the frame's center, so a 40 pixel high
                        // title gets y 62.5.
                        graphics.DrawString(param.ProductSetName, fontL, titleBrush, (backRectangle.Width - firstText.Width) / 2, (backRectangle.Height - firstText.Height) / 2 + 10);
                        SizeF secondText = graphics.MeasureString(param.PreviewTextCh, fontM);
                        // The Chinese line starts 15 pixels under the frame, at y 160.
                        graphics.DrawString(param.PreviewTextCh, fontM, chineseBrush, (bitmap.Width - secondText.Width) / 2, backRectangle.Bottom + 15);
                        SizeF thirdText = graphics.MeasureString(param.PreviewTextEn, fontS);
                        // Shrinks the English line one pixel at a time until it fits within
                        // param.Width. If the size reaches zero or below, the Font constructor
                        // throws, and that exception is rethrown below. The loaded font is kept
                        // until the line is drawn, as the smaller fonts use its family; each
                        // smaller font is disposed when the next one replaces it.
                        var loadedFontS = fontS;
                        while (thirdText.Width > param.Width)
                        {
                            float size = fontS.Size;
                            size--;
                            var previousFontS = fontS;
                            fontS = new Font(loadedFontS.FontFamily, size, GraphicsUnit.Pixel);
                            if (previousFontS != loadedFontS)
                                previousFontS.Dispose();
                            thirdText = graphics.MeasureString(param.PreviewTextEn, fontS);
                        }
                        // The English line's y position is the frame bottom plus 34 plus the Chinese
                        // line's height. This places it below the Chinese line, which starts at the
                        // frame bottom plus 15.
                        graphics.DrawString(param.PreviewTextEn, fontS, englishBrush, (bitmap.Width - thirdText.Width) / 2, backRectangle.Bottom + 20 + secondText.Height + 14);
                        GC.KeepAlive(loadedFontS);
                        graphics.Save();
                    }
                    bitmap.Save(param.ImageFileName, ImageFormat.Png);
                }
            }
            catch (Exception exp)
            {
                // Rethrows as a plain Exception carrying only the original message, so callers see
                // neither the original type nor its stack trace.
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// Draws TextL at y 70 in ColorL and TextS at y 300 in ColorS onto the BackImageFileName
        /// image, each centered horizontally, and saves the result as PNG to ImageFileName. Each
        /// line uses its own font file in points, and falls back to 宋体 at the same size if loading
        /// throws or returns null.
        /// </summary>
        public void BuildFontImageForJd(FontImageBuildeParam param)
        {
            Font fontL = null;
            try
            {
                fontL = FontLoader.GetFontByFile(param.FontFileNameL, param.EmSizeL, GraphicsUnit.Point) ?? new Font("宋体", param.EmSizeL, GraphicsUnit.Point);
            }
            catch (Exception ex)
            {
                fontL = new Font("宋体", param.EmSizeL, GraphicsUnit.Point);
            }

            Font fontS = null;
            try
            {
                fontS = FontLoader.GetFontByFile(param.FontFileNameS, param.EmSizeS, GraphicsUnit.Point) ?? new Font("宋体", param.EmSizeS, GraphicsUnit.Point);
            }
            catch (Exception ex)
            {
                fontS = new Font("宋体", param.EmSizeS, GraphicsUnit.Point);
            }

            try
            {
                // The background file stays open while this image is in use, and GDI+ cannot save
                // over the file an image was loaded from, so ImageFileName must differ from
                // BackImageFileName. Graphics.FromImage also throws for images with an indexed
                // pixel format.
                using (Image image = Image.FromFile(param.BackImageFileName))
                {
                    using (Graphics graphics = Graphics.FromImage(image))
                    using (SolidBrush brushL = new SolidBrush(param.ColorL))
                    using (SolidBrush brushS = new SolidBrush(param.ColorS))
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                        var sf = new StringFormat
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        };

                        SizeF firstText = graphics.MeasureString(param.TextL, fontL);
                        // The box has exactly the measured size and starts at (image width - text
                        // width) / 2, so 300 wide text on an 800 wide image starts at 250. The
                        // centered StringFormat keeps the text in the middle of that box.
                        graphics.DrawString(param.TextL, fontL, brushL, new RectangleF((image.Width - firstText.Width) / 2, 70, firstText.Width, firstText.Height), sf);

                        SizeF secondText = graphics.MeasureString(param.TextS, fontS);
                        graphics.DrawString(param.TextS, fontS, brushS, new RectangleF((image.Width - secondText.Width) / 2, 300, secondText.Width, secondText.Height), sf);
                        sf.Dispose();

                        graphics.Save();
                    }
                    image.Save(param.ImageFileName, ImageFormat.Png);
                }
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }
    }

}
