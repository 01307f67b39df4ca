using System.IO;
using Xunit;

namespace garraTec.Tests
{
    public class FontReaderTests
    {
        public const string DejaVuSans = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        [Fact]
        public void GetFontFileInfo_ReadsTheNameTable()
        {
            using (var reader = new selvoRix.FontReader(DejaVuSans))
            {
                var info = reader.GetFontFileInfo();
                Assert.Equal("DejaVu Sans", info["title"]);
                Assert.Equal("Book", info["subtitle"]);
                Assert.Equal("DejaVuSans", info["postname"]);
            }
        }
    }
}
