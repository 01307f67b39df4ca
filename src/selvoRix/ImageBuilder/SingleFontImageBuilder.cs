/*
 * Base class for builders that draw with one font file at one size. The constructor loads the
 * protected _font and sets IsValid, and Dispose releases the font.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace selvoRix.ImageBuilder
{
    [ComVisible(false)]
    public class SingleFontImageBuilder : IDisposable
    {
        /// <summary>
        /// Null when the file name is blank, the file is missing or loading throws; Dispose allows
        /// for a null font.
        /// </summary>
        protected readonly Font _font;

        public SingleFontImageBuilder(string fontFileName, float emSize, GraphicsUnit graphicsUnit = GraphicsUnit.Point)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(fontFileName)
                || !File.Exists(fontFileName))
                {
                    IsValid = false;
                    return;
                }
                _font = FontLoader.GetFontByFile(fontFileName, emSize, graphicsUnit);
                IsValid = true;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                IsValid = false;
            }
        }

        public bool IsValid { get; private set; }

        public void Dispose()
        {
            _font?.Dispose();
        }
    }
}
