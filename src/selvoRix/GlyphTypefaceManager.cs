/*
 * Loads font files through WPF's GlyphTypeface to read character-to-glyph maps and family names,
 * write glyph subsets, and render preview text to PNG files or Base64 strings. The rendering
 * methods share one pipeline: WPF draws each glyph outline into a RenderTargetBitmap, the result
 * is encoded to PNG in memory, reloaded as a GDI+ image, and composited onto a System.Drawing
 * bitmap at a running pen position. GetCharacterToGlyphMap, GetFamilyNames() and
 * BuildFontSingleChaImage use the typeface loaded by the string constructor; the other methods
 * open the file passed to them. Most methods catch exceptions and report failure as a null or a
 * message string; Test and GenerateFontMap let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace selvoRix
{
    [Obsolete]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GlyphTypefaceManager
    {
        /// <summary>
        /// Leaves _glyphTypeface null. GetCharacterToGlyphMap and GetFamilyNames() then return null
        /// through their catch blocks, and BuildFontSingleChaImage returns the exception message.
        /// </summary>
        public GlyphTypefaceManager() { }

        /// <summary>
        /// Loads the font here, so a bad path or an unreadable font throws from the constructor and
        /// not from later calls. new Uri needs an absolute path or URI.
        /// </summary>
        public GlyphTypefaceManager(string fontFileName)
        {
            _glyphTypeface = new System.Windows.Media.GlyphTypeface(new Uri(fontFileName));
        }


        
        /// <summary>
        /// Set only by the string constructor; readonly, so one instance always works on the same
        /// font.
        /// </summary>
        private readonly System.Windows.Media.GlyphTypeface _glyphTypeface;

        /// <summary>
        /// Returns null instead of throwing when no font was loaded or the map can't be read, after
        /// writing the message to the console.
        /// </summary>
        public IDictionary<int, ushort> GetCharacterToGlyphMap()
        {
            try
            {
                return _glyphTypeface.CharacterToGlyphMap;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Keyed by culture. Returns null on failure, as GetCharacterToGlyphMap does.
        /// </summary>
        public IDictionary<System.Globalization.CultureInfo, string> GetFamilyNames()
        {
            try
            {
                return _glyphTypeface.FamilyNames;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Build font image for single character
        /// </summary>
        public string BuildFontSingleChaImage(string imageFIleName, ushort glyphIndex, System.Drawing.Color backColor, System.Drawing.Color foreColor, int fontSize)
        {
            try
            {


                // One em wide and one line high: width fontSize, height fontSize times the
                // typeface's em-relative Height, truncated. For fontSize 48 and Height 1.2 that is
                // 48 by 57 pixels.
                using (var imageResult = new System.Drawing.Bitmap(fontSize, (int)(fontSize * _glyphTypeface.Height)))
                {
                    using (var imageResultGrahic = System.Drawing.Graphics.FromImage(imageResult))
                    {
                        imageResultGrahic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                        // Only the RGB channels of foreColor are used; FromRgb makes the fill
                        // fully opaque.
                        var brushToDraw = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(foreColor.R, foreColor.G, foreColor.B));
                        var penToDraw = new System.Windows.Media.Pen();
                        //Create the geometry to draw
                        var geometry = _glyphTypeface.GetGlyphOutline(glyphIndex, fontSize, 1);

                        //Draw the outline based on the properties that are passed in
                        var drawingImage = new System.Windows.Media.DrawingImage(new System.Windows.Media.GeometryDrawing(brushToDraw, penToDraw, geometry));
                        // Freezing makes the drawing read-only, so WPF does not track it for
                        // changes while it is rendered.
                        drawingImage.Freeze();

                        //Create a DrawingVisual/Context to render with
                        var drawingvisual = new System.Windows.Media.DrawingVisual();
                        var drawingContext = drawingvisual.RenderOpen();
                        // The y value reduces to fontSize + Bounds.Top. Outline coordinates are
                        // relative to the baseline, so Top is negative for ink above it. With
                        // fontSize 48 and Top -34, the image starts at y 14 and the baseline lands
                        // 48 pixels down. X is 0 here; the left bearing is added when compositing.
                        drawingContext.DrawImage(drawingImage, new System.Windows.Rect(0, fontSize - geometry.Bounds.Height + geometry.Bounds.Height + geometry.Bounds.Top, drawingImage.Width, drawingImage.Height));
                        // Closing the context commits the drawing to the visual, which must happen
                        // before the visual is rendered.
                        drawingContext.Close();

                        //Use a RenderTargetBitmap to convert the visual to an ImageSource
                        var bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(fontSize, imageResult.Height, 96, 96,
                                                                                              System.Windows.Media.PixelFormats.Pbgra32);
                        // At 96 DPI one WPF unit equals one pixel, so the fontSize-based geometry
                        // maps directly to bitmap pixels. The target is fontSize wide and as tall
                        // as the GDI+ bitmap.
                        bmp.Render(drawingvisual);

                        //Water mark image
                        var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                        // The PNG round trip turns the WPF bitmap into something System.Drawing
                        // can load, and it keeps the alpha channel so unpainted areas stay
                        // transparent when composited.
                        encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));
                        using (var stream = new System.IO.MemoryStream())
                        {
                            encoder.Save(stream);
                            // Image.FromStream needs its stream open for the image's lifetime, so
                            // the image is disposed inside the stream's using block.
                            using (var glyphImage = System.Drawing.Image.FromStream(stream))
                            {
                                // Shifts the glyph right by its rounded left bearing; for example,
                                // Bounds.Left 3.6 places it at x 4. An empty outline, such as a
                                // space, has empty Bounds whose Left is positive infinity, so 0 is
                                // used instead.
                                imageResultGrahic.DrawImage(glyphImage, new System.Drawing.PointF(geometry.Bounds.IsEmpty ? 0 : (int)Math.Round(geometry.Bounds.Left), 0));
                            }
                        }
                        imageResultGrahic.Save();


                    }

                    // Writes PNG data whatever extension imageFIleName has.
                    imageResult.Save(imageFIleName, System.Drawing.Imaging.ImageFormat.Png);
                }
                // An empty string means success; any failure returns the exception message
                // instead.
                return "";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return ex.Message;
            }
        }


        /// <summary>
        /// Collects a glyph for each character of desString that the source font maps, using the
        /// same lookup as GetGlyphIndexList. WPF then builds a font holding only those glyphs, and
        /// the method writes it to desFontFileName. Repeated characters add the same index more
        /// than once, and unmapped characters are dropped. Returns "" on success, otherwise a
        /// message.
        /// </summary>
        public string CreateSubSet(string desString, string srcFontFileName, string desFontFileName)
        {
            try
            {
                var glyphTypeface = new System.Windows.Media.GlyphTypeface(new Uri(srcFontFileName));

                var glyphIndexList = new List<ushort>();
                byte[] b = System.Text.Encoding.Unicode.GetBytes(desString);
                char[] chars = System.Text.Encoding.Unicode.GetChars(b);
                foreach (var character in chars)
                {
                    int codePoint = Convert.ToInt32(character);

                    if (glyphTypeface.CharacterToGlyphMap.ContainsKey(codePoint))
                    {
                        ushort glyphIndex = glyphTypeface.CharacterToGlyphMap[codePoint];
                        glyphIndexList.Add(glyphIndex);
                    }
                }


                {
                    // ComputeSubset returns the bytes of a font file that contains only the listed
                    // glyphs.
                    var subSetBytes = glyphTypeface.ComputeSubset(glyphIndexList);
                    // An empty result is reported as a fixed message, and no output file is
                    // created.
                    if (subSetBytes == null || subSetBytes.Length == 0)
                    {
                        return new Exception("字库子集数据为空...").Message;
                    }
                    else
                    {
                        // FileMode.Create replaces any existing file at desFontFileName.
                        using (var fileStreamOut = new System.IO.FileStream(desFontFileName, System.IO.FileMode.Create))
                        {
                            fileStreamOut.Write(subSetBytes, 0, subSetBytes.Length);
                        }
                        return "";
                    }

                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        /// <summary>
        /// Loads the font, prints the glyph map and the outline of glyph 60 to the console, and
        /// draws that outline into a DrawingVisual that is not returned.
        /// </summary>
        public void Test(string fontFileName)
        {
            var glyphTypeface = new System.Windows.Media.GlyphTypeface(new Uri(fontFileName));
            Console.WriteLine(glyphTypeface.CharacterToGlyphMap);
            //此处为 GlyphTypeface 对象 可以理解为 字型 也就是微软字体中 在 Windows.Media.GlyphTypeface程序中所见各字体下
            //的 Regular  Italic   Bold 等 每个行为 都是一个实例化的 GlyphTypeface 对象
            var glyphOutline = glyphTypeface.GetGlyphOutline(60, 32, 32);
            Console.WriteLine(glyphOutline);
            //此处为绘图声明 Visual 相当于 GDI中的DC  WPF中的视觉类型 作用都差不多 一个绘图板 用来绘制内容

            var drawingVisual = new System.Windows.Media.DrawingVisual();
            var dc = drawingVisual.RenderOpen();

            //DrawingContext 有DrawGeometry的方法,  提供 (画刷名 Brush/  Pen/ 几何对象)   参数
            dc.DrawGeometry(System.Windows.Media.Brushes.Azure, new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 5), glyphOutline);
        }


        /// <summary>
        /// Opens the given file, not the constructor's font. Returns one name per culture entry in
        /// dictionary order, so the same name can appear more than once. Returns null when the font
        /// has no names or can't be loaded.
        /// </summary>
        public List<string> GetFamilyNames(string fontFileName)
        {
            try
            {
                var glyphTypeface = new System.Windows.Media.GlyphTypeface(new Uri(fontFileName));
                var familyNameList = glyphTypeface.FamilyNames;
                if (familyNameList == null || familyNameList.Count == 0)
                {
                    return null;
                }
                // Only the names are kept; the culture keys are dropped.
                return glyphTypeface.FamilyNames.Select(familyNamePair => familyNamePair.Value).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Renders previewText as one line into a PNG file. Each mapped character goes through the
        /// same per-glyph pipeline as BuildFontSingleChaImage and is placed at the running pen
        /// position. Returns "" on success, otherwise the exception message.
        /// </summary>
        public string BuildFontImage(string fontFileName, string imageFileName, string previewText, System.Drawing.Color backColor, System.Drawing.Color foreColor, bool backgroudTransparent, int fontSize)
        {

            try
            {

                var glyphTypeface = new System.Windows.Media.GlyphTypeface(new Uri(fontFileName));


                // Blank text falls back to the family name for the current culture, then to
                // whichever culture the dictionary yields first, then to the literal "no name".
                if (string.IsNullOrWhiteSpace(previewText))
                {
                    if (glyphTypeface.FamilyNames.Count == 0)
                    {
                        previewText = "no name";
                    }
                    else if (glyphTypeface.FamilyNames.ContainsKey(System.Globalization.CultureInfo.CurrentCulture))
                    {
                        previewText = glyphTypeface.FamilyNames[System.Globalization.CultureInfo.CurrentCulture];
                    }
                    else
                    {
                        previewText = glyphTypeface.FamilyNames[glyphTypeface.FamilyNames.Keys.First()];
                    }

                }

                // Characters the font doesn't map are skipped, so the list can be shorter than
                // previewText or empty.
                var glyphIndexList = GetGlyphIndexList(glyphTypeface, previewText);



                // Reserves fontSize pixels per glyph; for example, 5 glyphs at 48 give 240. Glyphs
                // advance by their real widths, so narrow glyphs leave space at the right. An
                // empty glyph list gives width 0, which Bitmap rejects, so the catch returns that
                // message.
                using (var imageResult = new System.Drawing.Bitmap(fontSize * glyphIndexList.Count, (int)(fontSize * glyphTypeface.Height)))
                {
                    using (var imageResultGrahic = System.Drawing.Graphics.FromImage(imageResult))
                    {
                        imageResultGrahic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                        // X position in pixels of the next glyph: the sum of the rounded advances
                        // so far.
                        var width = 0;
                        var brushToDraw = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(foreColor.R, foreColor.G, foreColor.B));
                        var penToDraw = new System.Windows.Media.Pen();
                        foreach (var glyphIndex in glyphIndexList)
                        {
                            //Create the geometry to draw
                            var geometry = glyphTypeface.GetGlyphOutline(glyphIndex, fontSize, 1);

                            //Draw the outline based on the properties that are passed in
                            var drawingImage = new System.Windows.Media.DrawingImage(new System.Windows.Media.GeometryDrawing(brushToDraw, penToDraw, geometry));
                            drawingImage.Freeze();

                            //Create a DrawingVisual/Context to render with
                            var drawingvisual = new System.Windows.Media.DrawingVisual();
                            var drawingContext = drawingvisual.RenderOpen();
                            drawingContext.DrawImage(drawingImage, new System.Windows.Rect(0, fontSize - geometry.Bounds.Height + geometry.Bounds.Height + geometry.Bounds.Top, drawingImage.Width, drawingImage.Height));
                            drawingContext.Close();

                            //Use a RenderTargetBitmap to convert the visual to an ImageSource
                            var bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(fontSize, imageResult.Height, 96, 96,
                                                                                                  System.Windows.Media.PixelFormats.Pbgra32);
                            bmp.Render(drawingvisual);


                            //Water mark image
                            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));
                            using (var stream = new System.IO.MemoryStream())
                            {
                                encoder.Save(stream);
                                using (var glyphImage = System.Drawing.Image.FromStream(stream))
                                {
                                    // Each glyph lands at the pen position plus its rounded left
                                    // bearing; an empty outline uses 0, as in
                                    // BuildFontSingleChaImage.
                                    imageResultGrahic.DrawImage(glyphImage, new System.Drawing.PointF(width + (geometry.Bounds.IsEmpty ? 0 : (int)Math.Round(geometry.Bounds.Left)), 0));
                                }
                            }

                            // AdvanceWidths are em-relative, so multiplying by fontSize gives
                            // pixels: 0.55 at 48 is 26.4, rounded to 26.
                            width += (int)Math.Round(glyphTypeface.AdvanceWidths[glyphIndex] * fontSize);
                        }
                        imageResultGrahic.Save();


                    }
                    // MakeTransparent turns every pixel exactly equal to backColor fully
                    // transparent.
                    if (backgroudTransparent)
                    {
                        imageResult.MakeTransparent(backColor);
                    }

                    // Written as PNG whatever extension imageFileName has.
                    imageResult.Save(imageFileName, System.Drawing.Imaging.ImageFormat.Png);
                }
                return "";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Same rendering as BuildFontImage, but the PNG comes back as a Base64 string and no file
        /// is written. Failures return "fail: " plus the message; a colon and a space never occur
        /// in Base64, so callers can tell the two results apart.
        /// </summary>
        public string BuildFontImageBase64String(string fontFileName, string previewText, System.Drawing.Color backColor, System.Drawing.Color foreColor, bool backgroundTransparent, int fontSize)
        {
            try
            {
                var glyphTypeface = new System.Windows.Media.GlyphTypeface(new Uri(fontFileName));
                // Blank text falls back in the same order as in BuildFontImage.
                if (string.IsNullOrWhiteSpace(previewText))
                {
                    if (glyphTypeface.FamilyNames.Count == 0)
                    {
                        previewText = "no name";
                    }
                    else if (glyphTypeface.FamilyNames.ContainsKey(System.Globalization.CultureInfo.CurrentCulture))
                    {
                        previewText = glyphTypeface.FamilyNames[System.Globalization.CultureInfo.CurrentCulture];
                    }
                    else
                    {
                        previewText = glyphTypeface.FamilyNames[glyphTypeface.FamilyNames.Keys.First()];
                    }

                }

                var glyphIndexList = GetGlyphIndexList(glyphTypeface, previewText);



                // Same sizing as BuildFontImage, so text with no mapped characters fails here and
                // reaches the catch.
                using (var imageResult = new System.Drawing.Bitmap(fontSize * glyphIndexList.Count, (int)(fontSize * glyphTypeface.Height)))
                {
                    using (var imageResultGrahic = System.Drawing.Graphics.FromImage(imageResult))
                    {
                        imageResultGrahic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                        var width = 0;
                        var brushToDraw = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(foreColor.R, foreColor.G, foreColor.B));
                        var penToDraw = new System.Windows.Media.Pen();
                        foreach (var glyphIndex in glyphIndexList)
                        {
                            //Create the geometry to draw
                            var geometry = glyphTypeface.GetGlyphOutline(glyphIndex, fontSize, 1);

                            //Draw the outline based on the properties that are passed in
                            var drawingImage = new System.Windows.Media.DrawingImage(new System.Windows.Media.GeometryDrawing(brushToDraw, penToDraw, geometry));
                            drawingImage.Freeze();

                            //Create a DrawingVisual/Context to render with
                            var drawingvisual = new System.Windows.Media.DrawingVisual();
                            var drawingContext = drawingvisual.RenderOpen();
                            drawingContext.DrawImage(drawingImage, new System.Windows.Rect(0, fontSize - geometry.Bounds.Height + geometry.Bounds.Height + geometry.Bounds.Top, drawingImage.Width, drawingImage.Height));
                            drawingContext.Close();

                            //Use a RenderTargetBitmap to convert the visual to an ImageSource
                            var bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(fontSize, imageResult.Height, 96, 96,
                                                                                                  System.Windows.Media.PixelFormats.Pbgra32);
                            bmp.Render(drawingvisual);

                            //Water mark image
                            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));
                            using (var stream = new System.IO.MemoryStream())
                            {
                                encoder.Save(stream);
                                using (var glyphImage = System.Drawing.Image.FromStream(stream))
                                {
                                    imageResultGrahic.DrawImage(glyphImage, new System.Drawing.PointF(width + (geometry.Bounds.IsEmpty ? 0 : (int)Math.Round(geometry.Bounds.Left)), 0));
                                }

                            }

                            // Advances the pen by the em-relative width scaled to pixels and
                            // rounded.
                            width += (int)Math.Round(glyphTypeface.AdvanceWidths[glyphIndex] * fontSize);
                        }
                        imageResultGrahic.Save();


                    }
                    if (backgroundTransparent)
                    {
                        imageResult.MakeTransparent(backColor);
                    }

                    // The conversion runs inside the using block, before imageResult is disposed.
                    return syneTia.DataTypeConverter.Image2Base64String(imageResult, System.Drawing.Imaging.ImageFormat.Png);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "fail: " + ex.Message;
            }
        }


        /// <summary>
        /// Turns text into glyph indices in text order, skipping units the typeface doesn't map and
        /// keeping repeats. For example, "abca" with all letters mapped yields four indices, and
        /// the first and last are equal.
        /// </summary>
        private List<ushort> GetGlyphIndexList(System.Windows.Media.GlyphTypeface glyphTypeface, string glyphText)
        {
            var glyphIndexList = new List<ushort>();
            // Encoding to UTF-16 and decoding back gives the text's UTF-16 code units.
            // Convert.ToInt32 turns each unit into its numeric value, so a character outside the
            // Basic Multilingual Plane is looked up as two surrogate values.
            byte[] b = System.Text.Encoding.Unicode.GetBytes(glyphText);
            char[] chars = System.Text.Encoding.Unicode.GetChars(b);
            foreach (var character in chars)
            {
                int codePoint = Convert.ToInt32(character);

                if (glyphTypeface.CharacterToGlyphMap.ContainsKey(codePoint))
                {
                    ushort glyphIndex = glyphTypeface.CharacterToGlyphMap[codePoint];
                    glyphIndexList.Add(glyphIndex);
                }
            }
            return glyphIndexList;
        }

        /// <summary>
        /// Generate a font map image file for the specified font
        /// </summary>
        public static void GenerateFontMap(string pathTofont, int glyphsPerRow, int widthAndHeight)
        {
            var glyphTypeface = new System.Windows.Media.GlyphTypeface(new Uri(pathTofont));
            var glyphIndexList = new List<ushort>();
            // Takes the glyph of every mapped code point in dictionary order; code points that
            // share a glyph put that glyph in the grid more than once.
            foreach (var pair in glyphTypeface.CharacterToGlyphMap)
            {
                glyphIndexList.Add(pair.Value);
            }

            // A font with no mapped characters produces no file.
            if (glyphIndexList.Count <= 0) return;
            var imageWidth = widthAndHeight * glyphsPerRow;
            // Integer division gives at least as many rows as needed, sometimes one extra: 10
            // glyphs at 4 per row give 11 / 4 + 1 = 3 rows, and 8 glyphs also give 3. A
            // glyphsPerRow of 0 throws DivideByZeroException here.
            var imageHeight = widthAndHeight * ((glyphIndexList.Count + 1) / glyphsPerRow + 1);

            var imageResult = new System.Drawing.Bitmap(imageWidth, imageHeight);
            var imageResultGrahic = System.Drawing.Graphics.FromImage(imageResult);
            // The glyph is filled black and also outlined with this 1-unit black pen.
            var penToDraw = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1);
            for (var i = 0; i < glyphIndexList.Count; i++)
            {
                //Create the geometry to draw
                var geometry = glyphTypeface.GetGlyphOutline(glyphIndexList[i], widthAndHeight, 1);

                //Draw the outline based on the properties that are passed in
                var drawingImage = new System.Windows.Media.DrawingImage(new System.Windows.Media.GeometryDrawing(System.Windows.Media.Brushes.Black, penToDraw, geometry));
                drawingImage.Freeze();

                //Create a DrawingVisual/Context to render with
                var drawingvisual = new System.Windows.Media.DrawingVisual();
                var drawingContext = drawingvisual.RenderOpen();
                // Unlike the preview methods, this places the glyph's bounding box at the cell's
                // top-left corner, so glyphs don't share a common baseline.
                drawingContext.DrawImage(drawingImage, new System.Windows.Rect(0, 0, drawingImage.Width, drawingImage.Height));
                drawingContext.Close();

                //Use a RenderTargetBitmap to convert the visual to an ImageSource
                var bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(widthAndHeight, widthAndHeight, 96, 96,
                                                                                      System.Windows.Media.PixelFormats.Pbgra32);
                // Each cell is widthAndHeight pixels square at 96 DPI, so one WPF unit is one
                // pixel.
                bmp.Render(drawingvisual);


                var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));
                using (var stream = new System.IO.MemoryStream())
                {
                    encoder.Save(stream);
                    using (var glyphImage = System.Drawing.Image.FromStream(stream))
                    {
                        // The column is i minus i / glyphsPerRow * glyphsPerRow, which is i mod
                        // glyphsPerRow, and the row is i / glyphsPerRow. With 4 per row, glyph 9
                        // goes to column 1, row 2.
                        imageResultGrahic.DrawImage(glyphImage,
                                                    new System.Drawing.PointF((i - i / glyphsPerRow * glyphsPerRow) * widthAndHeight,
                                                                              (i / glyphsPerRow) * widthAndHeight));
                    }
                }
            }
            imageResultGrahic.Dispose();

            // The map is always written to map2.png in the current working directory, whatever
            // font is given.
            imageResult.Save("map2.png", System.Drawing.Imaging.ImageFormat.Png);
            imageResult.Dispose();
        }



    }
}
