/*
 * Helpers for System.Drawing images: they map file extensions and image formats to MIME types,
 * compute aspect-preserving sizes and resample images to them, copy the alpha channel into a
 * grayscale 8-bit indexed bitmap, save JPEGs at a chosen quality, load images from files or byte
 * arrays, test for real transparency, and identify a stream's codec from its leading bytes. The
 * static constructor builds the encoder GUID-to-MIME map before any member runs. The size helpers
 * feed Resize, and HasAlpha checks format flags before it scans pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Utils {
	public static class ImageUtils {
		public static bool IsImageMimeType(string type) => type != null && type.StartsWith("image/", StringComparison.OrdinalIgnoreCase);

		public static bool IsImageExtension(string ext) {
			if (ext == null) return false;
			// Strips one leading dot, so ".PNG" and "png" both match after the invariant
			// lowercasing.
			if (ext.StartsWith(".")) ext = ext.Substring(1);
			switch (ext.ToLowerInvariant()) {
			case "png":
			case "gif":
			case "jpg":
			case "jpeg":
			case "bmp":
				return true;
			}
			return false;
		}

		public static string GetMimeType(string path) {
			string ext = Path.GetExtension(path);
			// Returns null for a path with no extension. The extension is appended as written, so
			// "photo.JPG" gives "image/jpg" rather than "image/jpeg".
			if (string.IsNullOrEmpty(ext)) return null;
			if (ext.StartsWith(".")) ext = ext.Substring(1);
			ext = ext.ToLowerInvariant();
			switch (ext) {
			case "png":
			case "gif":
			case "jpg":
			case "jpeg":
			case "bmp":
				return "image/" + ext;
			}
			return null;
		}

		public static string GetMimeType(this Image image) => image.RawFormat?.GetMimeType();

		public static string GetMimeType(this ImageFormat imageFormat) {
			// Only formats with an installed encoder are in the map, since it is built from the
			// encoder list.
			return _mapImageFormatMimeTypes.SafeGet(imageFormat.Guid);
		}

		private static readonly ImageAttributes _attrsExtractMask;
		private static readonly Dictionary<Guid, string> _mapImageFormatMimeTypes;

		static ImageUtils() {
			ColorMatrix colorMatrixClearRGB= new ColorMatrix ();
			// Starting from the identity matrix, this adds the source alpha into each of red,
			// green and blue, and adds a constant 1 to the output alpha.
			colorMatrixClearRGB.Matrix30 = colorMatrixClearRGB.Matrix31 = colorMatrixClearRGB.Matrix32 = colorMatrixClearRGB.Matrix43 = 1;
			_attrsExtractMask = new ImageAttributes();
			_attrsExtractMask.SetColorMatrix(colorMatrixClearRGB);
			// ToDictionary throws if two encoders share a FormatID.
			_mapImageFormatMimeTypes = ImageCodecInfo.GetImageEncoders().ToDictionary(ici => ici.FormatID, ici => ici.MimeType);
		}

		/// <summary>
		/// Scales to the largest size that fits inside the frame. For example, 400x200 into 100x100
		/// gives ratio 2 &gt; 1, so the result is 100x50. The int cast truncates.
		/// </summary>
		public static Size ResizeToFit(this Size @this, Size size) {
			float thisRatio = (float)@this.Width / (float)@this.Height;
			float frameRatio = (float)size.Width / (float)size.Height;
			if (thisRatio > frameRatio) return new Size(size.Width, (int)(size.Width / thisRatio));
			return new Size((int)(size.Height * thisRatio), size.Height);
		}

		/// <summary>
		/// Scales to the smallest size that fills the frame. For example, 400x200 into 100x100
		/// gives ratio 2, which is not below 1, so the result is 200x100, overflowing the width.
		/// </summary>
		public static Size ResizeToCover(this Size @this, Size size) {
			float thisRatio = (float)@this.Width / (float)@this.Height;
			float frameRatio = (float)size.Width / (float)size.Height;
			if (thisRatio < frameRatio) return new Size(size.Width, (int)(size.Width / thisRatio));
			return new Size((int)(size.Height * thisRatio), size.Height);
		}

		/// <summary>
		/// Same as the Size overload, but returns fractional sizes without truncation.
		/// </summary>
		public static SizeF ResizeToFit(this Size @this, SizeF size) {
			float thisRatio = (float)@this.Width / (float)@this.Height;
			float frameRatio = size.Width / size.Height;
			if (thisRatio > frameRatio) return new SizeF(size.Width, size.Width / thisRatio);
			return new SizeF(size.Height * thisRatio, size.Height);
		}

		public static Bitmap ResizeToFit(this Image img, Size size) => img.Resize(img.Size.ResizeToFit(size));

		public static Bitmap ResizeToCover(this Image img, Size size) => img.Resize(img.Size.ResizeToCover(size));

		public static Bitmap Resize(this Image img, Size size) {
			Bitmap bmp = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bmp)) {
				// SourceCopy writes source pixels, alpha included, instead of blending them over
				// the blank new bitmap. The caller owns and must dispose the result.
				g.CompositingMode = CompositingMode.SourceCopy;
				g.CompositingQuality = CompositingQuality.HighQuality;
				g.InterpolationMode = InterpolationMode.High;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.DrawImage(img, 0, 0, size.Width, size.Height);
			}
			return bmp;
		}

		public static Rectangle GetBoundsRectangle(this Image img) => new Rectangle(0, 0, img.Width, img.Height);

		/// <summary>
		/// Picks the smallest indexed format for the count: up to 2 colors gives 1 bpp, up to 16
		/// gives 4 bpp, otherwise 8 bpp. ColorPalette has no public constructor, so the palette is
		/// taken from a throwaway 1x1 bitmap.
		/// </summary>
		private static ColorPalette CreatePalette(int cColors) {
			PixelFormat pf = PixelFormat.Format1bppIndexed;
			if (cColors > 2) pf = PixelFormat.Format4bppIndexed;
			if (cColors > 16) pf = PixelFormat.Format8bppIndexed;

			using (Bitmap g = new Bitmap(1, 1, pf)) {
				return g.Palette;
			}
		}

		public static unsafe Bitmap ExtractMask(this Bitmap bmp) {
			Bitmap bmpMalpha = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format8bppIndexed);
			ColorPalette pal = CreatePalette(256);
			// A gray ramp, so pixel index k renders as gray level k and the mask shows alpha
			// directly.
			for (int k = 0; k < 256; k++) pal.Entries[k] = Color.FromArgb(k, k, k);
			bmpMalpha.Palette = pal;
			BitmapData malp = bmpMalpha.LockBits(bmpMalpha.GetBoundsRectangle(), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			try {
				// Locking as 32bppArgb converts any source format. In memory each pixel is B, G,
				// R, A, so byte 3 is alpha. Rows are addressed by Stride because they may be
				// padded.
				BitmapData data = bmp.LockBits(bmp.GetBoundsRectangle(), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try {
					byte* malpha = (byte*)malp.Scan0;
					byte* pdata = (byte*)data.Scan0;
					for (int y = 0; y < bmp.Height; y++) for (int x = 0; x < bmp.Width; x++) malpha[y * malp.Stride + x] = pdata[y * data.Stride + x * 4 + 3];
				}
				finally { if (data != null) bmp.UnlockBits(data); }
			}
			finally { if (malp != null) bmpMalpha.UnlockBits(malp); }
			return bmpMalpha;
		}

		public static ImageCodecInfo ToImageCodec(this ImageFormat format) =>
			ImageCodecInfo.GetImageDecoders().FirstOrDefault(codec => codec.FormatID == format.Guid);

		public static void SaveJpeg(this Image img, Stream stream, long quality) {
		    // Looks the JPEG codec up among the decoders. First throws if none is found.
		    ImageCodecInfo jpgCoded = ImageCodecInfo.GetImageDecoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
			using (EncoderParameters parameters = new EncoderParameters(1)) {
				parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
				img.Save(stream, jpgCoded, parameters);
			}
		}

		public static void SaveJpeg(this Image img, string strFilename, long quality) {
			using (FileStream fileStream = File.Create(strFilename)) {
				(img as Image).SaveJpeg(fileStream, quality);
			}
		}

		public static Image LoadImage(string strPath) {
			// The whole file is read into memory, so the file is not held open. The stream is left
			// undisposed because GDI+ needs it for the image's lifetime.
			MemoryStream ms = new MemoryStream(File.ReadAllBytes(strPath)) { Position = 0 };
			return Image.FromStream(ms);
		}

		public static Image LoadImage(byte[] rgb) {
			MemoryStream ms = new MemoryStream(rgb, false);
			return Image.FromStream(ms);
		}

		public static bool HasAlpha(this Image img) {
			// Indexed images depend on the palette's HasAlpha flag, and others on an alpha bit in
			// the pixel format. If the flag or bit is absent, the result is false without any
			// scan.
			if ((img.PixelFormat & PixelFormat.Indexed) != 0) {
				var flags = (PaletteFlags)img.Palette.Flags;
				if ((flags & PaletteFlags.HasAlpha) == 0) return false;
			} else if ((img.PixelFormat & (PixelFormat.Alpha | PixelFormat.PAlpha)) == 0) return false;

			Bitmap bmp = img as Bitmap;
			// Non-Bitmap images that pass the format check are reported as having alpha without a
			// scan.
			return bmp == null || BitmapHasAlpha(bmp);
		}

		private static bool BitmapHasAlpha(Bitmap img) {
			int w = img.Width;
			int h = img.Height;
			// Returns true at the first pixel with alpha below 255. An opaque 32bppArgb bitmap, or
			// an empty one, yields false.
			for (int y = 0; y < h; y++) for (int x = 0; x < w; ++x) if (img.GetPixel(x, y).A < 255) return true;
			return false;
		}

		/// <summary>
		/// Reads one byte at a time from the stream's current position and does not rewind. It
		/// returns null at end of stream or once every signature has mismatched.
		/// </summary>
		public static ImageCodecInfo DetectCodec(Stream stream) {
			int offset = 0;
			// One entry per signature, so a codec with several (GIF87a/GIF89a, II/MM TIFF) stays live
			// while any one of them still matches.
			Tuple<ImageCodecInfo, int>[] codecs = ImageCodecInfo.GetImageDecoders().SelectMany(codec => Enumerable.Range(0, codec.SignaturePatterns.Length).Select(possi => Tuple.Create(codec, possi))).ToArray();
			int codecsCount = codecs.Length;
			while (codecsCount > 0) {
				int readByte = stream.ReadByte();
				if (readByte == -1) return null;
				// Walks backwards so that a signature swapped in from the end of the live range has
				// already been checked for this byte.
				for (int c = codecsCount - 1; c >= 0; c--) {
					ImageCodecInfo codec = codecs[c].Item1;
					int possi = codecs[c].Item2;
					byte[] mask = codec.SignatureMasks[possi];
					byte[] pattern = codec.SignaturePatterns[possi];
					// Offset equals the number of bytes already matched. A codec is returned only
					// after one byte beyond its full pattern has been read.
					if (offset >= pattern.Length) return codec;
					// Drops a mismatching signature by swapping in the last live one and
					// shrinking the count; the order of the array is not kept.
					if ((readByte & mask[offset]) != pattern[offset]) codecs[c] = codecs[--codecsCount];
				}
				offset++;
			}
			return null;
		}
	}
}
