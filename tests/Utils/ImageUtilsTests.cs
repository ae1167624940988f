/*
 * Tests the ImageUtils extensions: fit and cover resizing, MIME lookup by file name and by image
 * format, codec detection from raw bytes, and JPEG saving over an existing file. The images are
 * blank bitmaps, and Encode turns them into bytes in memory for the detection and loading cases.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Utils;
using Xunit;

namespace Tests.Utils
{
    public class ImageUtilsTests
    {
        private static byte[] Encode(ImageFormat format)
        {
            using (var bmp = new Bitmap(8, 8))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, format);
                return ms.ToArray();
            }
        }

        [Fact]
        public void ResizeToFitKeepsRatioAndMimeTypesFollowFormat()
        {
            // Fit scales by the smaller ratio: 400x200 into 100x100 uses min(100/400, 100/200) =
            // 1/4, which gives 100x50.
            using (var img = new Bitmap(400, 200))
            using (var small = img.ResizeToFit(new Size(100, 100)))
                Assert.Equal(new Size(100, 50), small.Size);
            // Cover scales by the larger ratio, 1/2, so the result covers the box: 200x100.
            Assert.Equal(new Size(200, 100), new Size(400, 200).ResizeToCover(new Size(100, 100)));

            // Lookup goes by file extension without regard to case; an unknown extension gives
            // null.
            Assert.Equal("image/jpeg", ImageUtils.GetMimeType("photo.JPEG"));
            Assert.Null(ImageUtils.GetMimeType("notes.txt"));
            // For a loaded image the MIME type comes from the format of its bytes, here PNG.
            using (var png = ImageUtils.LoadImage(Encode(ImageFormat.Png)))
                Assert.Equal("image/png", png.GetMimeType());
        }

        [Theory]
        [InlineData("Png")]
        [InlineData("Gif")]
        [InlineData("Tiff")]
        public void DetectCodecNamesTheFormatOfTheBytes(string strFormat)
        {
            // Reads the static ImageFormat property named in the theory data, for example
            // ImageFormat.Gif.
            var format = (ImageFormat)typeof(ImageFormat).GetProperty(strFormat).GetValue(null);
            var codec = ImageUtils.DetectCodec(new MemoryStream(Encode(format)));
            Assert.NotNull(codec);
            // Detection looks only at the stream's bytes, so the codec's FormatID must equal the
            // Guid of the format used to encode them.
            Assert.Equal(format.Guid, codec.FormatID);
        }

        [Fact]
        public void SaveJpegOverALongerFileLeavesOnlyTheJpeg()
        {
            string strPath = Path.GetTempFileName();
            try
            {
                // The file starts at 100000 bytes, far longer than a 16x16 JPEG, so any old bytes
                // left after the save would show up in the length check.
                File.WriteAllBytes(strPath, new byte[100000]);
                using (var img = new Bitmap(16, 16))
                {
                    img.SaveJpeg(strPath, 80);
                    var ms = new MemoryStream();
                    // Saving the same image at the same quality to memory gives the length the
                    // file must have.
                    img.SaveJpeg(ms, 80);
                    Assert.Equal(ms.Length, new FileInfo(strPath).Length);
                }
                using (var img = ImageUtils.LoadImage(strPath))
                    Assert.Equal(ImageFormat.Jpeg.Guid, img.RawFormat.Guid);
            }
            finally
            {
                File.Delete(strPath);
            }
        }
    }
}
