/*
 * Tests the image extension methods: the grey disabled copy, invert and brighten, proportional
 * resize, the Base64 round trip, and alpha blending of 24-bit bitmaps. Filled builds solid bitmaps
 * pixel by pixel, so each expected colour is exact.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using MelteRio.UI;
using Xunit;

namespace MelteRio.Tests
{
    public class ImageMethodsTests
    {
        /// <summary>
        /// The format defaults to 32-bit ARGB. The blending tests pass 24-bit RGB because
        /// AlphaBlendingUnsafe takes only 24-bit images.
        /// </summary>
        private static Bitmap Filled(int width, int height, Color color, PixelFormat format = PixelFormat.Format32bppArgb) {
            var bitmap = new Bitmap(width, height, format);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    bitmap.SetPixel(x, y, color);
            return bitmap;
        }

        [Fact]
        public void ToNoEnabledMakesAHalfTransparentGreyCopy() {
            var source = Filled(3, 2, Color.FromArgb(255, 200, 100, 50));

            var result = (Bitmap)source.ToNoEnabled();

            Assert.Equal(source.Size, result.Size);
            // (255, 200, 100, 50) becomes (127, 124, 124, 124): alpha falls from 255 to 127 and
            // all three colour channels take the same grey. The source pixel is left unchanged, so
            // the method works on a copy.
            Assert.Equal(Color.FromArgb(127, 124, 124, 124), result.GetPixel(2, 1));
            Assert.Equal(Color.FromArgb(255, 200, 100, 50), source.GetPixel(2, 1));
        }

        [Fact]
        public void InvertAndBrightInvertsAddsAndClamps() {
            var source = Filled(3, 2, Color.FromArgb(128, 255, 10, 0));

            var result = (Bitmap)source.InvertAndBright(40);

            // With a brightness of 40, (128, 255, 10, 0) becomes (255, 40, 255, 255). Inverting
            // gives 0, 245 and 255; adding 40 gives 40, with the two sums above 255 clamped to
            // 255. Alpha comes out at 255.
            Assert.Equal(Color.FromArgb(255, 40, 255, 255), result.GetPixel(2, 1));
        }

        [Fact]
        public void ResizeKeepsTheProportion() {
            var source = Filled(400, 300, Color.Red);
            source.SetResolution(120, 120);

            var result = source.Resize(100);

            // A 400×300 image with a size of 100 becomes 100×75, keeping 4:3, and the source's 120
            // dpi is carried over.
            Assert.Equal(new Size(100, 75), result.Size);
            Assert.Equal(120, result.HorizontalResolution);
            Assert.Equal(Color.Red.ToArgb(), result.GetPixel(50, 37).ToArgb());
        }

        [Fact]
        public void Base64RoundTripGivesTheSameImage() {
            var source = Filled(4, 3, Color.FromArgb(255, 10, 20, 30));

            var result = (Bitmap)source.ToBase64(ImageFormat.Png).Base64ToImage();

            Assert.Equal(source.Size, result.Size);
            Assert.Equal(source.GetPixel(3, 2), result.GetPixel(3, 2));
        }

        [Fact]
        public void AlphaBlendingMixesTheOverlap() {
            var x = Filled(5, 4, Color.FromArgb(0, 100, 200), PixelFormat.Format24bppRgb);
            var y = Filled(3, 6, Color.FromArgb(200, 100, 0), PixelFormat.Format24bppRgb);

            // Blending (0, 100, 200) with (200, 100, 0) at 128 gives (100, 99, 99), not (100, 100,
            // 100).
            Assert.Equal(Color.FromArgb(100, 99, 99).ToArgb(), x.AlphaBlendingUnsafe(y, 128).GetPixel(2, 3).ToArgb());
            // A 5×4 image blended with a 3×6 one gives 3×4, only the overlap.
            Assert.Equal(new Size(3, 4), x.AlphaBlendingUnsafe(y, 128).Size);
            Assert.Equal(y.GetPixel(2, 3), x.AlphaBlendingUnsafe(y, 255).GetPixel(2, 3));
            // An amount of 255 gives the argument's pixel and 0 gives the source's pixel.
            Assert.Equal(x.GetPixel(2, 3), x.AlphaBlendingUnsafe(y, 0).GetPixel(2, 3));
        }

        [Fact]
        public void AlphaBlendingTakesOnly24BitImages() {
            var rgb = Filled(2, 2, Color.Red, PixelFormat.Format24bppRgb);

            // A non-24-bit argument throws ArgumentException.
            Assert.Throws<ArgumentException>(() => rgb.AlphaBlendingUnsafe(Filled(2, 2, Color.Red), 10));
            // A null argument throws NullReferenceException rather than ArgumentNullException.
            Assert.Throws<NullReferenceException>(() => rgb.AlphaBlendingUnsafe(null, 10));
        }
    }
}
