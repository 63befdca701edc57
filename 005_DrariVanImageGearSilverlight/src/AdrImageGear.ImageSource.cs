/*
 * Converts the ImageGear image held by this instance into forms other code can use: WPF image
 * sources, a System.Drawing image, a scaled MemoryStream, or files in a chosen format, plus a
 * TWAIN scan-to-file helper. Most methods follow one path: duplicate or thumbnail the working
 * image into a temporary handle, apply analysis settings, burn in annotations from _ArtDataBuffer,
 * ask ImageGear for the encoded size, encode into unmanaged memory, copy that into a managed
 * array, then decode or wrap it. A MemoryFailPoint sized from the encoded size is taken first, so
 * a shortage turns into an insufficient-memory result. Temporary handles are deleted in finally
 * blocks, and methods that zero Sharp, Smooth and GijiColor restore them there. The save methods
 * share the library's JPEG quality setting: the quality overloads set it, and each save resets it
 * to 100.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Runtime;
using DrariVan.ImageGear;
using DrariVan.ImageGear.Library;

namespace LanvoTor
{
    public partial class AdrImageGear : IGBase
    {
		/// <summary>
		/// ImageGearのライセンス情報（製品のライセンスで設定する。リポジトリには含めない）
		/// </summary>
		private const string IMAGEGEAR_SOLUTION_NAME = "";
		private const string IMAGEGEAR_OEM_LICENSE_KEY = "";

		/// <summary>
		/// ImageGearのライセンスを設定する
		/// </summary>
		/// <returns>ImageGearのエラー数（0:正常）</returns>
		public static int SetLicense()
		{
			// The two return codes are added, so the result is the combined error count;
			// ScanAcquire treats any sum other than Success as a failure.
			int ret = IGLib.IG_lic_solution_name_set(IMAGEGEAR_SOLUTION_NAME);
			ret += IGLib.IG_lic_OEM_license_key_set(IMAGEGEAR_OEM_LICENSE_KEY);
			return ret;
		}

		/// <summary>
		/// Acquires one image from the named TWAIN source, owned by hWnd, and writes it to
		/// strFileName. The steps run in a fixed order: license, open the source, acquire, save,
		/// delete the image, close the source. Every failure after the source is opened closes it
		/// before returning. A zero window handle returns Success without scanning or writing
		/// anything.
		/// </summary>
		public static AdrImageGear.Result ScanAcquire(IntPtr hWnd, string strTWAINName, string strFileName)
		{
			unsafe
			{
				int		ret;
				uint	handleTw = 0;

				if (hWnd == (IntPtr)0)
					return AdrImageGear.Result.Success;

				ret = SetLicense();
				if (ret != (int)AdrImageGear.Result.Success)
					return ProcImageGearException(ret);

				// From here on, only return codes above Success's value count as failures, unlike
				// the license check, which rejects any nonzero sum.
				ret = IGTWAINLib.IG_TWAIN_source_open(hWnd, strTWAINName, false);
				if (ret > (int)AdrImageGear.Result.Success)
					return ProcImageGearException(ret);

				// The library writes the handle of the scanned image into handleTw through its
				// address, and this method deletes that image once it has been saved.
				ret = IGTWAINLib.IG_TWAIN_acquire(&handleTw, true);
				if (ret > (int)AdrImageGear.Result.Success)
				{
					IGTWAINLib.IG_TWAIN_source_close();
					return ProcImageGearException(ret);
				}

				// The scan is always written in BMP format, whatever extension strFileName has.
				uint enType = (uint)enumAdrSaveFormats.BMP;

				ret = IGLib.IG_save_file(handleTw, strFileName, enType);
				if (ret > (int)AdrImageGear.Result.Success)
				{
					IGTWAINLib.IG_TWAIN_source_close();
					return ProcImageGearException(ret);
				}

				// The scanned image is deleted only after it has been written, and only if the
				// library still reports the handle as valid.
				if (IGLib.IG_image_is_valid(handleTw))
					IGLib.IG_image_delete(handleTw);

				if (ret > (int)AdrImageGear.Result.Success)
				{
					IGTWAINLib.IG_TWAIN_source_close();
					return ProcImageGearException(ret);
				}

				IGTWAINLib.IG_TWAIN_source_close();

				return AdrImageGear.Result.Success;
			}
		}


		/// <summary>
		/// 対象のImageのSourceをSetします。(高解像度用)
		/// </summary>
		/// <param name="imgObj"></param>
		/// <returns></returns>
		public AdrImageGear.Result GetImageSource(System.Windows.Controls.Image imgObj)
		{
			// Full-resolution display path. It works on a duplicate of _nHiGear_Org, runs
			// SetAnalysisInfo on it, reduces 16-bit grayscale, burns in annotations, encodes the
			// result as BMP in memory and decodes it into imgObj.Source. Every exit path deletes
			// the duplicate and releases the memory reservation.
			unsafe
			{
				int ret = 0;
				uint outSize, handleOut;

				uint desType = (uint)enumAdrSaveFormats.BMP;
				uint imgHandle2 = 0;
				uint memSize = 0;

				// This measures the BMP size of the untouched original. It is used only to size
				// the memory reservation; the bytes actually copied are measured again after the
				// duplicate has been modified.
				ret = IGLib.IG_save_file_size_calc(_nHiGear_Org, desType, &memSize);
				if (ret > (int)AdrImageGear.Result.Success)
					return ProcImageGearException(ret);

				// The guard keeps memSize * 5 within uint range before the reservation multiplies
				// it. This check sits outside the try, so the exception reaches the caller instead
				// of being turned into a result.
				if (memSize > (uint.MaxValue / 5))
					throw new AdrImageGearInsufficientMemoryException(1, __INSUFFICIENT_MEMORY_MESSAGE);

				MemoryFailPoint memoryFailPoint = null;
				try
				{
					// Reserves about five times the BMP size in whole megabytes, plus one more.
					// Example: memSize 10,485,760 bytes gives 52,428,799 / 1,048,576 = 49, plus 1
					// plus 1 = 51 MB. If the reservation fails, MemoryFailPoint throws
					// InsufficientMemoryException, which derives from OutOfMemoryException, so the
					// first catch reports it.
					memoryFailPoint = new MemoryFailPoint((((int)((memSize * 5 - 1) / (1024 * 1024)))) + (1) + (1));

					// The work happens on a duplicate, so depth reduction and burned-in
					// annotations never alter _nHiGear_Org. The finally block deletes the
					// duplicate.
					ret = IGLib.IG_image_duplicate(_nHiGear_Org, &imgHandle2);
					if (ret > (int)AdrImageGear.Result.Success)
						return ProcImageGearException(ret);

					// 画像解析情報設定処理
					if (this.SetAnalysisInfo(imgHandle2) == AdrImageGear.Result.Error)
						return AdrImageGear.Result.Error;

					// Sixteen-bit grayscale images are reduced in depth through the library's
					// lookup-table call before encoding. In this branch any nonzero return counts
					// as failure, not just values above Success.
					if (this.isGrayScale && this.nImageBpp == 16)
					{
						ret = IGLib.MED_IP_reduce_depth_with_LUT(imgHandle2, IntPtr.Zero, 0);
						if (ret != (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					// Annotations stored in _ArtDataBuffer are imported onto the duplicate and
					// burned into its pixels, so the displayed bitmap includes them. A zero buffer
					// skips the step.
					if (this._ArtDataBuffer != IntPtr.Zero)
					{
						ret = IGARTLib.ART_memory_import(imgHandle2, this._hWnd, 0, this._ArtDataBuffer);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						ret = IGARTLib.ART_image_burn_in(imgHandle2, this._hWnd, 0, 8, "", null, 0);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					// The size is measured again on the modified duplicate, because depth
					// reduction changes the bytes per pixel. This size sets both the managed array
					// and the unmanaged buffer.
					ret = IGLib.IG_save_file_size_calc(imgHandle2, desType, &outSize);
					if (ret > (int)AdrImageGear.Result.Success)
						return ProcImageGearException(ret);

					byte[] workSaveData = new byte[outSize];
					// The unmanaged buffer is the target for IG_save_mem. The finally frees it
					// right after its bytes are copied into workSaveData, and also when the encode
					// fails.
					IntPtr tempBuf = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)outSize);
					try
					{
						ret = IGLib.IG_save_mem(imgHandle2, tempBuf.ToPointer(), 0, outSize, 1, 0, desType, &handleOut);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						System.Runtime.InteropServices.Marshal.Copy(tempBuf, workSaveData, 0, (int)outSize);
					}
					finally
					{
						System.Runtime.InteropServices.Marshal.FreeCoTaskMem(tempBuf);
						tempBuf = IntPtr.Zero;
					}

					MemoryStream stream = new MemoryStream(workSaveData);
					try
					{
						// With OnLoad the decoder reads all pixels at once, so disposing the
						// stream in the finally does not break the frame assigned to
						// imgObj.Source.
						BitmapDecoder decoder = System.Windows.Media.Imaging.BitmapDecoder.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);

						// Only the first frame of the decoded BMP is used.
						imgObj.Source = decoder.Frames[0];
					}
					finally
					{
						if (stream != null) stream.Dispose();
					}

					return AdrImageGear.Result.Success;
				}
				catch (OutOfMemoryException ex)
				{
					// Out-of-memory, including a failed reservation, comes back as an
					// insufficient-memory result rather than being thrown.
					return ProcImageGearException(new AdrImageGearInsufficientMemoryException(1, ex.Message));
				}
				catch (Exception ex)
				{
					return ProcImageGearException(ex);
				}
				finally
				{
					// This runs on every path, including the early error returns inside the try.
					if (imgHandle2 != 0)
					{
						ret = IGLib.IG_image_delete(imgHandle2);
					}

					if (memoryFailPoint != null)
						memoryFailPoint.Dispose();
				}
			}
		}


		/// <summary>
		/// MemoryStream を取得し、返します。
		/// </summary>
		/// <param name="memStream"></param>
		/// <param name="nWidth"></param>
		/// <param name="nHeight"></param>
		/// <returns></returns>
		public AdrImageGear.Result GetMemoryStream(out MemoryStream memStream, int nWidth, int nHeight, bool blnFlip, int nAngle)
		{
			// Produces a thumbnail of _nHiGear_Org that fits inside nWidth × nHeight, is
			// optionally flipped and rotated, and is encoded in save format 33; it is handed back
			// as a MemoryStream. memStream is null on every non-success path. It is also null when
			// _nHiGear is not a valid image, and in that case the method still returns Success.
			unsafe
			{
				int ret = 0;
				uint outSize, handleOut;

				uint desType = 33;

				uint imgHandle2 = 0;

				// These three settings are saved here because they are zeroed before
				// SetAnalysisInfo. The finally block restores them on every exit.
				int tmpSharp = Sharp;
				int tmpSmooth = Smooth;
				bool tmpUsmColor = GijiColor;

				memStream = null;

				MemoryFailPoint memoryFailPoint = null;
				try
				{
					// Zero or negative sizes, requested or stored, return Error before any
					// division by them.
					if ((nWidth < 1) || (nHeight < 1) || (this.nImageWidth < 1) || (this.nImageHeight < 1))
						return AdrImageGear.Result.Error;

					// Fits the requested box while keeping the aspect ratio. Example: a 2000×1000
					// image with a 400×400 request has a height ratio of 0.4, which is not below
					// the width ratio of 0.2, so nHeight becomes 400 / 2000 × 1000 = 200, giving
					// 400×200. The int cast truncates any fraction.
					if (((float)nHeight / (float)this.nImageHeight) < ((float)nWidth / (float)this.nImageWidth))
						nWidth = (int)((float)nHeight / (float)this.nImageHeight * this.nImageWidth);
					else
						nHeight = (int)((float)nWidth / (float)this.nImageWidth * this.nImageHeight);

					if (IGLib.IG_image_is_valid(this._nHiGear))
					{
						// The thumbnail is taken from _nHiGear_Org at the fitted size. The last
						// argument is 8 here but 0 in the low-resolution GetImageSource.
						ret = IGLib.IG_IP_thumbnail_create(this._nHiGear_Org, &imgHandle2, nWidth, nHeight, 8);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						// The flip runs before the rotation, so the rotation acts on the already
						// flipped image.
						if (blnFlip == true)
						{
							ret = IGLib.IG_IP_flip(imgHandle2, 0);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						// Only nAngle values 1 to 3 go to the library's multiple-of-90 rotation. 0
						// and any other value leave the orientation unchanged.
						if (nAngle > 0 && nAngle < 4)
						{
							ret = IGLib.IG_IP_rotate_multiple_90(imgHandle2, (uint)nAngle);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						// The thumbnail goes through SetAnalysisInfo with these three cleared. The
						// caller's values come back in the finally.
						this.Sharp = 0;
						this.Smooth = 0;
						this.GijiColor = false;

						// 画像解析情報設定処理
						if (this.SetAnalysisInfo(imgHandle2) == AdrImageGear.Result.Error)
							return AdrImageGear.Result.Error;

						if (this._ArtDataBuffer != IntPtr.Zero)
						{
							ret = IGARTLib.ART_memory_import(imgHandle2, this._hWnd, 0, this._ArtDataBuffer);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);

							ret = IGARTLib.ART_image_burn_in(imgHandle2, this._hWnd, 0, 8, "", null, 0);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						ret = IGLib.IG_save_file_size_calc(imgHandle2, desType, &outSize);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						// The guard keeps outSize * 3 within uint range. It sits inside the try,
						// so the thrown exception becomes a result through the catch blocks.
						if (outSize > (uint.MaxValue / 3))
							throw new AdrImageGearInsufficientMemoryException(1, __INSUFFICIENT_MEMORY_MESSAGE);

						// The reservation is three times the thumbnail's encoded size. Example:
						// outSize 2,000,000 gives 5,999,999 / 1,048,576 = 5, plus 2 = 7 MB.
						memoryFailPoint = new MemoryFailPoint((((int)((outSize * 3 - 1) / (1024 * 1024)))) + (1) + (1));

						byte[] workSaveData = new byte[outSize];
						IntPtr tempBuf = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)outSize);
						try
						{
							ret = IGLib.IG_save_mem(imgHandle2, tempBuf.ToPointer(), 0, outSize, 1, 0, desType, &handleOut);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);

							System.Runtime.InteropServices.Marshal.Copy(tempBuf, workSaveData, 0, (int)outSize);
						}
						finally
						{
							System.Runtime.InteropServices.Marshal.FreeCoTaskMem(tempBuf);
							tempBuf = IntPtr.Zero;
						}

						// The stream wraps the managed array and goes to the caller. This method
						// keeps no reference to it.
						memStream = new MemoryStream(workSaveData);
					}

					return AdrImageGear.Result.Success;
				}
				catch (OutOfMemoryException ex)
				{
					return ProcImageGearException(new AdrImageGearInsufficientMemoryException(1, ex.Message));
				}
				catch (Exception ex)
				{
					return ProcImageGearException(ex);
				}
				finally
				{
					this.Sharp = tmpSharp;
					this.Smooth = tmpSmooth;
					this.GijiColor = tmpUsmColor;

					if (imgHandle2 != 0)
					{
						ret = IGLib.IG_image_delete(imgHandle2);
					}

					if (memoryFailPoint != null)
						memoryFailPoint.Dispose();
				}
			}
		}


		/// <summary>
		/// 対象のImageのSourceをSetします。(低解像度用)
		/// </summary>
		/// <param name="imgObj"></param>
		/// <param name="nWidth"></param>
		/// <param name="nHeight"></param>
		/// <returns></returns>
		public AdrImageGear.Result GetImageSource(System.Windows.Controls.Image imgObj, int nWidth, int nHeight)
		{
			// Low-resolution display path. Like GetMemoryStream, it thumbnails _nHiGear_Org to a
			// size that fits nWidth × nHeight with Sharp, Smooth and GijiColor cleared, but it has
			// no flip or rotation, encodes as BMP and decodes into imgObj.Source. When _nHiGear is
			// not valid, imgObj is left unchanged and Success is returned.
			unsafe
			{
				int ret = 0;
				uint outSize, handleOut;

				uint desType = (uint)enumAdrSaveFormats.BMP;
				uint imgHandle2 = 0;

				int tmpSharp = Sharp;
				int tmpSmooth = Smooth;
				bool tmpUsmColor = GijiColor;

				MemoryFailPoint memoryFailPoint = null;
				try
				{
					if ((nWidth < 1) || (nHeight < 1) || (this.nImageWidth < 1) || (this.nImageHeight < 1))
						return AdrImageGear.Result.Error;

					// The same aspect fit as GetMemoryStream: the side with the smaller scale
					// ratio wins, and the other side is recomputed from it.
					if (((float)nHeight / (float)this.nImageHeight) < ((float)nWidth / (float)this.nImageWidth))
						nWidth = (int)((float)nHeight / (float)this.nImageHeight * this.nImageWidth);
					else
						nHeight = (int)((float)nWidth / (float)this.nImageWidth * this.nImageHeight);

					if (IGLib.IG_image_is_valid(this._nHiGear))
					{
						ret = IGLib.IG_IP_thumbnail_create(this._nHiGear_Org, &imgHandle2, nWidth, nHeight, 0);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						this.Sharp = 0;
						this.Smooth = 0;
						this.GijiColor = false;

						// 画像解析情報設定処理
						if (this.SetAnalysisInfo(imgHandle2) == AdrImageGear.Result.Error)
							return AdrImageGear.Result.Error;

						if (this._ArtDataBuffer != IntPtr.Zero)
						{
							ret = IGARTLib.ART_memory_import(imgHandle2, this._hWnd, 0, this._ArtDataBuffer);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);

							ret = IGARTLib.ART_image_burn_in(imgHandle2, this._hWnd, 0, 8, "", null, 0);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						ret = IGLib.IG_save_file_size_calc(imgHandle2, desType, &outSize);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						// The guard keeps outSize * 4 within uint range before the reservation
						// below.
						if (outSize > (uint.MaxValue / 4))
							throw new AdrImageGearInsufficientMemoryException(1, __INSUFFICIENT_MEMORY_MESSAGE);

						// The reservation is four times the encoded size. Example: outSize
						// 1,048,576 gives 4,194,303 / 1,048,576 = 3, plus 2 = 5 MB.
						memoryFailPoint = new MemoryFailPoint((((int)((outSize * 4 - 1) / (1024 * 1024)))) + (1) + (1));

						byte[] workSaveData = new byte[outSize];
						IntPtr tempBuf = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)outSize);
						try
						{
							ret = IGLib.IG_save_mem(imgHandle2, tempBuf.ToPointer(), 0, outSize, 1, 0, desType, &handleOut);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);

							System.Runtime.InteropServices.Marshal.Copy(tempBuf, workSaveData, 0, (int)outSize);
						}
						finally
						{
							System.Runtime.InteropServices.Marshal.FreeCoTaskMem(tempBuf);
							tempBuf = IntPtr.Zero;
						}

						MemoryStream stream = new MemoryStream(workSaveData);
						try
						{
							// OnLoad decodes eagerly, so the stream can be disposed in the finally
							// right after.
							BitmapDecoder decoder = System.Windows.Media.Imaging.BitmapDecoder.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);

							imgObj.Source = decoder.Frames[0];
						}
						finally
						{
							if (stream != null) stream.Dispose();
						}
					}

					return AdrImageGear.Result.Success;
				}
				catch (OutOfMemoryException ex)
				{
					return ProcImageGearException(new AdrImageGearInsufficientMemoryException(1, ex.Message));
				}
				catch (Exception ex)
				{
					return ProcImageGearException(ex);
				}
				finally
				{
					this.Sharp = tmpSharp;
					this.Smooth = tmpSmooth;
					this.GijiColor = tmpUsmColor;

					if (imgHandle2 != 0)
					{
						ret = IGLib.IG_image_delete(imgHandle2);
					}

					if (memoryFailPoint != null)
						memoryFailPoint.Dispose();
				}
			}
		}


		/// <summary>
		/// 対象のImageのSourceをSetします。(高解像度用)
		/// </summary>
		/// <param name="imgObj"></param>
		/// <returns></returns>
		public AdrImageGear.Result GetImageSource(ref System.Drawing.Image imgObj)
		{
			// Full-resolution path that yields a System.Drawing.Image instead of a WPF source. It
			// matches the WPF version except that it has no 16-bit grayscale reduction. On any
			// failure imgObj keeps whatever it referred to before.
			unsafe
			{
				int ret = 0;
				uint outSize, handleOut;

				uint desType = (uint)enumAdrSaveFormats.BMP;
				uint imgHandle2 = 0;
				uint memSize = 0;

				ret = IGLib.IG_save_file_size_calc(_nHiGear_Org, desType, &memSize);
				if (ret > (int)AdrImageGear.Result.Success)
					return ProcImageGearException(ret);

				if (memSize > (uint.MaxValue / 5))
					throw new AdrImageGearInsufficientMemoryException(1, __INSUFFICIENT_MEMORY_MESSAGE);

				MemoryFailPoint memoryFailPoint = null;
				try
				{
					memoryFailPoint = new MemoryFailPoint((((int)((memSize * 5 - 1) / (1024 * 1024)))) + (1) + (1));

					ret = IGLib.IG_image_duplicate(_nHiGear_Org, &imgHandle2);
					if (ret > (int)AdrImageGear.Result.Success)
						return ProcImageGearException(ret);

					// 画像解析情報設定処理
					if (this.SetAnalysisInfo(imgHandle2) == AdrImageGear.Result.Error)
						return AdrImageGear.Result.Error;

					if (this._ArtDataBuffer != IntPtr.Zero)
					{
						ret = IGARTLib.ART_memory_import(imgHandle2, this._hWnd, 0, this._ArtDataBuffer);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						ret = IGARTLib.ART_image_burn_in(imgHandle2, this._hWnd, 0, 8, "", null, 0);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					// The size is measured again after burn-in on the duplicate; this size sets
					// both buffers.
					ret = IGLib.IG_save_file_size_calc(imgHandle2, desType, &outSize);
					if (ret > (int)AdrImageGear.Result.Success)
						return ProcImageGearException(ret);

					byte[] workSaveData = new byte[outSize];
					IntPtr tempBuf = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)outSize);
					try
					{
						ret = IGLib.IG_save_mem(imgHandle2, tempBuf.ToPointer(), 0, outSize, 1, 0, desType, &handleOut);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						System.Runtime.InteropServices.Marshal.Copy(tempBuf, workSaveData, 0, (int)outSize);
					}
					finally
					{
						System.Runtime.InteropServices.Marshal.FreeCoTaskMem(tempBuf);
						tempBuf = IntPtr.Zero;
					}

					MemoryStream stream = new MemoryStream(workSaveData);
					try
					{
						imgObj = System.Drawing.Image.FromStream(stream);
						// 画像がストリームを使い続けるため、ここでは破棄しない
						stream = null;
					}
					finally
					{
						// After a successful FromStream the stream is null, so this disposes it
						// only if FromStream threw.
						if (stream != null) stream.Dispose();
					}

					return AdrImageGear.Result.Success;
				}
				catch (OutOfMemoryException ex)
				{
					return ProcImageGearException(new AdrImageGearInsufficientMemoryException(1, ex.Message));
				}
				catch (Exception ex)
				{
					return ProcImageGearException(ex);
				}
				finally
				{
					if (imgHandle2 != 0)
					{
						ret = IGLib.IG_image_delete(imgHandle2);
					}

					if (memoryFailPoint != null)
						memoryFailPoint.Dispose();
				}
			}
		}



		/// <summary>
		/// これでBmpを作成する。
		/// </summary>
		/// <param name="str"></param>
		public static void MakeBmp(String str, uint hIGear)
		{
			uint nType = 2;//BMP;
			// The file is written at the root of the C: drive under the given name. The return
			// code is ignored, so a failed write only shows when the file is read back.
			IGLib.IG_save_file(hIGear, "C:\\" + str, nType);
		}

		/// <summary>
		/// Full-resolution display path that runs SetAnalysisInfo2 and applies the instance's
		/// contrast, brightness, gamma, smoothing, sharpening and unsharp-mask settings to a
		/// duplicate of _nHiGear_Org. The result then makes a round trip through a BMP file on disk
		/// before it is decoded into imgObj.Source.
		/// </summary>
		public AdrImageGear.Result GetImageSource2(System.Windows.Controls.Image imgObj)
		{
			unsafe
			{
				int ret = 0;
				uint outSize, handleOut;

				uint desType = (uint)enumAdrSaveFormats.BMP;
				uint imgHandle2 = 0;
				uint memSize = 0;

				ret = IGLib.IG_save_file_size_calc(_nHiGear_Org, desType, &memSize);
				if (ret > (int)AdrImageGear.Result.Success)
					return ProcImageGearException(ret);

				if (memSize > (uint.MaxValue / 5))
					throw new AdrImageGearInsufficientMemoryException(1, __INSUFFICIENT_MEMORY_MESSAGE);

				MemoryFailPoint memoryFailPoint = null;
				try
				{
					memoryFailPoint = new MemoryFailPoint((((int)((memSize * 5 - 1) / (1024 * 1024)))) + (1) + (1));

					ret = IGLib.IG_image_duplicate(_nHiGear_Org, &imgHandle2);
					if (ret > (int)AdrImageGear.Result.Success)
						return ProcImageGearException(ret);

					// 画像解析情報設定処理
					if (this.SetAnalysisInfo2(imgHandle2) == AdrImageGear.Result.Error)
						return AdrImageGear.Result.Error;

					if (this.isGrayScale && this.nImageBpp == 16)
					{
						ret = IGLib.MED_IP_reduce_depth_with_LUT(imgHandle2, IntPtr.Zero, 0);
						if (ret != (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					// Contrast with brightness, and gamma, run together whenever any of the three
					// differs from its neutral value of 1, 0 or 1.
					if (Contrast != 1 || Brightness != 0 || Gamma != 1)
					{
						ret = IGLib.IG_IP_contrast_adjust(imgHandle2, null, 1, Contrast, Brightness);
						ret = IGLib.IG_IP_contrast_gamma(imgHandle2, null, 1, Gamma);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					// Filters run in a fixed order: smoothing, then sharpening, then unsharp
					// masking, each only for positive settings.
					if (Smooth > 0)
					{
						ret = IGLib.IG_IP_smooth(imgHandle2, null, Smooth);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					if (Sharp > 0)
					{
						ret = IGLib.IG_IP_sharpen(imgHandle2, null, Sharp);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					// Unsharp masking needs both Radius and Amount above zero; Amount is passed as
					// uint.
					if (Radius > 0 && Amount > 0)
					{
						ret = IGLib.IG_IP_unsharp_mask(imgHandle2, null, Radius, (uint)Amount, 0, 0);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}



					// TIFF->BMPによる瑣末処理
					String s = "TempFixScanX.bmp";
					// The processed duplicate is written to C:\TempFixScanX.bmp and loaded back as
					// a new AdrImageGear. The bytes encoded below come from that instance's
					// _nHiGear_Org, not directly from imgHandle2.
					MakeBmp(s, imgHandle2);
					AdrImageGear n = new AdrImageGear("C:\\" + s);

					ret = IGLib.IG_save_file_size_calc(n._nHiGear_Org, desType, &outSize);
					if (ret > (int)AdrImageGear.Result.Success)
						return ProcImageGearException(ret);

					byte[] workSaveData = new byte[outSize];
					IntPtr tempBuf = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)outSize);
					try
					{
						ret = IGLib.IG_save_mem(n._nHiGear_Org, tempBuf.ToPointer(), 0, outSize, 1, 0, desType, &handleOut);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						System.Runtime.InteropServices.Marshal.Copy(tempBuf, workSaveData, 0, (int)outSize);
					}
					finally
					{
						System.Runtime.InteropServices.Marshal.FreeCoTaskMem(tempBuf);
						tempBuf = IntPtr.Zero;
						// The reloaded instance is disposed here, after its image has been
						// encoded, on success and on failure alike.
						n.Dispose();
					}

					MemoryStream stream = new MemoryStream(workSaveData);
					try
					{
						BitmapDecoder decoder = System.Windows.Media.Imaging.BitmapDecoder.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
						imgObj.Source = decoder.Frames[0];
					}
					finally
					{
						if (stream != null) stream.Dispose();
					}

					ret = IGLib.IG_image_delete(n._nHiGear_Org);
					if (ret > (int)AdrImageGear.Result.Success)
						return ProcImageGearException(ret);

					return AdrImageGear.Result.Success;
				}
				catch (OutOfMemoryException ex)
				{
					return ProcImageGearException(new AdrImageGearInsufficientMemoryException(1, ex.Message));
				}
				catch (Exception ex)
				{
					return ProcImageGearException(ex);
				}
				finally
				{
					if (imgHandle2 != 0)
					{
						ret = IGLib.IG_image_delete(imgHandle2);
					}

					if (memoryFailPoint != null)
						memoryFailPoint.Dispose();
				}
			}
		}


		/// <summary>
		/// 指定のフォーマットで保存する。
		/// </summary>
		/// <param name="strFileName">File Name</param>
		/// <returns>AdrImageGear.Result</returns>
		public AdrImageGear.Result SaveFile(string strFileName, enumAdrSaveFormats nFormatType, uint nQuality)
		{
			// nQuality must be 1 to 100; for example 0 or 101 returns Error without saving. The
			// value becomes the library's JPEG quality before delegating, and the delegate resets
			// it to 100 after writing, so it applies to that one save.
			try
			{
				int ret = 0;

				if ((nQuality < 1) || (100 < nQuality))
					return AdrImageGear.Result.Error;

				ret = IGLib.IG_save_JPEG_quality_set(nQuality);
				if (ret > (int)AdrImageGear.Result.Success)
					return ProcImageGearException(ret);

				return SaveFile(strFileName, nFormatType);
			}
			catch (Exception ex)
			{
				return ProcImageGearException(ex);
			}
		}


		/// <summary>
		/// 指定のフォーマットで保存する。
		/// </summary>
		/// <param name="strFileName">File Name</param>
		/// <returns>AdrImageGear.Result</returns>
		public AdrImageGear.Result SaveFile(string strFileName, enumAdrSaveFormats nFormatType)
		{
			// Writes a duplicate of _nHiGear in nFormatType. The duplicate has annotations burned
			// in, resolution taken from the lp* fields, and 16-bit to 8-bit reduction when _bXYZ
			// is set. When _nHiGear is not valid, nothing is written and Success is returned.
			unsafe
			{
				int ret = 0;
				uint imgHandle2 = 0;

				try
				{
					if (IGLib.IG_image_is_valid(this._nHiGear))
					{
						ret = IGLib.IG_image_duplicate(this._nHiGear, &imgHandle2);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						if (this._ArtDataBuffer != IntPtr.Zero)
						{
							ret = IGARTLib.ART_memory_import(imgHandle2, this._hWnd, 0, this._ArtDataBuffer);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);

							ret = IGARTLib.ART_image_burn_in(imgHandle2, this._hWnd, 0, 8, "", null, 0);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						// The stored resolution numerators, denominators and units are applied to
						// the duplicate, so the saved file carries them.
						ret = IGLib.IG_image_resolution_set(imgHandle2, this.lpXResNumerator, this.lpXResDenominator, this.lpYResNumerator, this.lpYResDenominator, this.lpUnits);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						// XYZの場合は、パレットを作ることができないので、16bit → 8bit 変換を行う。
						if (this._bXYZ)
						{
							ret = IGLib.MED_IP_reduce_depth_with_LUT(imgHandle2, IntPtr.Zero, 0);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						// The save and the quality reset codes are added, so a failure in either
						// is reported. The quality is reset even when the save fails.
						ret = IGLib.IG_save_file(imgHandle2, strFileName, (uint)nFormatType);
						ret += IGLib.IG_save_JPEG_quality_set(100);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					return AdrImageGear.Result.Success;
				}
				catch (Exception ex)
				{
					return ProcImageGearException(ex);
				}
				finally
				{
					if (imgHandle2 != 0)
					{
						IGLib.IG_image_delete(imgHandle2);
					}
				}
			}
		}


		/// <summary>
		/// 指定されたサイズに代え、指定のフォーマットにして保存する。
		/// </summary>
		/// <param name="strFileName">File Name</param>
		/// <param name="nWidth">width of the orgin.</param>
		/// <param name="nHeight">height of the orgin.</param>
		/// <returns>AdrImageGear.Result</returns>
		public AdrImageGear.Result SaveFile_SizeAdjust(string strFileName, int nWidth, int nHeight, enumAdrSaveFormats nFormatType, uint nQuality)
		{
			// Validates nQuality to 1 to 100 and sets it as the JPEG quality, like the SaveFile
			// overload. The delegate resets it to 100 after writing.
			try
			{
				int ret = 0;

				if ((nQuality < 1) || (100 < nQuality))
					return AdrImageGear.Result.Error;

				ret = IGLib.IG_save_JPEG_quality_set(nQuality);
				if (ret > (int)AdrImageGear.Result.Success)
					return ProcImageGearException(ret);

				return SaveFile_SizeAdjust(strFileName, nWidth, nHeight, nFormatType);
			}
			catch (Exception ex)
			{
				return ProcImageGearException(ex);
			}
		}



		/// <summary>
		/// 指定されたサイズに代え、指定のフォーマットにして保存する。
		/// </summary>
		/// <param name="strFileName">File Name</param>
		/// <param name="nWidth">width of the orgin.</param>
		/// <param name="nHeight">height of the orgin.</param>
		/// <returns>AdrImageGear.Result</returns>
		public AdrImageGear.Result SaveFile_SizeAdjust(string strFileName, int nWidth, int nHeight, enumAdrSaveFormats nFormatType)
		{
			// Like SaveFile, but the file holds a thumbnail that fits inside nWidth × nHeight. It
			// is built after burn-in, resolution setting and any XYZ depth reduction, so the
			// scaled copy includes all of them. Both temporary handles are deleted in the finally.
			unsafe
			{
				int ret = 0;
				uint imgHandle2 = 0, imgHandle3 = 0;

				try
				{
					if (IGLib.IG_image_is_valid(this._nHiGear))
					{
						int nAdjustWidth, nAdjustHeight;
						// When Rotation is not a multiple of 180, width and height are swapped for
						// the fit. Example: Rotation 90 with a 2000×1000 image and a 500×500
						// request fits against 1000×2000. The height ratio 0.25 is below the width
						// ratio 0.5, so nWidth becomes 0.25 × 1000 = 250, giving 250×500.
						if (Rotation % 180 == 0)
						{
							nAdjustWidth = nImageWidth;
							nAdjustHeight = nImageHeight;
						}
						else
						{
							nAdjustWidth = nImageHeight;
							nAdjustHeight = nImageWidth;
						}

						if (((float)nHeight / (float)nAdjustHeight) < ((float)nWidth / (float)nAdjustWidth))
							nWidth = (int)((float)nHeight / (float)nAdjustHeight * nAdjustWidth);
						else
							nHeight = (int)((float)nWidth / (float)nAdjustWidth * nAdjustHeight);

						ret = IGLib.IG_image_duplicate(this._nHiGear, &imgHandle2);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						if (this._ArtDataBuffer != IntPtr.Zero)
						{
							ret = IGARTLib.ART_memory_import(imgHandle2, this._hWnd, 0, this._ArtDataBuffer);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);

							ret = IGARTLib.ART_image_burn_in(imgHandle2, this._hWnd, 0, 8, "", null, 0);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						ret = IGLib.IG_image_resolution_set(imgHandle2, this.lpXResNumerator, this.lpXResDenominator, this.lpYResNumerator, this.lpYResDenominator, this.lpUnits);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						// XYZの場合は、パレットを作ることができないので、16bit → 8bit 変換を行う。
						if (this._bXYZ)
						{
							ret = IGLib.MED_IP_reduce_depth_with_LUT(imgHandle2, IntPtr.Zero, 0);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						// The thumbnail uses the fitted nWidth and nHeight. Both imgHandle2 and
						// imgHandle3 are deleted in the finally on every path.
						ret = IGLib.IG_IP_thumbnail_create(imgHandle2, &imgHandle3, nWidth, nHeight, 0);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						ret = IGLib.IG_save_file(imgHandle3, strFileName, (uint)nFormatType);
						ret += IGLib.IG_save_JPEG_quality_set(100);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					return AdrImageGear.Result.Success;
				}
				catch (Exception ex)
				{
					return ProcImageGearException(ex);
				}
				finally
				{
					if (imgHandle2 != 0)
					{
						IGLib.IG_image_delete(imgHandle2);
					}

					if (imgHandle3 != 0)
					{
						IGLib.IG_image_delete(imgHandle3);
					}
				}
			}
		}


		/// <summary>
		/// TIFFに保存する。
		/// </summary>
		/// <param name="strFileName">File Name</param>
		/// <returns>AdrImageGear.Result</returns>
		public AdrImageGear.Result SaveFileTiff(string strFileName)
		{
			// Saves a duplicate of _nHiGear with annotations burned in as TIFF. Unlike SaveFile,
			// it sets no resolution and does no XYZ depth reduction. When _nHiGear is not valid,
			// it writes nothing and returns Success.
			unsafe
			{
				int ret = 0;
				uint imgHandle2 = 0;

				try
				{
					if (IGLib.IG_image_is_valid(this._nHiGear))
					{
						ret = IGLib.IG_image_duplicate(this._nHiGear, &imgHandle2);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);

						if (this._ArtDataBuffer != IntPtr.Zero)
						{
							ret = IGARTLib.ART_memory_import(imgHandle2, this._hWnd, 0, this._ArtDataBuffer);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);

							ret = IGARTLib.ART_image_burn_in(imgHandle2, this._hWnd, 0, 8, "", null, 0);
							if (ret > (int)AdrImageGear.Result.Success)
								return ProcImageGearException(ret);
						}

						// Any existing file at the path is removed first. File.Delete throws if
						// the file is locked, and the catch turns that into a result.
						if (File.Exists(strFileName))
							File.Delete(strFileName);
						// As in SaveFile, the save and the quality reset codes are added, and the
						// quality goes back to 100 either way.
						ret = IGLib.IG_save_file(imgHandle2, strFileName, (uint)enumAdrSaveFormats.TIFF);
						ret += IGLib.IG_save_JPEG_quality_set(100);
						if (ret > (int)AdrImageGear.Result.Success)
							return ProcImageGearException(ret);
					}

					return AdrImageGear.Result.Success;
				}
				catch (Exception ex)
				{
					return ProcImageGearException(ex);
				}
				finally
				{
					if (imgHandle2 != 0)
					{
						IGLib.IG_image_delete(imgHandle2);
					}
				}
			}
		}


		/// <summary>
		/// XYZ形式で保存する。
		/// </summary>
		/// <param name="strFileName">File Name</param>
		/// <returns>AdrImageGear.Result</returns>
		public AdrImageGear.Result SaveFileXYZ(string strFileName)
		{		
            // Defaults passed to the full overload: angle 0, a zero origin and size, only gamma
            // preserved, and a white background.
            double nAngle = 0;
            uint nX = 0, nY = 0, nWidth = 0, nHeight = 0;
            bool bPreserveWindow = false, bPreserveGamma = true, bPreserveEdge = false;
            DrariVan.ImageGear.AT_RGB rgbBG = new DrariVan.ImageGear.AT_RGB();
            rgbBG.R = 255;
            rgbBG.G = 255;
            rgbBG.B = 255;
			return SaveFileXYZ(strFileName, nAngle, nX, nY, nWidth, nHeight, bPreserveWindow, bPreserveGamma, bPreserveEdge, rgbBG);
		}


		/// <summary>
		/// XYZ形式で保存する。
		/// </summary>
		/// <param name="strFileName">File Name</param>
		/// <returns>AdrImageGear.Result</returns>
		public AdrImageGear.Result SaveFileXYZ(string strFileName, double nAngle, uint nX, uint nY, uint nWidth, uint nHeight, 
			bool bPreserveWindow, bool bPreserveGamma, bool bPreserveEdge, DrariVan.ImageGear.AT_RGB rgbBG)
		{
            // The header is four bytes in the order width low, width high, height low, height
            // high. Example: width 1000 (0x03E8) and height 600 (0x0258) give E8 03 58 02. Only
            // the low 16 bits are kept, so sizes above 65535 lose their upper bits.
            MakeHeaderCallBack makeHeader = (int nAdjustWidth, int nAdjustHeight) =>
            {
                int width = nAdjustWidth;
                int height = nAdjustHeight;

                byte[] header = new byte[4] { (byte)(width & 0x00FF), (byte)((width & 0xFF00) >> 8), (byte)(height & 0X00FF), (byte)((height & 0xFF00) >> 8) };

                return header;
            };

            // The callback goes to SaveFileGray together with the caller's geometry, flags and
            // background colour.
            return SaveFileGray(strFileName, nAngle, nX, nY, nWidth, nHeight, makeHeader, bPreserveWindow, bPreserveGamma, bPreserveEdge, rgbBG);
		}


		/// <summary>
		/// 画像編集のエフェクト処理をしたデータを、DAT形式で保存する。
		/// </summary>
		/// <param name="strFileName">保存ストーレジファイル名(strFileNameNo + (imgX, imgY, imgWidth, imgHeight))</param>
		/// <returns>AdrImageGear.Result</returns>
        public AdrImageGear.Result SaveFileDatWithEffect(string strFileName, double nAngle, uint nX, uint nY, uint nWidth, uint nHeight)
        {
            // The arguments are copied into locals and passed on unchanged.
            string strFileNameNo = strFileName;
            double nAngle2 = nAngle;
            uint nX2 = nX, nY2 = nY, nWidth2 = nWidth, nHeight2 = nHeight;

            // The callback returns an empty array, so no header bytes are supplied, unlike
            // SaveFileXYZ's four-byte size header.
            MakeHeaderCallBack makeHeader = (int nAdjustWidth, int nAdjustHeight) => {
                return new byte[0];
            };

            // All three preserve flags are true here, whereas SaveFileXYZ's default overload
            // preserves only gamma; the background is white in both.
            bool bPreserveWindow = true;
            bool bPreserveGamma = true;
            bool bPreserveEdge = true;
            DrariVan.ImageGear.AT_RGB rgbBG = new DrariVan.ImageGear.AT_RGB();
            rgbBG.R = 255;
            rgbBG.G = 255;
            rgbBG.B = 255;

            return SaveFileGray(strFileNameNo, nAngle2, nX2, nY2, nWidth2, nHeight2, makeHeader, bPreserveWindow, bPreserveGamma, bPreserveEdge, rgbBG);
        }

	}
}
