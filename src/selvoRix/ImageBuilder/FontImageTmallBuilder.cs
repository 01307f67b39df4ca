/*
 * Writes three JPEG images from a FontImageTmallBuilderParam by drawing text onto three background
 * templates, all in the single FontFileName at four pixel sizes. The fonts are loaded first, each
 * falling back to 宋体 at the same size when loading throws or returns null. The images are then
 * built in order. A failure rethrows a plain Exception with the original message and stops the
 * method, so images saved before it remain and later ones are not made.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace selvoRix.ImageBuilder
{
    [ComVisible(false)]
    public class FontImageTmallBuilder
    {
        public void BuildFontImage(FontImageTmallBuilderParam param)
        {
            Font font1L = null;
            try
            {
                font1L = FontLoader.GetFontByFile(param.FontFileName, param.EmSize1L, GraphicsUnit.Pixel) ?? new Font("宋体", param.EmSize1L, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                font1L = new Font("宋体", param.EmSize1L, GraphicsUnit.Pixel);
            }

            Font font1S = null;
            try
            {
                font1S = FontLoader.GetFontByFile(param.FontFileName, param.EmSize1S, GraphicsUnit.Pixel) ?? new Font("宋体", param.EmSize1S, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                font1S = new Font("宋体", param.EmSize1S, GraphicsUnit.Pixel);
            }

            Font font2 = null;
            try
            {
                font2 = FontLoader.GetFontByFile(param.FontFileName, param.EmSize2, GraphicsUnit.Pixel) ?? new Font("宋体", param.EmSize2, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                font2 = new Font("宋体", param.EmSize2, GraphicsUnit.Pixel);
            }

            Font font3 = null;
            try
            {
                font3 = FontLoader.GetFontByFile(param.FontFileName, param.EmSize3, GraphicsUnit.Pixel) ?? new Font("宋体", param.EmSize3, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                font3 = new Font("宋体", param.EmSize3, GraphicsUnit.Pixel);
            }

            try
            {
                // BackImage1FileName stays open until this image is disposed, so Image1FileName
                // must point elsewhere, and a background with an indexed pixel format makes
                // Graphics.FromImage throw. The same holds for the other two templates.
                using (Image image = Image.FromFile(param.BackImage1FileName))
                {
                    using (Graphics graphics = Graphics.FromImage(image))
                    using (SolidBrush textBrush = new SolidBrush(param.TextColor))
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                        var sf1 = new StringFormat
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        };

                        // Text1L is centered in a 300 wide box at (26, 173) that is one font1L
                        // line high, so only a single line fits in it.
                        graphics.DrawString(param.Text1L, font1L, textBrush, new RectangleF(26, 173, 300, font1L.Height), sf1);

                        // The vertical direction runs Text1S top to bottom, and Near alignment
                        // starts it at the top of its box.
                        var sf2 = new StringFormat(System.Drawing.StringFormatFlags.DirectionVertical)
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Far
                        };
                        // The box starts at y 49 and ends 61 pixels short of the right edge, so on
                        // a 750 x 1000 template it is 689 wide and 951 high.
                        graphics.DrawString(param.Text1S, font1S, textBrush, new RectangleF(0, 49, image.Width - 61, image.Height - 49), sf2);
                        sf1.Dispose();
                        sf2.Dispose();
                        graphics.Save();
                    }
                    // JPEG has no alpha channel, so any transparency in the template is not kept
                    // in the output.
                    image.Save(param.Image1FileName, ImageFormat.Jpeg);
                }
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }

            try
            {
                using (Image image = Image.FromFile(param.BackImage2FileName))
                {
                    using (Graphics graphics = Graphics.FromImage(image))
                    using (SolidBrush textBrush = new SolidBrush(param.TextColor))
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        // Text2 is drawn from the top left of a 414 x 350 box at (43, 112) and
                        // wraps at the box width. Text3 uses the same box on the third template.
                        graphics.DrawString(param.Text2, font2, textBrush, new RectangleF(43, 112, 414, 350));
                        graphics.Save();
                    }
                    image.Save(param.Image2FileName, ImageFormat.Jpeg);
                }
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }

            try
            {
                using (Image image = Image.FromFile(param.BackImage3FileName))
                {
                    using (Graphics graphics = Graphics.FromImage(image))
                    using (SolidBrush textBrush = new SolidBrush(param.TextColor))
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        graphics.DrawString(param.Text3, font3, textBrush, new RectangleF(43, 112, 414, 350));
                        graphics.Save();
                    }
                    image.Save(param.Image3FileName, ImageFormat.Jpeg);
                }
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }


        }
    }
}
