/*
 * Exposes the native hdrutil.dll image library to .NET through StdCall P/Invoke declarations,
 * grouped integer codes for status results, per-image parameters, pipeline control commands and
 * tone-mapping choices, and a set of thin public wrappers. Images stay inside the native library
 * and are referred to only by the int handles that the load and create calls return; those handles
 * are then passed to the parameter, data-access, pipeline and delete calls. Several entry points
 * are imported under underscore-prefixed names, so that a same-named public wrapper can format a
 * C#-style text line for the call, with handles written as imN, and hand it to Log before or after
 * forwarding. hdrExecutePipeline receives only two ints, so the sources, destination and control
 * values it works on are the ones left in the library by earlier set calls. IncorrectFileException
 * is a message-only exception type declared alongside the library class.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

namespace EULumdatReader
{
    /// <summary>
    /// Provides a wrap upon the HdrUtil lib functioanliesty.
    /// </summary>
    public static class HdrLibrary
    {
        #region Constants

        /// <summary>
        /// Status codes occupy one block starting at 0x8000, with a gap after 0x8007 before
        /// HP_NO_CLIP_MASK at 0x8010. They are declared uint, so comparing one against an int
        /// result such as hdrGetStatus promotes both sides to long before the comparison.
        /// </summary>
        public const uint HP_OK = 0x8000;
        public const uint HP_OUT_OF_MEMORY = 0x8001;
        public const uint HP_IMAGE_NOT_FOUND = 0x8002;
        public const uint HP_SOURCE_SIZE_MISMATCH = 0x8003;
        public const uint HP_DEST_SIZE_MISMATCH = 0x8004;
        public const uint HP_INCORRECT_ARGS = 0x8005;
        public const uint HP_INCORRECT_COMMAND = 0x8006;
        public const uint HP_IO_ERROR = 0x8007;
        public const uint HP_NO_CLIP_MASK = 0x8010;

        #endregion

        #region HDRI Params

        //single float
        public const int HDR_IMAGE_EXPOSURE_TIME = 0x1;
        /// <summary>
        /// These ids run from 0x1 to 0xc, with 0x4 unassigned, and go in the type argument of
        /// hdrImageSetParamf. The software header id below is sent as a string through
        /// hdrImageSetParams instead.
        /// </summary>
        public const int HDR_IMAGE_APERTURE = 0x2;
        public const int HDR_IMAGE_ISO_SPEED = 0x3;
        public const int HDR_IMAGE_EXPOSURE = 0x5;
        public const int HDR_IMAGE_LUM_COEF_X = 0x6;
        public const int HDR_IMAGE_LUM_COEF_Y = 0x7;
        public const int HDR_IMAGE_LUM_COEF_Z = 0x8;
        public const int HDR_IMAGE_CHANNEL_WEIGTH_X = 0x9;
        public const int HDR_IMAGE_CHANNEL_WEIGTH_Y = 0xa;
        public const int HDR_IMAGE_CHANNEL_WEIGTH_Z = 0xb;
        public const int HDR_IMAGE_CHANNEL_MAX_VALUE = 0xc;

        //single string
        public const int HDR_IMAGE_HEADER_SOFTWARE = 0xd;

        //readonly params (do not use)
        public const int HDR_IMAGE_MIN_LUMINANCE = 0xe;
        /// <summary>
        /// The read-only ids continue the same sequence up to 0x11.
        /// </summary>
        public const int HDR_IMAGE_MAX_LUMINANCE = 0xf;
        public const int HDR_IMAGE_MEAN_LUMINANCE = 0x10;
        public const int HDR_IMAGE_LOG_MEAN_LUMINANCE = 0x11;

        #endregion

        #region Command parameters

        /// <summary>
        /// Command ids start at 0x1000 and are passed as the command argument of
        /// hdrSetControlParami or hdrSetControlParamf, and read back with the matching
        /// hdrGetControlParam getter.
        /// </summary>
        public const int HP_CMDI_TMO_TYPE = 0x1000;

        public const int HP_CMDI_AUTO_MIN_LUMINANCE = 0x1001;
        public const int HP_CMDI_AUTO_MAX_LUMINANCE = 0x1002;
        public const int HP_CMDI_MARK_OUT_OF_RANGE = 0x1003; //0-disabled, 1-enabled

        /// <summary>
        /// These two ids are declared here but numerically follow the CAT block, taking 0x1019 and
        /// 0x101a after its last id of 0x1018.
        /// </summary>
        public const int HP_CDMF_MARK_OUT_OF_RANGE_MIN_LUMINANCE = 0x1019;
        public const int HP_CDMF_MARK_OUT_OF_RANGE_MAX_LUMINANCE = 0x101a;

        public const int HP_CMDI_INPUT_CLIPPING = 0x1004; //0-disabled, 1-enabled
        public const int HP_CMDI_MIN_COLOR = 0x1005;
        public const int HP_CMDI_MAX_COLOR = 0x1006;
        public const int HP_CMDI_CLIP_COLOR = 0x1007;

        public const int HP_CMDI_FALSE_COLOR_GEN = 0x1008;

        public const int HP_CMDI_MIN_DEST_WIDTH = 0x1009;
        public const int HP_CMDI_MIN_DEST_HEIGHT = 0x100a;
        public const int HP_CMDI_MAX_DEST_WIDTH = 0x100b;
        public const int HP_CMDI_MAX_DEST_HEIGHT = 0x100c;
            
        public const int HP_CMDI_GAMMA_CORRECTION = 0x100d; //0-disabled, 1-enabled

        public const int HP_CDMI_CORE_PIPELINE = 0x1011; //see HP_CDMF_TMO_xxx params

        //CAT conversion
        public const int HP_CMDI_CAT_TRANSFORM = 0x1012; //0-disabled, 1-enabled
        public const int HP_CDMF_CAT_REF_WHITE_POINT_X = 0x1013; //whitepoint's X for the data color space
        public const int HP_CDMF_CAT_REF_WHITE_POINT_Y = 0x1014; //whitepoint's Y for the data color space
        public const int HP_CDMF_CAT_REF_WHITE_POINT_Z = 0x1015; //whitepoint's Z for the data color space
        public const int HP_CDMF_CAT_DEST_WHITE_POINT_X = 0x1016; //whitepoint's X for the process/output color space (use HP_CMDI_CAT_TRANSFORM for setup)
        public const int HP_CDMF_CAT_DEST_WHITE_POINT_Y = 0x1017; //whitepoint's Y for the process/output color space (use HP_CMDI_CAT_TRANSFORM for setup) 
        public const int HP_CDMF_CAT_DEST_WHITE_POINT_Z = 0x1018; //whitepoint's Z for the process/output color space (use HP_CMDI_CAT_TRANSFORM for setup)

        //do not use these params from user code
        public const int HDR_IMAGE_CAT_TUNABLE_WHITE = 24;
        /// <summary>
        /// Written in decimal, these ids continue the image parameter numbering after
        /// HDR_IMAGE_LOG_MEAN_LUMINANCE (0x11, which is 17): the reference white point uses 18 to
        /// 20, the destination white point uses 21 to 23, and tunable white uses 24.
        /// </summary>
        public const int HDR_IMAGE_WHITE_POINT_X = 18;
        public const int HDR_IMAGE_WHITE_POINT_Y = 19;
        public const int HDR_IMAGE_WHITE_POINT_Z = 20;

        public const int HDR_IMAGE_WHITE_POINT_DEST_X = 21;
        public const int HDR_IMAGE_WHITE_POINT_DEST_Y = 22;
        public const int HDR_IMAGE_WHITE_POINT_DEST_Z = 23;

        public const int HP_CMDI_INTERMEDIATE_HDR = 0x100e; //image handler, -1 for destroying the intermediate image
        public const int HP_CMDI_INTERMEDIATE_HDR2 = 0x1011; //image handler, -1 for destroying the intermediate image

        #endregion
            
        #region TMO pipeline

        /// <summary>
        /// The operator values form a contiguous run from 0x2000 to 0x2008. HP_TMO_NONE is listed
        /// first but holds 0x2006, which lies between USER_DEFINED and
        /// PHOTOGRAPHIC_GLOBAL_MAX_WHITE.
        /// </summary>
        public const int HP_TMO_NONE = 0x2006;
        public const int HP_TMO_LINEAR = 0x2000;
        public const int HP_TMO_LOG = 0x2001;
        public const int HP_TMO_GAMMA = 0x2002;
        public const int HP_TMO_PHOTOGRAPHIC_GLOBAL = 0x2003;
        public const int HP_TMO_PHOTOGRAPHIC_LOCAL = 0x2004;
        public const int HP_TMO_USER_DEFINED = 0x2005;
        public const int HP_TMO_PHOTOGRAPHIC_GLOBAL_MAX_WHITE = 0x2007;
        public const int HP_TMO_LOG_CLAMP = 0x2008;

        /// <summary>
        /// Tone-mapping parameter ids start at 0x1100. 0x110a to 0x110f are not assigned, and
        /// HP_CMDF_TMO_MAX_WHITE (0x1111) is declared after the 0x1112 entry.
        /// </summary>
        public const int HP_CMDF_TMO_GAMMA = 0x1100;
        public const int HP_CMDF_TMO_ALPHA = 0x1101;
        public const int HP_CMDF_TMO_LOCAL_EPSILON = 0x1102;
        public const int HP_CMDF_TMO_LOCAL_PHI = 0x1103;
        public const int HP_CMDI_TMO_LOCAL_RANGES = 0x1104;
        public const int HP_CMDF_MIN_LUMINANCE = 0x1105;
        public const int HP_CMDF_MAX_LUMINANCE = 0x1106;
        public const int HP_CMDF_PROGRESS_BAR = 0x1107;
        public const int HP_CMDF_TMO_CLAMP_MIN = 0x1108;
        public const int HP_CMDF_TMO_CLAMP_MAX = 0x1109;
        public const int HP_CMDF_TMO_SATURATION = 0x1110;

        public const int HP_CDMI_TMO_GAMMA_COLOR_CORRECTION = 0x1112;
        public const int HP_CMDF_TMO_MAX_WHITE = 0x1111;

        #endregion

        public static string Logtext = "";

        #region Logging
        /// <summary>
        /// Every wrapper in the access region passes exactly one formatted line here per call,
        /// except hdrApplyCATLDR, which does not call it.
        /// </summary>
        public static void Log(string s)
        {
        }
        #endregion

        #region REPLACED

        /// <summary>
        /// The width and height getters come in HDR and LDR pairs. Each takes the handle returned
        /// by the matching create or load call and passes it straight through with no check on this
        /// side.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrGetHeightHDR(int handle);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrGetHeightLDR(int handle);

        /// <summary>
        /// Takes no handle, so the value it returns reflects library-wide state rather than a
        /// single image.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrGetStatus();

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrGetWidthHDR(int handle);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrGetWidthLDR(int handle);

        /// <summary>
        /// The mask is a raw pointer, so callers need an unsafe context and must keep that memory
        /// fixed for the duration of the call.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern float hdrGetLuminanceAverage(int hdr, char* mask);

        /// <summary>
        /// lum is a blittable float array. The marshaler pins it and passes its address, so the
        /// values the library writes into it are visible in the caller's array after the call
        /// returns.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern void hdrGetLuminanceMinMax(int hdr, char* mask, float[] lum);

        /// <summary>
        /// x and y are forwarded unchecked; no bounds test against the image size happens on the
        /// managed side.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern float hdrGetPixelLuminanceHDR(int dest, int x, int y);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern float hdrGetPixelLuminanceLDR(int dest, int x, int y);
            
        #region Color Space Conversion

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrTransform_sRGB2Linear(int hdr);

        #endregion

        #region REPLACED
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern float hdrGetProgress();

        /// <summary>
        /// The min and max counts come back through the two int pointers. The apply, delete and
        /// mark-edge calls below take no mask argument, so the mask created here is held inside the
        /// library between these calls.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern void hdrCreateLuminanceMask(int hdr, float lum_min, float lum_max, int* cc_min, int* cc_max);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrApplyLuminanceMask(int ldr, int col_min, int col_max, int edge_col_min, int edge_col_max);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrDeleteLuminanceMask();

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrMarkEdgeLuminanceMask(int x_pos, int y_pos);

        #endregion

        /// <summary>
        /// These take no arguments and toggle a setting held in the library, not in this class.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrSetDebugMode();

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrResetDebugMode();

        /// <summary>
        /// No CharSet is given here or on any other string import, so string arguments are
        /// marshaled as ANSI by default. Path characters outside the system code page may therefore
        /// not arrive intact.
        /// </summary>
        [Obsolete]
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrLoadRgbe(string name);

        /// <summary>
        /// The size argument is passed separately because only the address of the pinned array
        /// reaches native code. It therefore must not exceed data.Length.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrMemoryLoadRgbe")]
        public static extern int _hdrMemoryLoadRgbe(byte[] data, int size);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrLoadHDRFromMemory")]
        public static extern int _hdrLoadHDRFromMemory(byte[] data, int size);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrLoadBmp(string name);

        /// <summary>
        /// Only the dimensions and the raw address cross the boundary. The buffer must stay valid
        /// for the whole call and hold pixel data for width by height pixels, since nothing here
        /// checks its length.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrCreateHDRFromRaw(int width, int height, IntPtr ptr);

        /// <summary>
        /// The RGBA and ARGB variants have the same signature. Passing a buffer to the wrong
        /// variant is not detected on this side.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrCreateHDRFromRGBABitmap(int width, int height, IntPtr data);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrCreateHDRFromARGBBitmap(int width, int height, IntPtr data);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrCreateHDR")]
        public static extern int _hdrCreateHDR(int width, int height);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrCreateLDRFromRaw(int width, int height, IntPtr ptr);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrCreateLDRFromRGBABitmap(int width, int height, IntPtr ptr);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrCreateLDRFromARGBBitmap(int width, int height, IntPtr ptr);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrCreateLDR")]
        public static extern int _hdrCreateLDR(int width, int height);

        /// <summary>
        /// count tells the library how many handles to read from the pinned ptr array, so it must
        /// not be larger than ptr.Length.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrDeleteHDR")]
        public static extern void _hdrDeleteHDR(int[] ptr, int count);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrDeleteLDR")]
        public static extern void _hdrDeleteLDR(int[] ptr, int count);

        /// <summary>
        /// The returned pointer is handed back unchanged, without copying into managed memory.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrGetLDRAsARGBData")]
        public static extern IntPtr _hdrGetLDRAsARGBData(int handle);

        /// <summary>
        /// Of the data getters, only this one reports a byte count, through size. The others return
        /// a bare pointer, so the length has to be worked out from the image dimensions.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern IntPtr hdrGetLDRAsBitmap(int handle, out int size);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern IntPtr hdrGetLDRAsRGBAData(int handle);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern IntPtr hdrGetHDRData(int handle);

        /// <summary>
        /// The file name comes first and the image handle second here, which is the opposite order
        /// from hdrSaveRgbe below.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrSaveHDR(string file_name, int hdr_img);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrLoadHDR")]
        public static extern int _hdrLoadHDR(string file_name);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrSaveRgbe(string fileName, int handle);

        /// <summary>
        /// hdrGetPPMWidth and hdrGetPPMHeight read the dimensions from the file by name. This lets
        /// a caller pick a row_start and row_end range before loading a block.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrLoadPPMBlock(string fileName, int row_start, int row_end);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrGetPPMWidth(string fileName);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrGetPPMHeight(string fileName);

        /// <summary>
        /// type is one of the HDR_IMAGE_ ids declared above. The float and string variants are kept
        /// apart because each marshals val differently.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrImageSetParamf")]
        public static extern int _hdrImageSetParamf(int handler, int type, float val);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrImageSetParams")]
        public static extern int _hdrImageSetParams(int handler, int type, string val);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrImageSetExposureHDR(int hdr, float exposure);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrImageSetLuminanceCoefHDR(int hdr, float coefR, float coefG, float coefB);

        /// <summary>
        /// Compute the histogram from HDR image data
        /// </summary>
        /// <param name="hdr">HDR image handle</param>
        /// <param name="mask">optional, interactive mask</param>
        /// <param name="noBins">number of histogram entries/bins over the [min, max] range; max 4096</param>
        /// <param name="lumMin">-1.0f for auto detection </param>
        /// <param name="lumMax">-1.0f for auto detection </param>
        /// <param name="bufOut">buffer of size noBins with the histogram data</param>
        /// <param name="lumOut">buffer of size noBins with the luminance values at bin entries</param>
        /// <param name="param2">the luminance mode: 1 - (L), 2 - max(R, G, B), 3 - (0.21*R + 0.72*G + 0.07*B), 4 - (0.30*R + 0.59*G + 0.11*B) </param>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern void hdrImageComputeHistogramHDR(int hdr, char *mask, int noBins, float lumMin, float lumMax, int[] bufOut, int[] bufR, int[] bufG, int[] bufB, float[] lumOut, int param2);

        /// <summary>
        /// These two imports are private and are reached only through hdrApplyCAT and
        /// hdrApplyCATLDR. Those wrappers turn the WhitePoint enum into the reference string "D65"
        /// or "E".
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrApplyCAT")]
        private static extern void _hdrApplyCAT(int hdr, string wp_ref, float[] wp_dest);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrApplyCATLDR")]
        private static extern void _hdrApplyCATLDR(int ldr, string wp_ref, float[] wp_dest);

        /// <summary>
        /// ptr, xpos and ypos are parallel arrays indexed together, each needing at least count
        /// entries.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrCombineHDR(int dest, int[] ptr, int[] xpos, int[] ypos, int count);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrImageResizeHDR(int dest, int src, int newWidth, int newHeight, int renderHint);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrImageCrop4HDR(int src);

        /// <summary>
        /// lumLUT and colorLUT are parallel tables of lutSize entries each. gammaCorrection and
        /// falseColors go across as plain ints.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrReconstructHDR(int dest, int src, int falseColors, float[] lumLUT, int[] colorLUT, int lutSize, int gammaCorrection);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrInspirerReconstructHDR(int dest, int source, int falseColors, float[] lumLUT, int[] colorLUT, int lutSize, int gammaCorrection);

        /// <summary>
        /// err is written by the library through a pointer, so the caller must pass the address of
        /// a local float from an unsafe block.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern int hdrDialuxReconstructHDR(int destHDR, int falseColors, int gammaCorrection, byte[] mask, float[] lumLUT, int[] colorLUT, int lutSize, float accuracy, float *err);

        /// <summary>
        /// The handle list and count are read under the same pinned-array rule as the delete calls.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrSetSource")]
        public static extern void _hdrSetSource(int[] ptr, int count);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrSetDestination")]
        public static extern void _hdrSetDestination(int handle);

        /// <summary>
        /// lumLUT and colorLUT pair up entry by entry, with count entries taken from each.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrSetFalseColorLUT(float[] lumLUT, int[] colorLUT, int count);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrSetChannelWeight")]
        public static extern void _hdrSetChannelWeight(int handle, float ch1, float ch2, float ch3);

        /// <summary>
        /// x and y are paired points of the curve, read size entries deep.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrSetCompressionCurve(float[] x, float[] y, int size);

        /// <summary>
        /// The mask bytes are passed without any length, so the array must already be the size the
        /// library expects.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void hdrSetClipMask(byte[] data);

        /// <summary>
        /// Only the two setters have logging wrappers. hdrGetControlParamf and hdrGetControlParami
        /// below are called directly, so reads of control values never produce a log line.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrSetControlParamf")]
        public static extern void _hdrSetControlParamf(int command, float value);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrSetControlParami")]
        public static extern void _hdrSetControlParami(int command, int value);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern float hdrGetControlParamf(int command);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int hdrGetControlParami(int command);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrExecutePipeline")]
        public static extern void _hdrExecutePipeline(int windowX, int windowY);

        /// <summary>
        /// Takes no handle, so the luminance comes from pipeline state held in the library rather
        /// than from a named image.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern float hdrPipelineGetPixelLuminance(int x, int y);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrSetIntermediateHDR")]
        public static extern void _hdrSetIntermediateHDR(int handle);

        /// <summary>
        /// The per-exposure arrays exp_time, aperture and iso_speed run parallel to ldr_list, each
        /// with count entries.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        [Obsolete]
        public static extern int hdrLDR2HDRLinear(int[] ldr_list, float[] exp_time, float[] aperture, float[] iso_speed, int count);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        [Obsolete]
        public static extern float hdrLDR2HDRGetProgress();

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        [Obsolete]
        public static extern void hdrLDR2HDRComputeResponse(int[] ldr_list, float[] exp_time, float[] aperture, float[] iso_speed, int count, int poly_degree, float[,] inv_response);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        [Obsolete]
        public static extern int hdrLDR2HDRWithResponse(int[] ldr_list, float[] exp_time, float[] aperture, float[] iso_speed, int count, float[,] inv_response, int response_type);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        [Obsolete]
        public unsafe static extern int hdrLMComputeLuminanceLDR(int ldr, float exposure_time, float aperture, float iso_speed, float *[] inv_resp, int cc, float scale);
        
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        [Obsolete]
        public static extern int hdrLMComputeLuminanceHDR(int hdr_in, float exposure_time, float aperture, float iso_speed, float scale);

        /// <summary>
        /// in_luma is an array of float pointers, each pointing at memory the caller keeps fixed
        /// during the call. in_cc gives the entry count alongside in_luminance.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern void hdrLMSetOECF(float *[] in_luma, float[] in_luminance, int in_cc, float ref_exposure_time, float ref_aperture, float ref_iso_speed);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern void hdrLMGetResponsePolynomial(int[] ldr_list, float[] exp_time, float[] aperture, float[] iso_speed, int count, float *[] inv_resp);

        /// <summary>
        /// The three exposure lists run parallel to hdr_in_list with count entries each. The
        /// residual error is written through err.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern int hdrLMComputeLuminanceHDRMulti(int hdr_out, int[] hdr_in_list, int count, float accuracy, float[] exposure_time_list, float[] aperture_list, float[] iso_speed_list, float scale, float *err);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public unsafe static extern int hdrLMComputeLuminanceLDRMulti(int hdr_out, int[] ldr_list, int count, float accuracy, float[] exposure_time_list, float[] aperture_list, float[] iso_speed_list, float *[] inv_resp, int cc, float scale, float* err);

        /// <summary>
        /// Uses the same argument layout as hdrLMComputeLuminanceHDRMulti, so an existing call can
        /// switch between the two without reordering its arguments.
        /// </summary>
        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrLMComputeLuminanceOECFMultiHDR")]
        public unsafe static extern int hdrLMComputeLuminanceOECFMultiHDR(int hdr_out, int[] hdr_in_list, int count, float accuracy, float[] exposure_time_list, float[] aperture_list, float[] iso_speed_list, float scale, float *err);

        [DllImport("hdrutil.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "hdrLMComputeLuminanceOECFMultiLDR")]
        public unsafe static extern int hdrLMComputeLuminanceOECFMultiLDR(int hdr_out, int[] ldr_in_list, int count, float accuracy, float[] exposure_time_list, float[] aperture_list, float[] iso_speed_list, float scale, float* err);


        #region access

        /// <summary>
        /// The native call runs first because the log line embeds the returned handle. The byte
        /// contents never reach the log: a literal empty initializer is written instead. For
        /// example, size 1024 returning 7 logs int im7 = _hdrMemoryLoadRgbe(new byte[] {}, 1024);
        /// // 7.
        /// </summary>
        public static int hdrMemoryLoadRgbe(byte[] data, int size)
        {
            int im = _hdrMemoryLoadRgbe(data, size);
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "int im{2} = _hdrMemoryLoadRgbe({0}, {1}); // {2}", "new byte[] {" + "}", size, im));
            return im;
        }

        /// <summary>
        /// Follows the same pattern as hdrMemoryLoadRgbe, and the logged line keeps the underscore
        /// entry name rather than the public one.
        /// </summary>
        public static int hdrLoadHDRFromMemory(byte[] data, int size)
        {
            int im = _hdrLoadHDRFromMemory(data, size);
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "int im{2} = _hdrLoadHDRFromMemory({0}, {1}); // {2}", "new byte[] {" + "}", size, im));
            return im;
        }

        /// <summary>
        /// Creates first, then logs with the new handle used as both the variable suffix and the
        /// trailing value. For example, 640 by 480 returning 3 logs int im3 = hdrCreateHDR(640,
        /// 480); // 3.
        /// </summary>
        public static int hdrCreateHDR(int width, int height)
        {
            int im = _hdrCreateHDR(width, height);
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "int im{2} = hdrCreateHDR({0}, {1}); // {2}", width, height, im));
            return im;
        }

        /// <summary>
        /// Follows the LDR counterpart of the same pattern. Unlike the memory loaders, this logged
        /// line uses the public name without the underscore.
        /// </summary>
        public static int hdrCreateLDR(int width, int height)
        {
            int im = _hdrCreateLDR(width, height);
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "int im{2} = hdrCreateLDR({0}, {1}); // {2}", width, height, im));
            return im;
        }

        /// <summary>
        /// The line is built before the native delete. A null ptr therefore makes Array.ConvertAll
        /// throw ArgumentNullException, and nothing is deleted. With {3, 5} and count 2 it logs
        /// hdrDeleteHDR([im3, im5], 2);. count is written as given and never compared with
        /// ptr.Length.
        /// </summary>
        public static void hdrDeleteHDR(int[] ptr, int count)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrDeleteHDR([{0}], {1});", String.Join(", ", Array.ConvertAll<int, string>(ptr, (a) => { return "im" + Convert.ToString(a); })), count));
            _hdrDeleteHDR(ptr, count);
        }

        public static void hdrDeleteLDR(int[] ptr, int count)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrDeleteLDR([{0}], {1});", String.Join(", ", Array.ConvertAll<int, string>(ptr, (a) => { return "im" + Convert.ToString(a); })), count));
            _hdrDeleteLDR(ptr, count);
        }

        /// <summary>
        /// The pointer appears in the log through IntPtr formatting as a plain number, after the
        /// native call has produced it.
        /// </summary>
        public static IntPtr hdrGetLDRAsARGBData(int handle)
        {
            IntPtr res = _hdrGetLDRAsARGBData(handle);
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrGetLDRAsARGBData(im{0}); // {1}", handle, res));
            return res;
        }


        /// <summary>
        /// The path is written inside a C# verbatim string so backslashes need no escaping. For
        /// example, scene.hdr returning 2 logs int im2 = hdrLoadHDR(@"scene.hdr"); // 2.
        /// </summary>
        public static int hdrLoadHDR(string file_name)
        {
            int im = _hdrLoadHDR(file_name);
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "int im{1} = hdrLoadHDR(@\"{0}\"); // {1}", file_name, im));
            return im;
        }

        /// <summary>
        /// The log happens before the native call. InvariantCulture keeps a period as the decimal
        /// mark in every locale, so 0.25 on image 4 with type 5 logs hdrImageSetParamf(im4, 5,
        /// 0.25f);. The type is logged as its number, not as a constant name.
        /// </summary>
        public static int hdrImageSetParamf(int handler, int type, float val)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrImageSetParamf(im{0}, {1}, {2}f);", handler, type, val));
            return _hdrImageSetParamf(handler, type, val);
        }

        /// <summary>
        /// val is inserted into the line as is, with no quotes around it.
        /// </summary>
        public static int hdrImageSetParams(int handler, int type, string val)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrImageSetParams(im{0}, {1}, {2});", handler, type, val));
            return _hdrImageSetParams(handler, type, val);
        }

        /// <summary>
        /// Each member corresponds to one reference string that the CAT wrappers pass to native
        /// code.
        /// </summary>
        public enum WhitePoint
        {
            D65,
            E
        }

        /// <summary>
        /// The line is logged before the switch runs. A WhitePoint cast from an integer outside D65
        /// and E is still logged, but then reaches no native call. A null wp_dest throws from
        /// Array.ConvertAll first. With {0.5f, 1f} the list logs as [0.5f, 1f].
        /// </summary>
        public static void hdrApplyCAT(int hdr, WhitePoint wp_ref, float[] wp_dest)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrApplyCAT(im{0}, {1}, [{2}]);", hdr, wp_ref, String.Join(", ", Array.ConvertAll<float, string>(wp_dest, (a) => { return Convert.ToString(a, CultureInfo.InvariantCulture) + "f"; }))));

            switch (wp_ref)
            {
                case WhitePoint.D65:
                    _hdrApplyCAT(hdr, "D65", wp_dest);
                    break;

                case WhitePoint.E:
                    _hdrApplyCAT(hdr, "E", wp_dest);
                    break;
            }
        }

        public static void hdrApplyCATLDR(int ldr, WhitePoint wp_ref, float[] wp_dest)
        {
            // D65 and E are forwarded here, and no log line is written. For any other WhitePoint the
            // method returns without touching the image.
            switch (wp_ref)
            {
                case WhitePoint.D65:
                    _hdrApplyCATLDR(ldr, "D65", wp_dest);
                    break;

                case WhitePoint.E:
                    _hdrApplyCATLDR(ldr, "E", wp_dest);
                    break;
            }
        }

        /// <summary>
        /// Handles are logged as imN before the library receives the list. As with the delete
        /// wrappers, a null ptr throws before the native call.
        /// </summary>
        public static void hdrSetSource(int[] ptr, int count)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrSetSource([{0}], {1});", String.Join(", ", Array.ConvertAll<int, string>(ptr, (a) => { return "im" + Convert.ToString(a); })), count));
            _hdrSetSource(ptr, count);
        }

        /// <summary>
        /// A handle of -1 is logged as im-1 and forwarded unchanged.
        /// </summary>
        public static void hdrSetDestination(int handle)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrSetDestination(im{0});", handle));
            _hdrSetDestination(handle);
        }
            
        /// <summary>
        /// All three weights are formatted with InvariantCulture and an f suffix. For example, 0.2,
        /// 0.7 and 0.1 appear as 0.2f, 0.7f, 0.1f.
        /// </summary>
        public static void hdrSetChannelWeight(int handle, float ch1, float ch2, float ch3)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrSetChannelWeight(im{0}, {1}f, {2}f, {3}f);", handle, ch1, ch2, ch3));
            _hdrSetChannelWeight(handle, ch1, ch2, ch3);
        }

        /// <summary>
        /// The command is logged as a decimal int. For example, HP_CMDF_TMO_GAMMA (0x1100) with 2.2
        /// logs hdrSetControlParamf(4352, 2.2f);.
        /// </summary>
        public static void hdrSetControlParamf(int command, float value)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrSetControlParamf({0}, {1}f);", command, value));
            _hdrSetControlParamf(command, value);
        }

        /// <summary>
        /// For example, HP_CMDI_TMO_TYPE (0x1000) with HP_TMO_LINEAR (0x2000) logs
        /// hdrSetControlParami(4096, 8192);.
        /// </summary>
        public static void hdrSetControlParami(int command, int value)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrSetControlParami({0}, {1});", command, value));
            _hdrSetControlParami(command, value);
        }

        /// <summary>
        /// x and y are forwarded as the pipeline's windowX and windowY, after the log line is
        /// written.
        /// </summary>
        public static void hdrExecutePipeline(int x, int y)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrExecutePipeline({0}, {1});", x, y));
            _hdrExecutePipeline(x, y);
        }

        /// <summary>
        /// The handle is logged with the im prefix even when it is -1, which appears as im-1.
        /// </summary>
        public static void hdrSetIntermediateHDR(int handle)
        {
            HdrLibrary.Log(String.Format(CultureInfo.InvariantCulture, "hdrSetIntermediateHDR(im{0});", handle));
            _hdrSetIntermediateHDR(handle);
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// The single constructor passes the message to Exception. This type declares no parameterless
    /// or inner-exception constructor.
    /// </summary>
    public class IncorrectFileException : Exception
    {
        public IncorrectFileException(string message)
            : base(message)
        {
        }
    }
}
