/*
 * Extension methods that build new images from existing ones: a grey, half-transparent copy, an
 * inverted and brightened copy, a proportional resize, a blend of two bitmaps, and a Base64 round
 * trip. The per-pixel methods lock bitmap bits and walk them with raw pointers one row at a time,
 * skipping the padding at the end of each row. Pixel gives the byte layout used to read and write
 * four-byte pixels.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace MelteRio.UI
{
	/// <summary>
	/// The fields are in B, G, R, A order, which is how a 32-bit ARGB pixel lies in memory on
	/// little-endian machines, so a Pixel pointer can be laid over a locked scan line;
	/// sizeof(Pixel) is 4.
	/// </summary>
	public struct Pixel : IEquatable<Pixel>
	{
		public byte B;
		public byte G;
		public byte R;
		public byte A;

		/// <summary>
		/// Two pixels are equal only when all four channels match, so opaque black and fully
		/// transparent black are not equal.
		/// </summary>
		public bool Equals(Pixel other) => R == other.R && G == other.G && B == other.B && A == other.A;
	}

	public static class ImageMethods
	{
        /// <summary>
        /// Возвращает копию изображения, сделанную в черно-белый цвет и 50% прозрачности (что делает его светлее)
        /// </summary>
        /// <param name="imageFrom">Исходное изображение</param>
        /// <returns>Копия изображения, сделанный черно-белый</returns>
        public static unsafe Image ToNoEnabled(this Image imageFrom)
		{
			Bitmap bitmapCopy = new Bitmap(imageFrom);
			Bitmap bitmapDest = new Bitmap(bitmapCopy.Width, bitmapCopy.Height, bitmapCopy.PixelFormat);

			BitmapData bitmapData = bitmapCopy.LockBits(new Rectangle(0, 0, bitmapCopy.Width, bitmapCopy.Height), ImageLockMode.ReadOnly, bitmapCopy.PixelFormat);
			BitmapData bitmapDataDest = bitmapDest.LockBits(new Rectangle(0, 0, bitmapDest.Width, bitmapDest.Height), ImageLockMode.WriteOnly, bitmapDest.PixelFormat);

			// These are the bytes left at the end of each row after Width four-byte pixels; stride
			// 400 with width 100 leaves 0.
			int differenceOfX = bitmapData.Stride - bitmapCopy.Width * sizeof(Pixel);

			byte* bitmapPtr = (byte*)bitmapData.Scan0;
			byte* bitmapPtrDest = (byte*)bitmapDataDest.Scan0;

			for (int y = 0; y < bitmapData.Height; y++)
			{
				for (int x = 0; x < bitmapData.Width; x++)
				{
					Pixel* ptr = (Pixel*)bitmapPtr;
					Pixel* ptrDest = (Pixel*)bitmapPtrDest;

					// Alpha is halved and truncated, so 255 becomes 127. Grey uses the weights
					// 0.3, 0.59 and 0.11, so R=100, G=200, B=50 gives 30 + 118 + 5.5 = 153.5,
					// stored as 153.
					ptrDest->A = (byte)(ptr->A * 0.5f);
					ptrDest->R = ptrDest->G = ptrDest->B = (byte)(ptr->R * 0.3f + ptr->G * 0.59f + ptr->B * 0.11f);

					bitmapPtr += sizeof(Pixel);
					bitmapPtrDest += sizeof(Pixel);
				}

				bitmapPtr += differenceOfX;
				bitmapPtrDest += differenceOfX;
			}

			bitmapCopy.UnlockBits(bitmapData);
			bitmapDest.UnlockBits(bitmapDataDest);
			bitmapCopy.Dispose();

			return bitmapDest;
		}

        /// <summary>
        /// Возвращает копию изображения, инвертированного и измененного по яркости
        /// </summary>
        /// <param name="imageFrom">Исходное изображение</param>
        /// <param name="brightPlus">Прибавить яркость</param>
        /// <returns>Копия изображения, инвертированного и измененного по яркости</returns>
        public static unsafe Image InvertAndBright(this Image imageFrom, byte brightPlus)
		{
			Bitmap bitmapCopy = new Bitmap(imageFrom);
			Bitmap bitmapDest = new Bitmap(bitmapCopy.Width, bitmapCopy.Height, bitmapCopy.PixelFormat);

			BitmapData bitmapData = bitmapCopy.LockBits(new Rectangle(0, 0, bitmapCopy.Width, bitmapCopy.Height), ImageLockMode.ReadOnly, bitmapCopy.PixelFormat);
			BitmapData bitmapDataDest = bitmapDest.LockBits(new Rectangle(0, 0, bitmapDest.Width, bitmapDest.Height), ImageLockMode.WriteOnly, bitmapDest.PixelFormat);

			int differenceOfX = bitmapData.Stride - bitmapCopy.Width * sizeof(Pixel);

			byte* bitmapPtr = (byte*)bitmapData.Scan0;
			byte* bitmapPtrDest = (byte*)bitmapDataDest.Scan0;

			for (int y = 0; y < bitmapData.Height; y++)
			{
				for (int x = 0; x < bitmapData.Width; x++)
				{
					Pixel* ptr = (Pixel*)bitmapPtr;
					Pixel* ptrDest = (Pixel*)bitmapPtrDest;

					// The output is always fully opaque, whatever the source alpha. Each channel
					// sum is computed as an int before clamping, so R=200 with brightPlus 40 gives
					// 55 + 40 = 95, and R=10 gives 245 + 40 = 285, which is clamped to 255.
					ptrDest->A = 255;
					ptrDest->R = (byte)Math.Min((255 - ptr->R) + brightPlus, 255);
					ptrDest->G = (byte)Math.Min((255 - ptr->G) + brightPlus, 255);
					ptrDest->B = (byte)Math.Min((255 - ptr->B) + brightPlus, 255);

					bitmapPtr += sizeof(Pixel);
					bitmapPtrDest += sizeof(Pixel);
				}

				bitmapPtr += differenceOfX;
				bitmapPtrDest += differenceOfX;
			}

			bitmapCopy.UnlockBits(bitmapData);
			bitmapDest.UnlockBits(bitmapDataDest);
			bitmapCopy.Dispose();

			return bitmapDest;
		}

        /// <summary>
        /// Изменить размер изображения до указанного с сохранением пропорции
        /// </summary>
        /// <param name="image">Изображение</param>
        /// <param name="width">Новая ширина изображения</param>
        /// <returns></returns>
        public static Bitmap Resize(this Image image, int width)
		{
			// Height follows the width ratio and is truncated: 400×300 resized to width 100 gives
			// scale 0.25 and height 75, and 333×250 gives 75.07, stored as 75.
			double scale = (double)width / image.Width;
			int height = (int)(image.Height * scale);

			Rectangle destRect = new Rectangle(0, 0, width, height);
			Bitmap result = new Bitmap(width, height);

			result.SetResolution(image.HorizontalResolution, image.VerticalResolution);

			using (Graphics graphics = Graphics.FromImage(result))
			{
				// SourceCopy overwrites the empty destination pixels instead of blending with
				// them, and the high-quality settings make the scaled draw use bicubic sampling.
				graphics.CompositingMode = CompositingMode.SourceCopy;
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

				using (ImageAttributes wrapMode = new ImageAttributes())
				{
					// Mirroring the image past its edges gives bicubic sampling real pixels to
					// read at the border, which keeps a faint frame from appearing around the
					// result.
					wrapMode.SetWrapMode(WrapMode.TileFlipXY);
					graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
				}
			}

			return result;
		}

		public static string ToBase64(this Image image, ImageFormat format)
		{
			using (var ms = new MemoryStream())
			{
				image.Save(ms, format);
				return Convert.ToBase64String(ms.ToArray());
			}
		}

		public static Image Base64ToImage(this string base64String)
		{
			// FromBase64String throws FormatException on text that is not valid Base64.
			var imageBytes = Convert.FromBase64String(base64String);
			// The stream is left open: GDI+ reads from it for the whole lifetime of the image.
			var memoryStream = new MemoryStream(imageBytes, 0, imageBytes.Length);

			memoryStream.Write(imageBytes, 0, imageBytes.Length);
			return Image.FromStream(memoryStream, true);
		}

		/// <summary>
		/// Альфа-смешивание
		/// </summary>
		/// <param name="x">Исходное изображение</param>
		/// <param name="y">Исходное изображение</param>
		/// <param name="s">Прозрачность от 0 до 255</param>
		/// <returns>Битмап, смешанный</returns>
		public static unsafe Bitmap AlphaBlendingUnsafe(this Bitmap x, Bitmap y, byte s)
		{
			if (x == null || y == null)
			{
				throw new NullReferenceException();
			}

			// Only 24-bit RGB is accepted because the loop reads exactly three bytes per pixel;
			// any other format throws ArgumentException.
			if (x.PixelFormat != PixelFormat.Format24bppRgb || y.PixelFormat != PixelFormat.Format24bppRgb)
			{
				throw new ArgumentException();
			}

			// The result covers only the top-left overlap of both inputs: 300×200 and 250×400 give
			// 250×200.
			var rect = new Rectangle(0, 0, Math.Min(x.Width, y.Width), Math.Min(x.Height, y.Height));

			//создаем новое изображение
			var z = new Bitmap(rect.Width, rect.Height, PixelFormat.Format24bppRgb);

			//блокируем биты всех исходных изображений, дабы добиться более высокой скорости
			BitmapData destData = z.LockBits(rect, ImageLockMode.WriteOnly, z.PixelFormat);
			BitmapData sourceData1 = x.LockBits(rect, ImageLockMode.ReadOnly, x.PixelFormat);
			BitmapData sourceData2 = y.LockBits(rect, ImageLockMode.ReadOnly, y.PixelFormat);

			byte* dest = (byte*)destData.Scan0;
			byte* source1 = (byte*)sourceData1.Scan0;
			byte* source2 = (byte*)sourceData2.Scan0;

			// Each bitmap's rows are Stride bytes apart, and the strides of the three may differ,
			// so every pointer skips its own padding at the end of a row.
			for (int row = 0; row < rect.Height; row++)
			{
				for (int column = 0; column < rect.Width; column++)
				{
					//alphablend
					*dest = (byte)((((*source1) * (255 - s)) / 255) + (((*source2) * s) / 255));
					// Bytes 0, 1 and 2 are blue, green and red. Each term is divided and truncated
					// on its own, so s=0 copies x and s=255 copies y. With x=200, y=100 and s=64
					// the result is 38200/255 + 6400/255 = 149 + 25 = 174.
					dest[1] = (byte)(((source1[1] * (255 - s)) / 255) + ((source2[1] * s) / 255));
					dest[2] = (byte)(((source1[2] * (255 - s)) / 255) + ((source2[2] * s) / 255));

					//переходим к следующему пикселу
					dest += 3; source1 += 3; source2 += 3;
				}

				// Rows are padded to a multiple of four bytes: width 250 uses 750 bytes in a
				// 752-byte stride, so 2 bytes are skipped.
				dest += destData.Stride - rect.Width * 3;
				source1 += sourceData1.Stride - rect.Width * 3;
				source2 += sourceData2.Stride - rect.Width * 3;
			}
			z.UnlockBits(destData);
			x.UnlockBits(sourceData1);
			y.UnlockBits(sourceData2);
			return z;
		}
	}
}
