using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace syneTia
{
    /// <summary>
    /// 绘图帮助类
    /// DPI = 192; 96 *(1+ 100% 正 /负缩放倍数)
    /// </summary>
    [ComVisible(false)]
    public class DrawHelper
    {
        /// <summary>
        /// 通过DPI值转换SizeF值
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="dpi">新设置的DPI值</param>
        /// <returns></returns>
        public static SizeF ConvertSizeByDpi(float width, float height, float dpi)
        {
            float screenDpi;
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                screenDpi = graphics.DpiX;
            }
            var fWidth = width * dpi / screenDpi;
            var fHeight = height * dpi / screenDpi;
            return new SizeF(fWidth, fHeight);
        }

        /// <summary>
        /// 通过DPI值转换SizeF值
        /// </summary>
        /// <param name="size">原始的SizeF值</param>
        /// <param name="dpi">原始的DPI值</param>
        /// <returns></returns>
        public static SizeF ConvertSizeByDpi(SizeF size, float dpi)
        {
            return ConvertSizeByDpi(size.Width, size.Height, dpi);
        }

        /// <summary>
        /// 通过DPI值转换PointF值
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="dpi">新设置的DPI值</param>
        /// <returns></returns>
        public static PointF ConvertPointByDpi(float x, float y, float dpi)
        {
            float screenDpi;
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                screenDpi = graphics.DpiX;
            }
            var fX = x * dpi / screenDpi;
            var fY = y * dpi / screenDpi;
            return new PointF(fX, fY);
        }

        /// <summary>
        /// 通过DPI值转换PointF值
        /// </summary>
        /// <param name="point">原始的PointF值</param>
        /// <param name="dpi">原始的DPI值</param>
        /// <returns></returns>
        public static PointF ConvertPointByDpi(PointF point, float dpi)
        {
            return ConvertPointByDpi(point.X, point.Y, dpi);
        }

        /// <summary>
        /// 通过DPI值转换SizeF值
        /// </summary>
        /// <param name="width"></param>
        /// <param name="dpi">新设置的DPI值</param>
        /// <returns></returns>
        public static float ConvertWidthByDpi(float width, float dpi)
        {
            float screenDpi;
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                screenDpi = graphics.DpiX;
            }
            return width * dpi / screenDpi;
        }

        /// <summary>
        /// 绘制内容尺寸
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public static SizeF GetTextSize(string text, Font font)
        {
            try
            {
                using (var bmp = new Bitmap(10, 10))
                {
                    using (var myGraphics = Graphics.FromImage(bmp))
                    {
                        myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        myGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        myGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                        return myGraphics.MeasureString(text, font);
                    }
                }
            }
            catch (Exception)
            {
                return SizeF.Empty;
            }

        }

        /// <summary>
        /// 绘制内容尺寸
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font">字体</param>
        /// <param name="dpi">分辨率</param>
        /// <param name="width">限制宽度</param>
        /// <returns></returns>
        public static SizeF GetTextSize(string text, Font font, float dpi, int width)
        {
            try
            {
                using (var bmp = new Bitmap(10, 10))
                {
                    if (dpi > 0)
                    {
                        bmp.SetResolution(dpi, dpi);
                    }

                    using (var myGraphics = Graphics.FromImage(bmp))
                    {
                        myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        myGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        myGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        if (width <= 0)
                        {
                            return myGraphics.MeasureString(text, font);
                        }
                        return myGraphics.MeasureString(text, font, width);
                    }
                }
            }
            catch (Exception)
            {
                return SizeF.Empty;
            }

        }

        /// <summary>
        /// 绘制内容尺寸
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private static SizeF GetTextSize(List<string> lines, Font font)
        {
            try
            {
                using (var bmp = new Bitmap(10, 10))
                {
                    using (var myGraphics = Graphics.FromImage(bmp))
                    {
                        myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        myGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        myGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                        var sizeMax = 0f;
                        var sizeHeight = 0f;
                        foreach (var t in lines)
                        {
                            var size = myGraphics.MeasureString(t, font);

                            sizeMax = Math.Max(sizeMax, size.Width);
                            sizeHeight += size.Height;
                        }

                        return new SizeF(sizeMax, sizeHeight);
                    }
                }
            }
            catch (Exception)
            {
                return SizeF.Empty;
            }
        }

        /// <summary>
        /// 绘制内容尺寸
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="font"></param>
        /// <param name="textVertical">是否垂直显示</param>
        /// <returns></returns>
        public TextRectItem GetTextRectItem(List<string> lines, Font font, bool textVertical)
        {
            var tempItem = new TextRectItem
            {
                SubRects = new List<SizeF>(),
                Offsets = new List<PointF>()
            };

            try
            {
                using (var bmp = new Bitmap(10, 10))
                {
                    using (var myGraphics = Graphics.FromImage(bmp))
                    {
                        myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        myGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        myGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                        var sizeMax = 0f;
                        var sizeHeight = 0f;
                        using (var verticalFormat = new StringFormat(StringFormatFlags.DirectionVertical))
                        {
                            foreach (var t in lines)
                            {
                                var size = textVertical == true ? myGraphics.MeasureString(t, font, new PointF(0, 0), verticalFormat)
                                        : myGraphics.MeasureString(t, font);

                                sizeMax = Math.Max(sizeMax, size.Width);
                                sizeHeight += size.Height;
                                tempItem.SubRects.Add(size);
                            }
                        }

                        tempItem.TotalRect = new SizeF(sizeMax, sizeHeight);

                        tempItem.Offsets.Add(new PointF(tempItem.TotalRect.Width / 2 - tempItem.SubRects[0].Width / 2, 0));

                        for (var i = 1; i < tempItem.SubRects.Count; i++)
                        {
                            tempItem.Offsets.Add(new PointF(tempItem.TotalRect.Width / 2 - tempItem.SubRects[i].Width / 2, tempItem.Offsets[i - 1].Y + tempItem.SubRects[i - 1].Height));
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return tempItem;
        }


        /// <summary>
        /// 文本信息
        /// </summary>
        public class TextRectItem
        {
            /// <summary>
            /// 整体尺寸
            /// </summary>
            public SizeF TotalRect { get; set; }

            /// <summary>
            /// 各个子行尺寸
            /// </summary>
            public List<SizeF> SubRects { get; set; }

            /// <summary>
            /// 各个子行偏移量
            /// </summary>
            public List<PointF> Offsets { get; set; }
        }

    }
}
