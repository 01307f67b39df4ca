/*
 * Base class for builders that draw with one font file at several sizes. The constructor loads one
 * Font per entry of emSizeList into the protected _fontList and sets IsValid, and Dispose releases
 * the loaded fonts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace selvoRix.ImageBuilder
{
    [ComVisible(false)]
    public class MultiFontImageBuilder : IDisposable
    {
        /// <summary>
        /// Null when the file name is blank or the file is missing. If a load throws partway, the
        /// fonts loaded so far stay here, IsValid is false, and Dispose still releases them;
        /// Dispose skips null entries.
        /// </summary>
        protected readonly List<Font> _fontList;

        public MultiFontImageBuilder(string fontFileName, IEnumerable<float> emSizeList, GraphicsUnit graphicsUnit = GraphicsUnit.Point)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(fontFileName)
                || !File.Exists(fontFileName))
                {
                    IsValid = false;
                    return;
                }
                _fontList = new List<Font>();
                // A null emSizeList throws here; the exception is caught, leaving IsValid false.
                foreach (var size in emSizeList)
                {
                    _fontList.Add(FontLoader.GetFontByFile(fontFileName, size, graphicsUnit));
                }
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
            if (_fontList == null)
            {
                return;
            }
            foreach (var font in _fontList)
            {
                font?.Dispose();
            }
        }
    }
}
