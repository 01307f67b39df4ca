/*
 * Checks the image builders by size, format and whether anything was drawn. Most tests use a text
 * file named as a font, so each builder takes its fallback path. Sizes requested at a given DPI
 * are checked against the screen DPI read through ScreenDpi, and background templates are plain
 * images written by Template.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using selvoRix.ImageBuilder;
using Xunit;

namespace garraTec.Tests
{
    public class FontImageTests : IDisposable
    {
        /// <summary>
        /// Text drawn in place of the sample lines when the font cannot load; its measured size is
        /// the expected canvas size.
        /// </summary>
        const string Notice = "暂不支持该字库预览";
        readonly string _folder = Path.Combine(Path.GetTempPath(), "fontimage-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A text file under fonts with a .ttf name, which the builders cannot load.
        /// </summary>
        readonly string _notAFont;
        readonly FontImageBuilder _builder = new FontImageBuilder();

        public FontImageTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "fonts"));
            _notAFont = Path.Combine(_folder, "fonts", "notafont.ttf");
            File.WriteAllText(_notAFont, "not a font");
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        static float ScreenDpi()
        {
            // Window handle zero gives a Graphics for the whole screen, and the expected sizes are
            // scaled by its DpiX.
            using (var screen = Graphics.FromHwnd(IntPtr.Zero)) return screen.DpiX;
        }

        /// <summary>
        /// A new Bitmap starts fully transparent, so any pixel with nonzero alpha means something
        /// was drawn.
        /// </summary>
        static bool HasInk(Bitmap bitmap)
        {
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).A != 0) return true;
            return false;
        }

        /// <summary>
        /// Writes a solid light yellow image of the given size and format to use as a template
        /// background.
        /// </summary>
        string Template(string name, int width, int height, ImageFormat format)
        {
            var file = Path.Combine(_folder, name);
            using (var bitmap = new Bitmap(width, height))
            {
                using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(Color.LightYellow);
                bitmap.Save(file, format);
            }
            return file;
        }

        static void AssertImage(string file, int width, int height, ImageFormat format)
        {
            using (var image = new Bitmap(file))
            {
                Assert.Equal(new Size(width, height), image.Size);
                // ImageFormat equality compares format GUIDs, so this checks the encoder that was
                // used, not the file extension.
                Assert.Equal(format, image.RawFormat);
            }
        }

        [Fact]
        public void BuildFontImage_WritesThePngBesideTheFont()
        {
            // A font that loads is drawn as boxes under libgdiplus (see README), so the file here is
            // one that does not load: the notice is drawn instead of the sample lines, on the same
            // canvas.
            _builder.BuildFontImage(_notAFont, 400, 100, Color.White, Color.Blue, 192);
            // The code joins the folder and the name with a backslash; the native PNG writer takes
            // that as part of the file name.
            var png = Path.GetDirectoryName(_notAFont) + "\\notafont.png";
            var dpi = ScreenDpi();
            // On a 96 DPI screen the 192 DPI request doubles 400 by 100 to 800 by 200; the float
            // result is truncated.
            AssertImage(png, (int)(400 * 192 / dpi), (int)(100 * 192 / dpi), ImageFormat.Png);
            using (var image = new Bitmap(png)) Assert.True(HasInk(image));
        }

        [Fact]
        public void BuildFontImage_FallsBackToTheNoticeWhenTheFontCannotBeLoaded()
        {
            using (var fixedCanvas = _builder.BuildFontImage(_notAFont, new[] { "a", "b" }, 20, new Size(300, 150)))
            {
                // With a fixed size, the canvas keeps that size even when only the notice is
                // drawn.
                Assert.Equal(new Size(300, 150), fixedCanvas.Size);
                Assert.True(HasInk(fixedCanvas));
            }
            using (var lines = _builder.BuildFontImage(_notAFont, new[] { "a", "b" }, 20))
            using (var measure = new Bitmap(10, 10))
            using (var graphics = Graphics.FromImage(measure))
            {
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                var size = graphics.MeasureString(Notice, new Font("宋体", 20));
                // Without a size, the canvas is the notice's measured size in the font named here
                // at 20, with the same hint, truncated to whole pixels.
                Assert.Equal(new Size((int)size.Width, (int)size.Height), lines.Size);
                Assert.True(HasInk(lines));
            }
            // A missing file throws exactly Exception, unlike the not-a-font file, which falls
            // back.
            Assert.Throws<Exception>(() => _builder.BuildFontImage(Path.Combine(_folder, "missing.ttf"), new[] { "a" }));
        }

        [Fact]
        public void BuildFontImage_WritesAFontThatLoads_AndReportsAnUnwritablePath()
        {
            var png = Path.Combine(_folder, "serif.png");
            // libgdiplus now and then measures a font loaded from a file at a height of some
            // hundred thousand pixels, and its canvas then fails; a few tries get past that.
            var result = "";
            // The i == 0 term runs the first try even though result starts empty; later tries
            // follow only a non-empty, failed result, five at most.
            for (var i = 0; i < 5 && (i == 0 || result != ""); i++)
                result = _builder.BuildFontImage(FontReaderTests.DejaVuSerif, png, "Preview", Color.White, Color.Black, false, 40, 96);
            Assert.Equal("", result);
            using (var image = new Bitmap(png)) Assert.True(image.Width > 0 && image.Height > 0);
            // Folders that do not exist make the save fail, which is reported as a fail string
            // that goes on with the error text.
            var unwritable = Path.Combine(_folder, "no", "such", "serif.png");
            Assert.StartsWith("fail: file " + FontReaderTests.DejaVuSerif + " can not build image, ",
                _builder.BuildFontImage(FontReaderTests.DejaVuSerif, unwritable, "Preview", Color.White, Color.Black, false, 40, 96));
        }

        [Theory]
        [InlineData("missing.ttf", "fail: file {0} does not exist.")]
        [InlineData("fonts/notafont.ttf", "fail: file {0} can not load.")]
        public void BuildFontImage_ReportsFailuresAsFailStrings(string name, string message)
        {
            var font = Path.Combine(_folder, name);
            var png = Path.Combine(_folder, "out.png");
            // Both the file and the Base64 variants return the same message, with the full path in
            // place of {0}, and neither writes the PNG.
            Assert.Equal(string.Format(message, font), _builder.BuildFontImage(font, png, "Preview", Color.White, Color.Black, true, 40, 96));
            Assert.Equal(string.Format(message, font), _builder.BuildFontImageBase64String(font, "Preview", Color.White, Color.Black, true, 40, 96));
            Assert.False(File.Exists(png));
        }

        [Fact]
        public void Templates_FallBackToASystemFontWhenTheFontCannotBeLoaded()
        {
            var zhuBaJie = Path.Combine(_folder, "zbj.png");
            // The fallback still fills the given 500 by 260 canvas.
            _builder.BuildFontImageForZhuBaJie(new FontImageBuildeParam { FontFileName = _notAFont, ImageFileName = zhuBaJie, ProductSetName = "简报宋",
                PreviewTextCh = "欣赏 从字体开始", PreviewTextEn = "The quick brown fox", EmSizeL = 60, EmSizeM = 30, EmSizeS = 30, Width = 500, Height = 260 });
            AssertImage(zhuBaJie, 500, 260, ImageFormat.Png);

            var jd = Path.Combine(_folder, "jd.png");
            _builder.BuildFontImageForJd(new FontImageBuildeParam { FontFileNameL = _notAFont, FontFileNameS = _notAFont, TextL = "京东", TextS = "small",
                BackImageFileName = Template("jd.jpg", 320, 360, ImageFormat.Jpeg), ImageFileName = jd, EmSizeL = 40, EmSizeS = 20, ColorL = Color.Red, ColorS = Color.Blue });
            // The output is a PNG at the JPEG background's size.
            AssertImage(jd, 320, 360, ImageFormat.Png);

            var tmall = new FontImageTmallBuilderParam { FontFileName = _notAFont, TextColor = Color.Black,
                BackImage1FileName = Template("t1.png", 400, 300, ImageFormat.Png), Image1FileName = Path.Combine(_folder, "o1.jpg"), Text1L = "天猫", Text1S = "竖排", EmSize1L = 40, EmSize1S = 30,
                BackImage2FileName = Template("t2.png", 420, 480, ImageFormat.Png), Image2FileName = Path.Combine(_folder, "o2.jpg"), Text2 = "中英数 ABC 123", EmSize2 = 40,
                BackImage3FileName = Template("t3.jpg", 460, 470, ImageFormat.Jpeg), Image3FileName = Path.Combine(_folder, "o3.jpg"), Text3 = "0123456789", EmSize3 = 40 };
            new FontImageTmallBuilder().BuildFontImage(tmall);
            // Each Tmall output is a JPEG the size of its own background, whatever format that
            // background has.
            AssertImage(tmall.Image1FileName, 400, 300, ImageFormat.Jpeg);
            AssertImage(tmall.Image2FileName, 420, 480, ImageFormat.Jpeg);
            AssertImage(tmall.Image3FileName, 460, 470, ImageFormat.Jpeg);

            var bubble = new FontBubbleBuilderParam { FontFileName = _notAFont, Width = 300, Radius = 10, Text = "气泡 bubble text", EmSize = 14, Dpi = 192 };
            var scale = 192 / ScreenDpi();
            // At 96 DPI the scale is 2, so the text wraps at (300 - 40) * 2 = 520, and the image
            // is 600 wide and as tall as the text plus 80, rounded up.
            var text = syneTia.DrawHelper.GetTextSize(bubble.Text, new Font("宋体", 14), 192, (int)((300 - 40) * scale));
            using (var image = new FontBubbleBuilder().BuildFontBubble(bubble))
                Assert.Equal(new Size((int)(300 * scale), (int)Math.Ceiling(text.Height + 40 * scale)), image.Size);
        }

        [Fact]
        public void GetOptimalEmSize_ScalesTheFontToTheTighterSide()
        {
            using (var font = new Font("DejaVu Sans", 20, GraphicsUnit.Pixel))
            using (var measure = new Bitmap(400, 100))
            using (var graphics = Graphics.FromImage(measure))
            {
                var size = graphics.MeasureString("Hello", font);
                // The em size scales by the smaller of the width and height ratios: an 80 by 25
                // measurement gives ratios 5 and 4, so 20 * 4 = 80; the values must match to three
                // decimals.
                Assert.Equal(20 * Math.Min(400 / size.Width, 100 / size.Height), _builder.GetOptimalEmSize("Hello", font, new Size(400, 100)), 3);
            }
        }

        [Fact]
        public void SingleAndMultiFontImageBuilder_AreValidForAnExistingFile()
        {
            var missing = Path.Combine(_folder, "missing.ttf");
            // Constructing with a missing file does not throw; IsValid reports the problem
            // instead.
            using (var single = new SingleFontImageBuilder(FontReaderTests.DejaVuSerif, 12)) Assert.True(single.IsValid);
            using (var single = new SingleFontImageBuilder(missing, 12)) Assert.False(single.IsValid);
            using (var multi = new MultiFontImageBuilder(FontReaderTests.DejaVuSerif, new float[] { 10, 20 })) Assert.True(multi.IsValid);
            using (var multi = new MultiFontImageBuilder(missing, new float[] { 10, 20 })) Assert.False(multi.IsValid);
        }
    }
}
