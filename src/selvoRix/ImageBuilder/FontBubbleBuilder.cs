/*
 * Renders sample text in a given font as a raster image: a filled speech bubble with a pointed
 * tail on a light grey background, the text wrapped inside it, and the font family name stamped in
 * red at the bottom-right. BuildFontBubble loads the font from the file, scales all layout sizes
 * from screen DPI to the requested DPI, sizes the bitmap to the wrapped text, then draws the
 * outline from CreateBubblePath before the text and label. The returned bitmap belongs to the
 * caller to dispose.
 */
using syneTia;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;

namespace selvoRix.ImageBuilder
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FontBubbleBuilder
    {


        public Image BuildFontBubble(FontBubbleBuilderParam param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("param");
            }

            if (string.IsNullOrWhiteSpace(param.FontFileName) || !File.Exists(param.FontFileName))
            {
                throw new Exception("字体文件名无效或字体文件不存在...");
            }


            Font textFont = null;
            try
            {
                // A null result from FontLoader or any exception while loading falls back to a
                // fixed font of the same size, so an image is still produced; the red label then
                // shows the fallback's family name.
                textFont = FontLoader.GetFontByFile(param.FontFileName, param.EmSize, GraphicsUnit.Point) ?? new Font("宋体", param.EmSize);
            }
            catch (Exception)
            {
                textFont = new Font("宋体", param.EmSize);
            }
            

            float screenDpi;
            using (var screen = Graphics.FromHwnd(IntPtr.Zero))
            {
                screenDpi = screen.DpiX;
            }
            // Layout values in param are in screen units and scale converts them to pixels at
            // param.Dpi: with Dpi 288 on a 96 DPI screen scale is 3, so Width 400 and Radius 10
            // give a 1200-pixel-wide bitmap and a wrap width of (400 - 40) * 3 = 1080.
            var scale = param.Dpi / screenDpi;

            var sizef = DrawHelper.GetTextSize(param.Text, textFont, param.Dpi, (int)((param.Width - 4 * param.Radius) * scale));

            // Height is the measured text height plus four radii of padding, two above and two
            // below; in the example that is text height + 120, rounded up.
            var imageResult = new Bitmap(
                (int)(param.Width * scale),
                (int)Math.Ceiling(sizef.Height + 4 * param.Radius * scale));


            imageResult.SetResolution(param.Dpi, param.Dpi);

            using (var imageResultGrahic = Graphics.FromImage(imageResult))
            {
                imageResultGrahic.SmoothingMode = SmoothingMode.HighQuality;

                imageResultGrahic.SmoothingMode = SmoothingMode.AntiAlias;
                imageResultGrahic.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                //Clear the image
                imageResultGrahic.Clear(Color.FromArgb(248, 248, 248));


                // The bubble rectangle is inset one radius on each side (30 px in the example), so
                // the tail tip that CreateBubblePath places at (X - r, Y - r) lands exactly on the
                // bitmap's top-left corner.
                using (var bubblePath = CreateBubblePath(new Rectangle((int)(param.Radius * scale), (int)(param.Radius * scale), (int)(imageResult.Width - 2 * param.Radius * scale), (int)(imageResult.Height - 2 * param.Radius * scale)), (int)(param.Radius * scale)))
                using (var bubbleBrush = new SolidBrush(Color.FromArgb(161, 228, 87)))
                using (var bubblePen = new Pen(Color.FromArgb(138, 174, 102), 5.0f))
                {
                    imageResultGrahic.FillPath(bubbleBrush, bubblePath);
                    imageResultGrahic.DrawPath(bubblePen, bubblePath);
                }

                // The text box is inset two radii on each side, matching the width passed to
                // GetTextSize so the wrapping drawn here matches the height measured earlier.
                imageResultGrahic.DrawString(param.Text, textFont, Brushes.Black, new RectangleF(2 * param.Radius * scale, 2 * param.Radius * scale, imageResult.Width - 4 * param.Radius * scale, imageResult.Height - 4 * param.Radius * scale));


                using (var fontMark = new Font("微软雅黑", 15f))
                {
                    // Measuring the label first lets it sit flush against the bottom-right edge of
                    // the bitmap.
                    sizef = imageResultGrahic.MeasureString(textFont.FontFamily.Name, fontMark);
                    imageResultGrahic.DrawString(textFont.FontFamily.Name, fontMark, Brushes.Red,
                        imageResult.Width - sizef.Width,
                        imageResult.Height - sizef.Height);
                }


                imageResultGrahic.Save();
            }
            // Disposed only after drawing, since DrawString and FontFamily.Name above still use
            // it.
            textFont.Dispose();

            return imageResult;
        }

        /// <summary>
        /// Traces the outline clockwise from the tail tip: top edge, rounded top-right, right edge,
        /// rounded bottom-right, bottom edge, rounded bottom-left, left edge, then back to the tip;
        /// the top-left corner has no arc because the first and last lines form the tail. Arcs have
        /// diameter 2 * cornerRadius and angles run clockwise from the positive x axis.
        /// </summary>
        private GraphicsPath CreateBubblePath(Rectangle rect, int cornerRadius)
        {
            var gp = new GraphicsPath();
            gp.AddLine(rect.X - cornerRadius, rect.Y - cornerRadius, rect.X + cornerRadius, rect.Y);
            gp.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            gp.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            gp.AddLine(rect.Right, rect.Y + (cornerRadius) * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            gp.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            gp.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            gp.AddArc(rect.X, rect.Bottom - (cornerRadius) * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            gp.AddLine(rect.X, rect.Bottom - (cornerRadius) * 2, rect.X, rect.Y + (cornerRadius) * 2);
            // The left edge stops at Y + 2r while this segment starts at Y + r; segments within
            // one figure are joined, so a short straight connector closes that gap.
            gp.AddLine(rect.X, rect.Y + cornerRadius, rect.X - cornerRadius, rect.Y - cornerRadius);

            gp.CloseFigure();
            return gp;
        }

    }
}
