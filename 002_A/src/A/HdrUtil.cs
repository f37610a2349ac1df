/*
 * Declares entry points into the native hdrutil.dll, together with the integer codes those calls
 * take as status, stage, operator and parameter values. Images live on the native side and are
 * addressed by integer ids: create or load calls return an id, operator calls take ids, and
 * DeleteHdr or DeleteLdr take arrays of them. The vision calls are split in time: SetSource and
 * SetDestination receive image ids, while ExecutePipeline receives only a pipeline number and an
 * operation code. The *Logged methods build an invariant-culture message, hand it to Log and
 * forward to the matching extern. They log after the call when the message includes the returned
 * value, and before it otherwise.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

namespace A
{
	/// <summary>
	/// Holds no per-call state of its own; apart from the two static logging fields, every value
	/// these methods act on is either passed in or lives behind the native calls.
	/// </summary>
	public static class HdrUtil
	{
		//---constants---------------------------------

		//hdrutil status
		public const uint StatusCode8000 = (uint)0x00008000;
		/// <summary>
		/// These codes are uint while GetStatus returns int, so comparing the two needs an explicit
		/// cast. The values run from 0x8000 to 0x8007, then jump to 0x8010.
		/// </summary>
		public const uint StatusCode8001 = (uint)0x00008001;
		public const uint StatusCode8002 = (uint)0x00008002;
		public const uint StatusCode8003 = (uint)0x00008003;
		public const uint StatusCode8004 = (uint)0x00008004;
		public const uint StatusCode8005 = (uint)0x00008005;
		public const uint StatusCode8006 = (uint)0x00008006;
		public const uint StatusCode8007 = (uint)0x00008007;
		public const uint StatusCode8010 = (uint)0x00008010;

		// pipeline
		public const int PipelineStage1 = 1;
		/// <summary>
		/// There is no constant for 4, so the numbering skips from 3 to 5 and a 4 arriving from
		/// elsewhere has no name in this class.
		/// </summary>
		public const int PipelineStage2 = 2;
		public const int PipelineStage3 = 3;
		public const int PipelineStage5 = 5;
		public const int PipelineStage6 = 6;
		public const int PipelineStage7 = 7;
		public const int PipelineStage8 = 8;
		public const int PipelineStage9 = 9;
		public const int PipelineStage10 = 10;
		public const int PipelineStage11 = 11;
		public const int PipelineStage12 = 12;
		public const int PipelineStage13 = 13;
		public const int PipelineStage14 = 14;
		public const int PipelineStage15 = 15;
		public const int PipelineStage16 = 16;
		public const int PipelineStage17 = 17;

		//compression operators
		public const int CompressionSCurve = 0x1000;   //s-curve
		/// <summary>
		/// These share the 0x10xx range with the photographic operators below. 0x1019 and 0x101A
		/// come after OpWhiteBalance's 0x1018, so the two groups interleave by value and a code
		/// alone does not show which group it belongs to.
		/// </summary>
		public const int CompressionGamma = 0x1001;   //gamma
		public const int CompressionBlackPoint = 0x1002;   //blackpoint
		public const int CompressionWhitePoint = 0x1003;   //whitepoint
		public const int CompressionLogarithmic = 0x1019;   //logarithmic
		public const int CompressionLog10 = 0x101A;   //log10

		//photographic operatos
		public const int OpFalseColor = 0x1004;   //false-color
		public const int OpToneMap = 0x1005;   //tone-map
		public const int OpExposure = 0x1006;   //exposure
		public const int OpContrast = 0x1007;   //contrast
		public const int OpSaturation = 0x1008;   //saturation
		public const int OpBrightness = 0x1009;   //brightness
		public const int OpHue = 0x100A;   //hue
		public const int OpAnimate = 0x100B;   //animate
		public const int OpMultiMerge = 0x100C;   //multimerge
		public const int OpRed = 0x100D;  //red
		/// <summary>
		/// OpGreen and OpGreenscale both equal 0x1011, so they cannot both label cases in one
		/// switch, and a received 0x1011 maps back to either name.
		/// </summary>
		public const int OpGreen = 0x1011;  //green
		public const int OpBlue = 0x1012;  //blue
		public const int OpTemperature = 0x1013;  //temperature
		public const int OpWarm = 0x1014;  //warm
		public const int OpCool = 0x1015;  //cool
		public const int OpMask = 0x1016;  //mask
		public const int OpTint = 0x1017;  //tint
		public const int OpWhiteBalance = 0x1018;  //white-balance
		/// <summary>
		/// The highlight codes use small values from 0x12 to 0x18, outside the 0x1000 ranges.
		/// HighlightCompression is listed first but holds the highest of them, one above
		/// HighlightClip.
		/// </summary>
		public const int HighlightCompression = 0x18; //highlight compression
		public const int HighlightSoft = 0x12;  //soft
		public const int HighlightHard = 0x13;  //hard
		public const int HighlightMin = 0x14;  //min
		public const int HighlightMax = 0x15;  //max
		public const int HighlightSoftness = 0x16;  //softness
		public const int HighlightClip = 0x17;  //clip
		public const int OpPercentage = 0x100E;  //percentage
		public const int OpGreenscale = 0x1011;  //greenscale
		/// <summary>
		/// The geometry codes sit in the 0x2000 range. OpSharpen is 0x2006, which places it by
		/// value between OpBrush and OpRegionMask rather than where it is listed.
		/// </summary>
		public const int OpSharpen = 0x2006;  //sharpen
		public const int OpResize = 0x2000;  //resize
		public const int OpHalfSize = 0x2001;  //halfsize
		public const int OpOffset = 0x2002;  //offset
		public const int OpCrop = 0x2003;  //crop
		public const int OpRectangle = 0x2004;  //rectangle
		public const int OpBrush = 0x2005;  //brush
		/// <summary>
		/// OpRegionMask (0x2007) and OpMask (0x1016) are distinct values despite the same trailing
		/// label, so a check for one does not match the other.
		/// </summary>
		public const int OpRegionMask = 0x2007;  //mask
		public const int OpFlip = 0x2008;  //flip
		/// <summary>
		/// The parameter codes use 0x11xx. ParamGrid (0x1111) falls by value between ParamLegend
		/// (0x1110) and ParamSpectrum (0x1112), and no constant covers 0x110A to 0x110F.
		/// </summary>
		public const int ParamParameters = 0x1100;  //parameters
		public const int ParamGamma = 0x1101;  //gamma
		public const int ParamBlackPoint = 0x1102;  //blackpoint
		public const int ParamAverage = 0x1103;  //average
		public const int ParamMin = 0x1104;  //min
		public const int ParamMax = 0x1105;  //max
		public const int ParamStdev = 0x1106;  //stdev
		public const int ParamMinorAxis = 0x1107;  //minor axis
		public const int ParamMajorAxis = 0x1108;  //major axis
		public const int ParamOrientation = 0x1109;  //orientation
		public const int ParamLegend = 0x1110;  //legend
		public const int ParamSpectrum = 0x1112;  //spectrum
		public const int ParamGrid = 0x1111;  //grid

		//---interfaces--------------------------------

		//general

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetHeightHDR")]
		public static extern int GetHeightHdr(int hdrId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetHeightLDR")]
		public static extern int GetHeightLdr(int ldrId);

		/// <summary>
		/// The result is an int, while the StatusCode constants are uint. As an example, checking
		/// for StatusCode8001 means casting one side, e.g. (uint)GetStatus() == StatusCode8001.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrGetStatus")]
		public static extern int GetStatus();

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetWidthHDR")]
		public static extern int GetWidthHdr(int hdrId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetWidthLDR")]
		public static extern int GetWidthLdr(int ldrId);

		/// <summary>
		/// The mask is a raw pointer, so calls need an unsafe context, and the caller must keep the
		/// pointed memory from moving for the whole call, either inside a fixed block or in
		/// unmanaged memory.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrGetLuminanceAverage")]
		public static extern unsafe float GetLuminanceAverage(int hdrId, char* mask);

		/// <summary>
		/// minMax is a blittable float array, which the marshaler pins and passes as a pointer, so
		/// values the native side writes into it are visible to the caller afterwards. It carries
		/// no length across.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrGetLuminanceMinMax")]
		public static extern unsafe void GetLuminanceMinMax(int hdrId, char* mask, float[] minMax);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetPixelLuminanceHDR")]
		public static extern float GetPixelLuminanceHdr(int hdrId, int x, int y);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetPixelLuminanceLDR")]
		public static extern float GetPixelLuminanceLdr(int ldrId, int x, int y);

		[DllImport("hdrutil.dll", EntryPoint = "hdrTransform_sRGB2Linear")]
		public static extern int TransformSrgbToLinear(int imageId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetProgress")]
		public static extern float GetProgress();

		//mask

		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateLuminanceMask")]
		public  static extern unsafe void CreateLuminanceMask(int imageId, float lowerLuminance, float upperLuminance, int* mask, int* count);

		/// <summary>
		/// mode, color and alpha are plain ints, so nothing on this side limits their ranges.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrApplyLuminanceMask")]
		public static extern void ApplyLuminanceMask(int sourceId, int destinationId, int mode, int color, int alpha);

		/// <summary>
		/// Takes no id, so unlike the image calls it names no particular mask.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrDeleteLuminanceMask")]
		public static extern void DeleteLuminanceMask();

		[DllImport("hdrutil.dll", EntryPoint = "hdrMarkEdgeLuminanceMask")]
		public static extern void MarkEdgeLuminanceMask(int imageId, int color);

		//debug

		[DllImport("hdrutil.dll", EntryPoint = "hdrSetDebugMode")]
		public static extern void SetDebugMode();

		[DllImport("hdrutil.dll", EntryPoint = "hdrResetDebugMode")]
		public static extern void ResetDebugMode();

		//io

		[DllImport("hdrutil.dll", EntryPoint = "hdrLoadRgbe")]
		[Obsolete]
		public static extern int LoadRgbe(string fileName);

		/// <summary>
		/// A byte array crosses as a bare pointer without its size, which is why length travels
		/// beside it. A length larger than data.Length is not checked on this side.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrMemoryLoadRgbe")]
		public static extern int MemoryLoadRgbe(byte[] data, int length);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLoadHDRFromMemory")]
		public static extern int LoadHdrFromMemory(byte[] data, int length);

		/// <summary>
		/// None of these attributes sets CharSet, so string parameters follow the default charset,
		/// which is ANSI unless the assembly sets another. Characters outside the ANSI code page
		/// may not survive.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrLoadBmp")]
		public static extern int LoadBmp(string fileName);

		/// <summary>
		/// data is an unmanaged pointer. A managed buffer must be pinned, or copied to unmanaged
		/// memory, for the duration of the call, and width and height are the only size information
		/// passed.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateHDRFromRaw")]
		public static extern int CreateHdrFromRaw(int width, int height, IntPtr data);

		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateHDRFromRGBABitmap")]
		public static extern int CreateHdrFromRgbaBitmap(int width, int height, IntPtr data);

		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateHDRFromARGBBitmap")]
		public static extern int CreateHdrFromArgbBitmap(int width, int height, IntPtr data);

		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateHDR")]
		public static extern int CreateHdr(int width, int height);

		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateLDRFromRaw")]
		public static extern int CreateLdrFromRaw(int width, int height, IntPtr data);

		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateLDRFromRGBABitmap")]
		public static extern int CreateLdrFromRgbaBitmap(int width, int height, IntPtr data);

		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateLDRFromARGBBitmap")]
		public static extern int CreateLdrFromArgbBitmap(int width, int height, IntPtr data);

		[DllImport("hdrutil.dll", EntryPoint = "hdrCreateLDR")]
		public static extern int CreateLdr(int width, int height);

		/// <summary>
		/// Takes an array of ids plus a separate count, so several images go in one call. The count
		/// is passed as given and is not compared with the array length here.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrDeleteHDR")]
		public static extern void DeleteHdr(int[] hdrIds, int count);

		[DllImport("hdrutil.dll", EntryPoint = "hdrDeleteLDR")]
		public static extern void DeleteLdr(int[] ldrIds, int count);

		/// <summary>
		/// The returned IntPtr carries no length, and these declarations say nothing about who
		/// frees the memory behind it.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrGetLDRAsARGBData")]
		public static extern IntPtr GetLdrAsArgbData(int ldrId);

		/// <summary>
		/// Only this getter returns a size, through the out parameter. The ARGB and RGBA getters
		/// return a bare pointer, whose length has to come from the image's width and height.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrGetLDRAsBitmap")]
		public static extern IntPtr GetLdrAsBitmap(int ldrId, out int size);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetLDRAsRGBAData")]
		public static extern IntPtr GetLdrAsRgbaData(int ldrId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetHDRData")]
		public static extern IntPtr GetHdrData(int hdrId);

		/// <summary>
		/// The file name comes first and the id second, the reverse of the id-first order most
		/// calls here use.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrSaveHDR")]
		public static extern void SaveHdr(string fileName, int hdrId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLoadHDR")]
		public static extern int LoadHdr(string fileName);

		[DllImport("hdrutil.dll", EntryPoint = "hdrSaveRgbe")]
		public static extern void SaveRgbe(string fileName, int hdrId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLoadPPMBlock")]
		public static extern int LoadPpmBlock(string fileName, int offset, int lines);

		/// <summary>
		/// The PPM width and height queries take a file name rather than an image id.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrGetPPMWidth")]
		public static extern int GetPpmWidth(string fileName);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetPPMHeight")]
		public static extern int GetPpmHeight(string fileName);

		//visual operators

		[DllImport("hdrutil.dll", EntryPoint = "hdrImageSetParamf")]
		public static extern int ImageSetParamF(int imageId, int parameter, float value);

		/// <summary>
		/// The string value is marshaled under the same default charset as the other string
		/// parameters.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrImageSetParams")]
		public static extern int ImageSetParamS(int imageId, int parameter, string value);

		[DllImport("hdrutil.dll", EntryPoint = "hdrImageSetExposureHDR")]
		public static extern void ImageSetExposureHdr(int hdrId, float exposure);

		[DllImport("hdrutil.dll", EntryPoint = "hdrImageSetLuminanceCoefHDR")]
		public static extern void ImageSetLuminanceCoefHdr(int hdrId, float red, float green, float blue);

		/// <summary>
		/// All five arrays cross as bare pointers. binCount is the only size passed, and
		/// logarithmic is an int flag rather than a bool.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrImageComputeHistogramHDR")]
		public static extern unsafe void ImageComputeHistogramHdr(int hdrId, char* mask, int binCount, float minimum, float maximum, int[] luminance, int[] red, int[] green, int[] blue, float[] bins, int logarithmic);

		/// <summary>
		/// Being private, this import is reached only through ApplyCat, which picks the method text
		/// from a TransformationMode value.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrApplyCAT")]
		private static extern void ApplyCatNative(int imageId, string method, float[] values);

		/// <summary>
		/// Likewise private; ApplyCatLdr is its only caller in this class.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrApplyCATLDR")]
		private static extern void ApplyCatLdrNative(int imageId, string method, float[] values);

		/// <summary>
		/// The three arrays share the single count argument.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrCombineHDR")]
		public static extern int CombineHdr(int destinationId, int[] sourceIds, int[] offsetsX, int[] offsetsY, int count);

		/// <summary>
		/// Returns an int, whereas ImageResizeLdr below returns void.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrImageResizeHDR")]
		public static extern int ImageResizeHdr(int sourceId, int destinationId, int width, int height, int mode);

		[DllImport("hdrutil.dll", EntryPoint = "hdrImageCrop4HDR")]
		public static extern int ImageCrop4Hdr(int hdrId);

		//reconstruct operator
		[DllImport("hdrutil.dll", EntryPoint = "hdrReconstructHDR")]
		public static extern int ReconstructHdr(int width, int height, int format, float[] values, int[] indices, int count, int flags);
		[DllImport("hdrutil.dll", EntryPoint = "hdrInspirerReconstructHDR")]
		public static extern int InspirerReconstructHdr(int width, int height, int format, float[] values, int[] indices, int count, int flags);

		/// <summary>
		/// result is a raw float*, so the caller supplies a fixed or unmanaged buffer that stays in
		/// place for the call. data, values and indices cross as bare pointers, with count the only
		/// length passed.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrDialuxReconstructHDR")]
		public static extern unsafe int DialuxReconstructHdr(int width, int height, int format, byte[] data, float[] values, int[] indices, int count, float scale, float* result);

		//vision

		[DllImport("hdrutil.dll", EntryPoint = "hdrSetSource")]
		public static extern void SetSource(int[] imageIds, int count);

		[DllImport("hdrutil.dll", EntryPoint = "hdrSetDestination")]
		public static extern void SetDestination(int imageId);

		/// <summary>
		/// values and colors share one count argument.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrSetFalseColorLUT")]
		public static extern void SetFalseColorLut(float[] values, int[] colors, int count);

		[DllImport("hdrutil.dll", EntryPoint = "hdrSetChannelWeight")]
		public static extern void SetChannelWeight(int channel, float red, float green, float blue);

		/// <summary>
		/// inputs and outputs share one count argument.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrSetCompressionCurve")]
		public static extern void SetCompressionCurve(float[] inputs, float[] outputs, int count);

		/// <summary>
		/// No length argument accompanies the mask array.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrSetClipMask")]
		public static extern void SetClipMask(byte[] mask);

		[DllImport("hdrutil.dll", EntryPoint = "hdrSetControlParamf")]
		public static extern void SetControlParamF(int parameter, float value);

		[DllImport("hdrutil.dll", EntryPoint = "hdrSetControlParami")]
		public static extern void SetControlParamI(int parameter, int value);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetControlParamf")]
		public static extern float GetControlParamF(int parameter);

		[DllImport("hdrutil.dll", EntryPoint = "hdrGetControlParami")]
		public static extern int GetControlParamI(int parameter);

		/// <summary>
		/// Receives only a pipeline number and an operation code, so the images it works on are not
		/// named in this call.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrExecutePipeline")]
		public static extern void ExecutePipeline(int pipeline, int operation);

		/// <summary>
		/// Like ExecutePipeline, this takes no image id; only the pixel coordinates are passed.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrPipelineGetPixelLuminance")]
		public static extern float PipelineGetPixelLuminance(int x, int y);

		[DllImport("hdrutil.dll", EntryPoint = "hdrSetIntermediateHDR")]
		public static extern void SetIntermediateHdr(int hdrId);

		//---luminance map----------------------------------------

		[DllImport("hdrutil.dll", EntryPoint = "hdrLDR2HDRLinear")]
		[Obsolete]
		public static extern int Ldr2HdrLinear(int[] ldrIds, float[] exposureTimes, float[] apertures, float[] isoValues, int count);

		/// <summary>
		/// [Obsolete] with no message or error flag makes each use of this import a compiler
		/// warning, not an error.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrLDR2HDRGetProgress")]
		[Obsolete]
		public static extern float Ldr2HdrGetProgress();

		/// <summary>
		/// response is a rectangular float array, which the marshaler passes as one contiguous
		/// block in row-major order.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrLDR2HDRComputeResponse")]
		[Obsolete]
		public static extern void Ldr2HdrComputeResponse(int[] ldrIds, float[] exposureTimes, float[] apertures, float[] isoValues, int count, int samples, float[,] response);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLDR2HDRWithResponse")]
		[Obsolete]
		public static extern int Ldr2HdrWithResponse(int[] ldrIds, float[] exposureTimes, float[] apertures, float[] isoValues, int count, float[,] response, int hdrId);

		/// <summary>
		/// An array of pointers: the marshaler copies the pointer values, not the data they point
		/// to, so each pointed buffer must stay fixed or unmanaged for the whole call.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrLMComputeLuminanceLDR")]
		[Obsolete]
		public static extern unsafe int LmComputeLuminanceLdr(int ldrId, float exposureTime, float aperture, float iso, float*[] response, int responseSize, float calibration);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLMComputeLuminanceHDR")]
		[Obsolete]
		public static extern int LmComputeLuminanceHdr(int hdrId, float exposureTime, float aperture, float iso, float calibration );

		/// <summary>
		/// curves follows the same pointer-array rule; every pointer in it must stay valid for the
		/// call.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrLMSetOECF")]
		public static extern unsafe void LmSetOecf(float*[] curves, float[] values, int count, float minimum, float maximum, float offset);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLMGetResponsePolynomial")]
		public static extern unsafe void LmGetResponsePolynomial(int[] ldrIds, float[] exposureTimes, float[] apertures, float[] isoValues, int count, float*[] coefficients);

		/// <summary>
		/// result is a caller-owned float* that must stay in place for the call. The three float
		/// arrays share count with imageIds.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrLMComputeLuminanceHDRMulti")]
		public static extern unsafe int LmComputeLuminanceHdrMulti(int hdrId, int[] imageIds, int count, float calibration, float[] exposureTimes, float[] apertures, float[] isoValues, float offset, float* result);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLMComputeLuminanceLDRMulti")]
		public static extern unsafe int LmComputeLuminanceLdrMulti(int hdrId, int[] imageIds, int count, float calibration, float[] exposureTimes, float[] apertures, float[] isoValues, float*[] response, int responseSize, float offset, float* result);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLMComputeLuminanceOECFMultiHDR")]
		public static extern unsafe int LmComputeLuminanceOecfMultiHdr(int hdrId, int[] imageIds, int count, float calibration, float[] exposureTimes, float[] apertures, float[] isoValues, float offset, float* result);

		[DllImport("hdrutil.dll", EntryPoint = "hdrLMComputeLuminanceOECFMultiLDR")]
		public static extern unsafe int LmComputeLuminanceOecfMultiLdr(int hdrId, int[] imageIds, int count, float calibration, float[] exposureTimes, float[] apertures, float[] isoValues, float offset, float* result);

		//---night--------------------------------------------------

		[DllImport("hdrutil.dll", EntryPoint = "hdrDay2NightLDR")]
		public static extern void Day2NightLdr(int sourceId, int destinationId, float[] color, float brightness, float contrast);

		/// <summary>
		/// Takes both an LDR id and a mask id. Day2NightHdrLogged passes -1 for either when the
		/// caller supplies none.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrDay2NightHDR")]
		public static extern void Day2NightHdr(int hdrId, int ldrId, int maskId, float[] color, float brightness, float contrast);

		//---facade lighting----------------------------------------

		[DllImport("hdrutil.dll", EntryPoint = "hdrFacadeLighting")]
		public static extern void FacadeLighting(int sourceId, int destinationId, int maskId, int color, float intensity);

		[DllImport("hdrutil.dll", EntryPoint = "hdrFacadeLightingLDR")]
		public static extern void FacadeLightingLdr(int sourceId, int destinationId, int maskId, int color, int mode, float intensity);

		/// <summary>
		/// Takes red, green and blue as separate ints, while FacadeLightingLdr takes a single color
		/// int.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrFacadeLightingLDR_RGB")]
		public static extern void FacadeLightingLdrRgb(int sourceId, int destinationId, int maskId, int red, int green, int blue, int mode, float intensity);

		/// <summary>
		/// mask may be null; a null array is marshaled as a null pointer.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrFacadeLightingRegisterIM")]
		public static extern void FacadeLightingRegisterIm(int imId, int sourceId, int maskId, int color, float intensity, byte[] mask);

		[DllImport("hdrutil.dll", EntryPoint = "hdrFacadeLightingRegisterIMLDR")]
		public static extern void FacadeLightingRegisterImLdr(int imId, int ldrId, float red, float green, float blue, float intensity, float gamma, byte mode, byte[] mask);

		/// <summary>
		/// imIds crosses with count as its only length.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrFacadeLightingCombineIMsLDR")]
		public static extern void FacadeLightingCombineImsLdr(int destinationId, int[] imIds, int count);

		[DllImport("hdrutil.dll", EntryPoint = "hdrAddLDRs")]
		public static extern void AddLdrs(int destinationId, int firstId, int secondId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrAddLDR")]
		public static extern void AddLdr(int destinationId, int sourceId);

		/// <summary>
		/// CopyLdr, AddLdr and AddLdrs take the destination first. BlurLdr and ImageResizeLdr take
		/// the source first, so swapping the pattern between them reverses the direction.
		/// </summary>
		[DllImport("hdrutil.dll", EntryPoint = "hdrCopyLDR")]
		public static extern void CopyLdr(int destinationId, int sourceId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrResetLDR")]
		public static extern void ResetLdr(int ldrId);

		[DllImport("hdrutil.dll", EntryPoint = "hdrBlurLDR")]
		public static extern void BlurLdr(int sourceId, int destinationId, int radius, int mode);

		[DllImport("hdrutil.dll", EntryPoint = "hdrImageResizeLDR")]
		public static extern void ImageResizeLdr(int sourceId, int destinationId, int width, int height, int mode);

		//Logging
		private static object LogLock = new object();
		public static string LogDirectory = "";

		/// <summary>
		/// Each *Logged method and ApplyCat hand their message over already built. string.Format
		/// and any array joins run before Log is entered, so their cost and any exception they
		/// throw occur whatever Log does.
		/// </summary>
		public static void Log(string message)
		{
		}

		/// <summary>
		/// Logs after the load so the returned id can appear in the message. Only length and the
		/// result are formatted; the bytes themselves are not.
		/// </summary>
		public static int MemoryLoadRgbeLogged( byte[] data, int length )
		{
			int return_value = MemoryLoadRgbe(data, length);
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(115924), CA.P(116021), length, return_value));
			return return_value;
		}

		public static int LoadHdrFromMemoryLogged(byte[] data, int length)
		{
			int return_value = LoadHdrFromMemory(data, length);
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116048), CA.P(116021), length, return_value));
			return return_value;
		}

		/// <summary>
		/// Example: CreateHdrLogged(640, 480) calls CreateHdr(640, 480), then logs 640, 480 and the
		/// id, and returns that id unchanged.
		/// </summary>
		public static int CreateHdrLogged( int width, int height )
		{
			int return_value = CreateHdr(width, height);
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116151), width, height, return_value));
			return return_value;
		}

		public static int CreateLdrLogged( int width, int height )
		{
			int return_value = CreateLdr(width, height); 
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116236), width, height, return_value));
			return return_value;
		}

		/// <summary>
		/// Logs before deleting. Array.ConvertAll throws ArgumentNullException on a null array, so
		/// a null hdrIds never reaches DeleteHdr. Example: {3, 7} with count 2 runs each id through
		/// FormatHdrId, joins them with the CA.P(45635) text, then calls DeleteHdr({3, 7}, 2).
		/// </summary>
		public static void DeleteHdrLogged( int[] hdrIds, int count )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116321), string.Join(CA.P(45635), Array.ConvertAll(hdrIds, FormatHdrId)), count));
			DeleteHdr(hdrIds, count);
		}

		/// <summary>
		/// Same order and null rule as DeleteHdrLogged, using FormatLdrId.
		/// </summary>
		public static void DeleteLdrLogged( int[] ldrIds, int count )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116372), string.Join(CA.P(45635), Array.ConvertAll(ldrIds, FormatLdrId)), count));
			DeleteLdr(ldrIds, count);
		}

		/// <summary>
		/// The pointer enters the message as a number; the data behind it is not read here.
		/// </summary>
		public static IntPtr GetLdrAsArgbDataLogged( int ldrId )
		{
			IntPtr return_value = GetLdrAsArgbData(ldrId);
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116423), ldrId, return_value));
			return return_value;
		}

		/// <summary>
		/// A null fileName formats as an empty string in the message and still goes to LoadHdr as
		/// null.
		/// </summary>
		public static int LoadHdrLogged(string fileName)
		{
			int return_value = LoadHdr(fileName);
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116492), fileName, return_value));
			return return_value;
		}

		/// <summary>
		/// The return value is not part of the message, so logging comes first. The invariant
		/// provider keeps the float's decimal point a dot in any locale, so 0.5 logs as 0.5.
		/// </summary>
		public static int ImageSetParamFLogged (int imageId, int parameter, float value)
		{
			Log(string.Format(CultureInfo.InvariantCulture,CA.P(116569),imageId, parameter, value));
			return ImageSetParamF(imageId, parameter, value);
		}

		public static int ImageSetParamSLogged (int imageId, int parameter, string value)
		{
			Log(string.Format(CultureInfo.InvariantCulture,CA.P(116642),imageId, parameter, value));
			return ImageSetParamS(imageId, parameter, value);
		}

		/// <summary>
		/// Every call is logged, including a mode outside the enum, and the mode appears by name,
		/// e.g. LinearEv. LinearEv and Luminance each pass their own method text, while any other
		/// value, such as (TransformationMode)2, is logged but reaches no native routine. A null
		/// values array throws in Array.ConvertAll before anything runs.
		/// </summary>
		public static void ApplyCat (int imageId, TransformationMode mode, float[] values)
		{
			Log(string.Format(CultureInfo.InvariantCulture,CA.P(116713),imageId, mode, string.Join(CA.P(45635), Array.ConvertAll(values, FormatFloat))));

			switch (mode)
			{
				case TransformationMode.LinearEv:
					ApplyCatNative(imageId, CA.P(59967), values);
					break;
				case TransformationMode.Luminance:
					ApplyCatNative(imageId, CA.P(6820), values);
					break;
			}
		}

		/// <summary>
		/// Logs nothing. Only LinearEv reaches ApplyCatLdrNative, using the same method text
		/// ApplyCat uses for LinearEv; Luminance and any other value return without a native call.
		/// </summary>
		public static void ApplyCatLdr( int imageId, TransformationMode mode, float[] values )
		{
			switch (mode)
			{
				case TransformationMode.LinearEv:
					ApplyCatLdrNative(imageId, CA.P(59967), values);
					break;
			}
		}

		/// <summary>
		/// A null imageIds throws in Array.ConvertAll before SetSource runs.
		/// </summary>
		public static void SetSourceLogged( int[] imageIds, int count )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116776), string.Join(CA.P(45635), Array.ConvertAll(imageIds, FormatSourceId)), count));
			SetSource(imageIds, count);
		}

		public static void SetDestinationLogged( int imageId )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116827), imageId));
			SetDestination(imageId);
		}

		/// <summary>
		/// The three weights are formatted with the invariant provider before the call.
		/// </summary>
		public static void SetChannelWeightLogged( int channel, float red, float green, float blue )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116878), channel, red, green, blue));
			SetChannelWeight(channel, red, green, blue);
		}

		public static void SetControlParamFLogged( int parameter, float value )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(116969), parameter, value));
			SetControlParamF(parameter, value);
		}

		public static void SetControlParamILogged( int parameter, int value )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117032), parameter, value));
			SetControlParamI(parameter, value);
		}

		/// <summary>
		/// Logged before the pipeline runs, so the message exists before any pipeline work starts.
		/// </summary>
		public static void ExecutePipelineLogged( int pipeline, int operation )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117093), pipeline, operation));
			ExecutePipeline(pipeline, operation);
		}

		public static void SetIntermediateHdrLogged( int hdrId )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117152), hdrId));
			SetIntermediateHdr(hdrId);
		}

		/// <summary>
		/// The message reads color[0] to color[2], so color needs at least three elements. A
		/// shorter array throws IndexOutOfRangeException and a null one NullReferenceException,
		/// both before Day2NightLdr runs; elements past index 2 go unlogged but still reach the
		/// native call.
		/// </summary>
		public static void Day2NightLdrLogged( int sourceId, int destinationId, float[] color, float brightness, float contrast )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117211), sourceId, destinationId, color[0], color[1], color[2], brightness, contrast));
			Day2NightLdr(sourceId, destinationId, color, brightness, contrast);
		}

		/// <summary>
		/// ldrId and maskId are nullable here. A missing value becomes -1 for the native call,
		/// while the message receives the null itself, which string.Format renders as empty.
		/// Example: ldrId 4 and maskId null give Day2NightHdr(hdrId, 4, -1, ...). The same
		/// three-element color rule applies.
		/// </summary>
		public static void Day2NightHdrLogged( int hdrId, int? ldrId, int? maskId, float[] color, float brightness, float contrast )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117322), hdrId, ldrId, maskId, color[0], color[1], color[2], brightness, contrast));
			Day2NightHdr(hdrId, ldrId.HasValue ? ldrId.Value : -1, maskId.HasValue ? maskId.Value : -1, color, brightness, contrast);
		}

		public static void FacadeLightingLogged( int sourceId, int destinationId, int maskId, int color, float intensity )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117447), sourceId, destinationId, maskId, color, intensity));
			FacadeLighting(sourceId, destinationId, maskId, color, intensity);
		}

		/// <summary>
		/// color is a single int here, unlike FacadeLightingLdrRgbLogged below, which takes red,
		/// green and blue separately.
		/// </summary>
		public static void FacadeLightingLdrLogged( int sourceId, int destinationId, int maskId, int color, int mode, float intensity )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117550), sourceId, destinationId, maskId, mode, color, intensity));
			FacadeLightingLdr(sourceId, destinationId, maskId, color, mode, intensity);
		}

		public static void FacadeLightingLdrRgbLogged( int sourceId, int destinationId, int maskId, int red, int green, int blue, int mode, float intensity )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117669), sourceId, destinationId, maskId, red, green, mode, blue, intensity));
			FacadeLightingLdrRgb(sourceId,  destinationId,  maskId,  red,  green,  blue,  mode,  intensity);
		}

		//others

		public static void FacadeLightingRegisterImLogged( int imId, int sourceId, int maskId, int color, float intensity, byte[] mask=null )
		{
			// mask defaults to null and is left out of the message; a null array reaches the
			// native call as a null pointer.
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117813), imId, sourceId, maskId, color, intensity));
			FacadeLightingRegisterIm(imId, sourceId, maskId, color, intensity, mask);
		}

		/// <summary>
		/// mode defaults to 0 and mask to null. mode appears in the message but mask does not.
		/// </summary>
		public static void FacadeLightingRegisterImLdrLogged( int imId, int ldrId, float red, float green, float blue, float intensity, float gamma, byte mode = 0, byte[] mask = null )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(117928), imId, ldrId, red, green, blue, intensity, gamma, mode));
			FacadeLightingRegisterImLdr(imId, ldrId, red, green, blue, intensity, gamma, mode, mask);
		}

		public static void FacadeLightingCombineImsLdrLogged( int destinationId, int[] imIds, int count )
		{
			// FormatImId passes InvariantCulture, and a null imIds throws in Array.ConvertAll
			// before the combine runs.
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(118080), destinationId, string.Join(CA.P(45635), Array.ConvertAll(imIds, FormatImId)), count));
			FacadeLightingCombineImsLdr(destinationId, imIds, count);
		}

		public static void AddLdrsLogged( int destinationId, int firstId, int secondId )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(118181), destinationId, firstId, secondId));
			AddLdrs(destinationId, firstId, secondId);
		}

		public static void AddLdrLogged( int destinationId, int sourceId )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(118246), destinationId, sourceId));
			AddLdr(destinationId, sourceId);
		}

		public static void CopyLdrLogged( int destinationId, int sourceId )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(118295), destinationId, sourceId));
			CopyLdr(destinationId, sourceId);
		}

		public static void ResetLdrLogged( int ldrId )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(118346), ldrId));
			ResetLdr(ldrId);
		}

		/// <summary>
		/// mode defaults to 0. The source comes before the destination here, the reverse of
		/// CopyLdr.
		/// </summary>
		public static void BlurLdrLogged( int sourceId, int destinationId, int radius, int mode=0 )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(118385), sourceId, destinationId, radius, mode));
			BlurLdr(sourceId, destinationId, radius, mode);
		}

		/// <summary>
		/// mode defaults to 0 and, as in BlurLdrLogged, the source precedes the destination.
		/// </summary>
		public static void ImageResizeLdrLogged( int sourceId, int destinationId, int width, int height, int mode=0 )
		{
			Log(string.Format(CultureInfo.InvariantCulture, CA.P(118456), sourceId, destinationId, width, height, mode));
			ImageResizeLdr(sourceId, destinationId, width, height, mode);
		}

		//---transformation mode------

		public enum TransformationMode
		{
			/// <summary>
			/// Explicit values fix LinearEv at 0, so default(TransformationMode) is LinearEv. It is
			/// also the only value ApplyCatLdr acts on.
			/// </summary>
			LinearEv = 0,  //change linear EV
			Luminance = 1	//change luminance [cd/m^2]
		}

		//---helper functions------------

		static string FormatHdrId( int id )
		{
			// FormatHdrId, FormatLdrId and FormatSourceId produce identical text: the same
			// CA.P(118551) result followed by Convert.ToString(int), which uses the current
			// culture, so only a negative sign could vary by locale. Each fits the Converter<int,
			// string> that Array.ConvertAll expects.
			return CA.P(118551) + Convert.ToString(id);
		}

		static string FormatLdrId( int id )
		{
			return CA.P(118551) + Convert.ToString(id);
		}

		static string FormatFloat( float value )
		{
			// The invariant provider keeps a dot as the decimal separator, so 2.5f becomes "2.5",
			// which is then followed by the CA.P(118556) text.
			return Convert.ToString(value, CultureInfo.InvariantCulture) + CA.P(118556);
		}

		static string FormatSourceId( int id )
		{
			return CA.P(118551) + Convert.ToString(id);
		}

		static string FormatImId( int id )
		{
			// Unlike the other id formatters, this one passes InvariantCulture explicitly, so its
			// output does not depend on the current locale.
			return CA.P(118551) + Convert.ToString(id, CultureInfo.InvariantCulture);
		}
	};
}
