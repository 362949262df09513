/*
 * Runs add-on actions by id through the native add-on action manager and turns an action's native
 * bitmap handle into a WPF BitmapSource. The handle from the native side is copied into a GDI+
 * bitmap and deleted straight away, so it is never handed back. Images in 32bpp RGB format are
 * copied byte for byte into an ARGB bitmap, so the fourth byte of each pixel counts as alpha. They
 * are then read pixel by pixel into an int array for a Bgra32 BitmapSource. Any other pixel format
 * goes through a fresh GDI handle and CreateBitmapSourceFromHBitmap instead.
 */
using System;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Interop;

using Marshal = System.Runtime.InteropServices.Marshal;
using System.Windows;

namespace BrineVo {
	public class AddonActionManagerProxy {
		/// <summary>
		/// True when the native call returns nonzero; the id is cast to uint, so a negative id
		/// wraps to a large unsigned value.
		/// </summary>
		public static bool DoAction(int actionId) {
			return OfficeUtilAPI.TalretecAddonActionManager_DoAction(OfficeUtilAPI.GetAddonActionManager(), (uint)actionId) != 0;
		}

		public static BitmapSource GetBitmapSource(int actionId, uint imageSizeType) {
			IntPtr hBitmap = OfficeUtilAPI.TalretecAddonActionManager_GetBitmapSource(OfficeUtilAPI.GetAddonActionManager(), actionId, imageSizeType);

			// A zero handle means the native side produced no image, reported to the caller as
			// null.
			if (hBitmap == IntPtr.Zero) return null;

			return GetBitmapSourceRgb32ToArgb32(hBitmap);
		}

		public static unsafe System.Windows.Media.Imaging.BitmapSource GetBitmapSourceRgb32ToArgb32(IntPtr bitmap) {
			System.Drawing.Bitmap nativeImage = null;

			// bitmap이 hBitmap
			nativeImage = System.Drawing.Image.FromHbitmap(bitmap);
			// The handle is deleted once GDI+ has its own copy, so callers must not use it after
			// this method.
			OfficeUtilAPI.DeleteObject( bitmap.ToPointer() );

			if (nativeImage == null)
				return null;


			System.Windows.Media.Imaging.BitmapSource bitmapSource = null;			
			System.Drawing.Bitmap newImage=null;

			// Formats other than 32bpp RGB skip the byte copy and take the GDI handle route.
			if (nativeImage.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppRgb) {
				bitmapSource = GetBitmapSourceFromBitmap(ref nativeImage);
				if (nativeImage != null) nativeImage.Dispose();
				return bitmapSource;
			}		

			int width = nativeImage.Width;
			int height = nativeImage.Height;

			newImage = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			if (newImage == null) {
				if (nativeImage != null) nativeImage.Dispose();
				return null;
			}			

			unsafe {
				unsafe {
					System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, nativeImage.Width, nativeImage.Height);

					System.Drawing.Imaging.BitmapData original = new System.Drawing.Imaging.BitmapData();
					nativeImage.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, nativeImage.PixelFormat, original);
					
					
					System.Drawing.Imaging.BitmapData refoundData = new System.Drawing.Imaging.BitmapData();
					newImage.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb, refoundData);
						
					System.IntPtr ptr1 = original.Scan0;
				
					System.IntPtr ptr2 = refoundData.Scan0;

					for( int y = 0 ; y < height ; y++ )
					{
						for( int x = 0 ; x < width ; x++)
						{
							byte* current;
							// Pixel address is Scan0 plus Stride times row plus four bytes per
							// column; with stride 40, row 2 and column 3 the offset is 80 + 12 =
							// 92.
							current=(byte*)((long)ptr1.ToPointer() +(original.Stride * y )+ x * 4);
					
							byte* current3;
							current3=(byte*)((long)ptr2.ToPointer() +(refoundData.Stride * y )+ x * 4);
							
							// All four bytes are copied, so the byte an RGB bitmap ignores becomes
							// the alpha of the ARGB copy.
							current3[3] = current[3];
							current3[2] = current[2];
							current3[1] = current[1];
							current3[0] = current[0];
						}
					}
					nativeImage.UnlockBits(original);
					newImage.UnlockBits(refoundData);					
					
					int[] convertedImage = new int[width * height];
				
					//Get the pixels of the bitmap in a arrayed of int
					int j=0;
					int y2=0;
					for( y2=0;y2<height;y2++)
					{
						for(int  x2=0;x2<width;x2++)
						{
							// ToArgb gives 0xAARRGGBB, which a little-endian int stores as B, G,
							// R, A, the byte order Bgra32 expects.
							System.Drawing.Color temp = newImage.GetPixel(x2,y2);	
							convertedImage[j]=temp.ToArgb();
							j++;
						}
					}
					

					System.Windows.Media.PixelFormat pf;
					pf=System.Windows.Media.PixelFormats.Bgra32;
					// Stride is width times four bytes, so width 16 gives 64; 96 DPI keeps one
					// pixel per device-independent unit.
					BitmapSource source = System.Windows.Media.Imaging.BitmapSource.Create(width, height, 96, 96, pf, null, convertedImage, width << 2);
					
					if (nativeImage != null)
						nativeImage.Dispose();
					newImage.Dispose();
					return source;
				}
	 		}
		}

		/// <summary>
		/// Makes a new GDI handle from the bitmap, wraps it as a frozen BitmapSource that other
		/// threads can use, and frees the handle; the ref argument is never reassigned.
		/// </summary>
		private static unsafe BitmapSource GetBitmapSourceFromBitmap(ref System.Drawing.Bitmap bitmap) {

			if (bitmap == null) return null;

			IntPtr bufferPtr = bitmap.GetHbitmap();

			if (bufferPtr == IntPtr.Zero) return null;

			BitmapSource imgSource = null;
			try {
				System.Windows.Int32Rect partOfimage = System.Windows.Int32Rect.Empty;
				imgSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(bufferPtr, IntPtr.Zero, partOfimage, BitmapSizeOptions.FromEmptyOptions());

				if (imgSource.CanFreeze) imgSource.Freeze();			
			}
			finally {			
				// Runs in finally, so the handle is freed even when wrapping it throws.
				OfficeUtilAPI.DeleteObject( bufferPtr.ToPointer() );
			}
			return imgSource;
		}
	}
}
