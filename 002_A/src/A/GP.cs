/*
 * Encodes a sequence of GDI+ bitmaps into a Windows Media video file through the Windows Media
 * Format writer. The constructor builds a one-stream video profile, using a codec picked by name
 * and variable-bitrate settings, then creates the writer, finds its video input and sets the
 * output file. The first MP call fixes the uncompressed RGB input format from that bitmap and
 * begins writing. Each MP call copies the pixels bottom-up into a writer sample and writes it one
 * or more times, with timestamps derived from a running sample count. DP ends writing and releases
 * the COM objects, and the finalizer also calls it.
 */
namespace A
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Text;
    using WindowsMediaLib;
    using WindowsMediaLib.Defs;

    public sealed class GP
    {
        /// <summary>
        /// Frames per second, used for the input format's frame duration, for sample timestamps and
        /// for the duration in N.
        /// </summary>
        private int frameRate;
        private string fileName;
        /// <summary>
        /// Frames written so far, raised by P after each successful MP call; it can also be set
        /// through K.
        /// </summary>
        private int frameCount;
        private bool flag;
        /// <summary>
        /// Set by StartWriting after BeginWriting succeeds, so the input format is set only once
        /// and DP knows whether EndWriting is needed.
        /// </summary>
        private bool isWriting;
        /// <summary>
        /// Index of the writer input whose type is video, or -1 until OpenWriter finds one.
        /// </summary>
        private int videoInputIndex;
        /// <summary>
        /// Samples written since the writer was opened. Each timestamp is derived from this count,
        /// so integer rounding does not build up from frame to frame.
        /// </summary>
        private int sampleCount;
        /// <summary>
        /// Presentation time in milliseconds of the next sample to write.
        /// </summary>
        private long sampleTimeMs;
        /// <summary>
        /// Input properties of the video input. StartWriting changes them and hands them back to
        /// the writer.
        /// </summary>
        private IWMInputMediaProps inputProps;
        private IWMWriter writer;

        [DllImport("Kernel32.dll", EntryPoint="RtlMoveMemory")]
        private static extern void MoveMemory(IntPtr destination, IntPtr source, [MarshalAs(UnmanagedType.U4)] int length);

        [DllImport("WindowsMediaHelper.dll", EntryPoint="SetupVBR")]
        private static extern int SetupVbr(IWMPropertyVault vault, int quality);

        /// <summary>
        /// Builds the encoding profile and then opens the writer with it. If either step throws, no
        /// object is returned. OpenWriter releases what it acquired before rethrowing.
        /// </summary>
        public GP(string fileName, int frameRate, int quality, int width, int height)
        {
            this.frameRate = frameRate;
            this.fileName = fileName;
            this.frameCount = 0;
            IWMProfile profile = this.CreateProfile(quality, width, height, frameRate);
            this.OpenWriter(fileName, profile);
        }

        ~GP()
        {
            this.DP();
        }

        /// <summary>
        /// Ends writing if it started, then drains the reference count of each held COM object to
        /// zero and clears the field. Because the fields are cleared and isWriting is reset, a
        /// second call does nothing.
        /// </summary>
        public void DP()
        {
            if (this.isWriting)
            {
                if (this.writer != null)
                {
                    this.writer.EndWriting();
                }
                this.isWriting = false;
            }
            if (this.inputProps != null)
            {
                while (Marshal.ReleaseComObject(this.inputProps) > 0)
                {
                }
                this.inputProps = null;
            }
            if (this.writer != null)
            {
                while (Marshal.ReleaseComObject(this.writer) > 0)
                {
                }
                this.writer = null;
            }
        }

        /// <summary>
        /// Builds a Windows Media 9 profile with one video stream. The stream uses format 0 of the
        /// codec whose name matches the string from CA.P, and has the given quality, frame size and
        /// rate, plus variable-bitrate settings applied through the helper library. Every COM
        /// interface obtained here is released in the finally block, except the returned profile.
        /// </summary>
        private IWMProfile CreateProfile(int quality, int width, int height, int rate)
        {
            IWMProfileManager profileManager = null;
            IWMProfileManager2 profileManager2 = null;
            IWMCodecInfo3 codecInfo = null;
            IWMProfile profile = null;
            IWMStreamConfig streamConfig = null;
            IWMVideoMediaProps videoProps = null;
            IWMPropertyVault propertyVault = null;
            AMMediaType mediaType = new AMMediaType();
            VideoInfoHeader videoInfo = null;
            int hr = 0;
            try
            {
                try
                {
                    hr = WMUtils.WMCreateProfileManager(out profileManager);
                    WMError.ThrowExceptionForHR(hr);
                    profileManager2 = profileManager as IWMProfileManager2;
                    hr = profileManager2.SetSystemProfileVersion(WMVersion.V9_0);
                    WMError.ThrowExceptionForHR(hr);
                    codecInfo = profileManager as IWMCodecInfo3;
                    int codecCount;
                    hr = codecInfo.GetCodecInfoCount(MediaType.Video, out codecCount);
                    WMError.ThrowExceptionForHR(hr);
                    int codecIndex = -1;
                    // The loop does not stop at a match, so if several codecs share the name, the
                    // last index wins.
                    for (int i = 0; i < codecCount; i++)
                    {
                        StringBuilder codecName = new StringBuilder(100);
                        int nameLength = 100;
                        hr = codecInfo.GetCodecName(MediaType.Video, i, codecName, ref nameLength);
                        WMError.ThrowExceptionForHR(hr);
                        if (codecName.ToString() == CA.P(7921))
                        {
                            codecIndex = i;
                        }
                    }
                    if (codecIndex >= 0)
                    {
                        hr = codecInfo.GetCodecFormat(MediaType.Video, codecIndex, 0, out streamConfig);
                        WMError.ThrowExceptionForHR(hr);
                    }
                    else
                    {
                        throw new HS(CA.P(7964));
                    }
                    // The profile starts empty, and the only stream it gets is the one added at
                    // the end of this method.
                    hr = profileManager2.CreateEmptyProfile(WMVersion.V9_0, ref profile);
                    WMError.ThrowExceptionForHR(hr);
                    hr = streamConfig.SetStreamName(CA.P(8037));
                    WMError.ThrowExceptionForHR(hr);
                    hr = streamConfig.SetConnectionName(CA.P(8048));
                    WMError.ThrowExceptionForHR(hr);
                    hr = streamConfig.SetStreamNumber((short) 1);
                    WMError.ThrowExceptionForHR(hr);
                    // A bitrate of 0 and a buffer window of -1 come before SetQuality and the
                    // variable-bitrate setup done by SetupVbr further down.
                    hr = streamConfig.SetBitrate(0);
                    WMError.ThrowExceptionForHR(hr);
                    hr = streamConfig.SetBufferWindow(-1);
                    WMError.ThrowExceptionForHR(hr);
                    videoProps = streamConfig as IWMVideoMediaProps;
                    hr = videoProps.SetQuality(quality);
                    WMError.ThrowExceptionForHR(hr);
                    uint mediaTypeSize = 0;
                    // Two-call pattern: with a null buffer the call only reports the size needed,
                    // and the second call fills a buffer of that size.
                    hr = videoProps.GetMediaType(IntPtr.Zero, ref mediaTypeSize);
                    WMError.ThrowExceptionForHR(hr);
                    IntPtr mediaTypeBuffer = Marshal.AllocCoTaskMem((int) mediaTypeSize);
                    hr = videoProps.GetMediaType(mediaTypeBuffer, ref mediaTypeSize);
                    mediaType = (AMMediaType) Marshal.PtrToStructure(mediaTypeBuffer, typeof(AMMediaType));
                    // The format block is copied into a managed VideoInfoHeader, so edits to it
                    // only take effect once SetMediaType receives a pointer to it.
                    videoInfo = (VideoInfoHeader) Marshal.PtrToStructure(mediaType.formatPtr, typeof(VideoInfoHeader));
                    videoInfo.SrcRect = new Rectangle(0, 0, width, height);
                    videoInfo.TargetRect = new Rectangle(0, 0, width, height);
                    videoInfo.BmiHeader.Width = width;
                    videoInfo.BmiHeader.Height = height;
                    // Frame duration in 100-nanosecond units, 10,000,000 divided by the rate. For
                    // example, 25 fps gives 400,000 (40 ms). A rate of 0 throws
                    // DivideByZeroException.
                    videoInfo.AvgTimePerFrame = 0x989680 / rate;
                    videoInfo.BitRate = 1;
                    // The header is pinned so formatPtr can hold a stable address to it while
                    // SetMediaType reads it. The handle is freed right after that call.
                    GCHandle handle = GCHandle.Alloc(videoInfo, GCHandleType.Pinned);
                    try
                    {
                        mediaType.formatPtr = handle.AddrOfPinnedObject();
                        hr = videoProps.SetMediaType(mediaType);
                        WMError.ThrowExceptionForHR(hr);
                    }
                    finally
                    {
                        handle.Free();
                    }
                    // Maximum key-frame spacing of 10,000,000 units of 100 ns, which is one
                    // second.
                    hr = videoProps.SetMaxKeyFrameSpacing(0x989680L);
                    WMError.ThrowExceptionForHR(hr);
                    propertyVault = streamConfig as IWMPropertyVault;
                    hr = GP.SetupVbr(propertyVault, quality);
                    WMError.ThrowExceptionForHR(hr);
                    hr = profile.AddStream(streamConfig);
                    WMError.ThrowExceptionForHR(hr);
                }
                catch (DllNotFoundException exception)
                {
                    throw new HS(exception.Message, exception);
                }
            }
            finally
            {
                if (profileManager != null)
                {
                    while (Marshal.ReleaseComObject(profileManager) > 0)
                    {
                    }
                    profileManager = null;
                }
                if (profileManager2 != null)
                {
                    while (Marshal.ReleaseComObject(profileManager2) > 0)
                    {
                    }
                    profileManager2 = null;
                }
                if (codecInfo != null)
                {
                    while (Marshal.ReleaseComObject(codecInfo) > 0)
                    {
                    }
                    codecInfo = null;
                }
                if (streamConfig != null)
                {
                    while (Marshal.ReleaseComObject(streamConfig) > 0)
                    {
                    }
                    streamConfig = null;
                }
                if (propertyVault != null)
                {
                    while (Marshal.ReleaseComObject(propertyVault) > 0)
                    {
                    }
                    videoProps = null;
                }
                if (videoProps != null)
                {
                    while (Marshal.ReleaseComObject(videoProps) > 0)
                    {
                    }
                    videoProps = null;
                }
            }
            return profile;
        }

        /// <summary>
        /// Creates the writer, applies the profile and looks for the input whose media type is
        /// video, keeping its properties in inputProps. It then sets the output file name. On any
        /// failure DP releases the partial state before the exception is rethrown. The profile
        /// argument is released here in all cases, so the caller must not use it afterwards.
        /// </summary>
        private void OpenWriter(string fileName, IWMProfile profile)
        {
            int hr;
            Guid guid;
            int cInputs = 0;
            IWMProfileManager profileManager = null;
            this.videoInputIndex = -1;
            this.sampleCount = 0;
            this.sampleTimeMs = 0L;
            this.writer = null;
            this.inputProps = null;
            this.isWriting = false;
            try
            {
                hr = WMUtils.WMCreateWriter(IntPtr.Zero, out this.writer);
                Marshal.ThrowExceptionForHR(hr);
                hr = this.writer.SetProfile(profile);
                Marshal.ThrowExceptionForHR(hr);
                hr = this.writer.GetInputCount(out cInputs);
                Marshal.ThrowExceptionForHR(hr);
                this.videoInputIndex = -1;
                // The search stops at the first video input, so inputProps keeps the properties of
                // that input.
                for (int i = 0; i < cInputs; i++)
                {
                    hr = this.writer.GetInputProps(i, out this.inputProps);
                    Marshal.ThrowExceptionForHR(hr);
                    hr = this.inputProps.GetType(out guid);
                    Marshal.ThrowExceptionForHR(hr);
                    if (guid == MediaType.Video)
                    {
                        this.videoInputIndex = i;
                        break;
                    }
                }
                if (this.videoInputIndex == -1)
                {
                    throw new QS(CA.P(8079));
                }
                hr = this.writer.SetOutputFilename(fileName);
                Marshal.ThrowExceptionForHR(hr);
            }
            catch
            {
                this.DP();
                throw;
            }
            finally
            {
                if (profile != null)
                {
                    while (Marshal.ReleaseComObject(profile) > 0)
                    {
                    }
                    profile = null;
                }
                if (profileManager != null)
                {
                    while (Marshal.ReleaseComObject(profileManager) > 0)
                    {
                    }
                    profileManager = null;
                }
            }
        }

        /// <summary>
        /// Writes the bitmap for a single frame slot.
        /// </summary>
        public void MP(Bitmap F)
        {
            this.MP(F, 1);
        }

        /// <summary>
        /// Writes bitmap F as P consecutive frames, so a still image can be held for P frame
        /// durations. The first call also fixes the input format and starts writing. The pixels are
        /// copied into one sample, and that same sample is written P times.
        /// </summary>
        public void MP(Bitmap F, int P)
        {
            int hr = 0;
            INSSBuffer ppSample = null;
            Rectangle rect = new Rectangle(0, 0, F.Width, F.Height);
            if (!this.isWriting)
            {
                this.StartWriting(F);
            }
            BitmapData bitmapdata = F.LockBits(rect, ImageLockMode.ReadOnly, F.PixelFormat);
            try
            {
                // Stride may be negative for bottom-up bitmaps, so the absolute value is used. For
                // example, a stride of -1920 and a height of 480 give 921,600 bytes.
                int cbBuffer = Math.Abs((int) (bitmapdata.Stride * bitmapdata.Height));
                hr = this.writer.AllocateSample(cbBuffer, out ppSample);
                Marshal.ThrowExceptionForHR(hr);
                IntPtr buffer;
                hr = ppSample.GetBuffer(out buffer);
                Marshal.ThrowExceptionForHR(hr);
                this.CopyBitmap(bitmapdata, buffer, cbBuffer);
                for (int i = 0; i < P; i++)
                {
                    // Only one failure code leads to a retry. The loop tries at most four writes:
                    // the first try plus three more while attempt counts 0, 1 and 2. Any other
                    // result breaks out right away.
                    int attempt = 0;
                    do
                    {
                        // The writer takes time in 100-nanosecond units, so milliseconds are
                        // multiplied by 10,000.
                        hr = this.writer.WriteSample(this.videoInputIndex, (long) (10000L * this.sampleTimeMs), WriteFlags.CleanPoint, ppSample);
                        if (hr != -1072889809)
                        {
                            break;
                        }
                    }
                    while (attempt++ < 3);
                    // Throws if the last attempt still failed. In that case the sample count, the
                    // timestamp and frameCount stay unchanged for this frame.
                    Marshal.ThrowExceptionForHR(hr);
                    // At 30 fps, counts 1, 2 and 3 give 33, 66 and 100 ms. Recomputing from the
                    // count keeps the error under 1 ms at every frame.
                    this.sampleTimeMs = ((this.sampleCount = this.sampleCount + 1) * 0x3e8) / this.frameRate;
                }
            }
            finally
            {
                if (ppSample != null)
                {
                    while (Marshal.ReleaseComObject(ppSample) > 0)
                    {
                    }
                    ppSample = null;
                }
                // Unlocks the bitmap even when the write throws. The sample is released first,
                // because its pixels were already copied out.
                F.UnlockBits(bitmapdata);
            }
            // With P of 0 nothing is written but writing still starts. A negative P lowers the
            // count.
            this.frameCount += P;
        }

        /// <summary>
        /// Describes the bitmap as an uncompressed RGB VideoInfo input of its own size and pixel
        /// depth, sets that on the video input, and begins writing. This runs only once, so later
        /// bitmaps are expected to match the first in size and format.
        /// </summary>
        private void StartWriting(Bitmap bitmap)
        {
            int hr;
            AMMediaType type = new AMMediaType();
            VideoInfoHeader structure = new VideoInfoHeader();
            structure.BmiHeader.Size = Marshal.SizeOf(structure.BmiHeader);
            structure.BmiHeader.Width = bitmap.Width;
            structure.BmiHeader.Height = bitmap.Height;
            structure.BmiHeader.Planes = 1;
            structure.BmiHeader.Compression = 0;
            structure.BmiHeader.ImageSize = 0;
            structure.BmiHeader.XPelsPerMeter = 0;
            structure.BmiHeader.YPelsPerMeter = 0;
            structure.BmiHeader.ClrUsed = 0;
            structure.BmiHeader.ClrImportant = 0;
            // Only 24-bit RGB, the three 32-bit formats and 16-bit RGB555 map to a subtype. Any
            // other pixel format throws before the writer starts.
            switch (bitmap.PixelFormat)
            {
                case PixelFormat.Format24bppRgb:
                {
                    type.subType = MediaSubType.RGB24;
                    structure.BmiHeader.BitCount = 0x18;
                    break;
                }
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppPArgb:
                    type.subType = MediaSubType.RGB32;
                    structure.BmiHeader.BitCount = 0x20;
                    break;

                case PixelFormat.Format16bppRgb555:
                    type.subType = MediaSubType.RGB555;
                    structure.BmiHeader.BitCount = 0x10;
                    break;

                default:
                    throw new QS(CA.P(8150));
            }
            structure.SrcRect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            structure.TargetRect = structure.SrcRect;
            // Bytes per frame without row padding. For example, 640 x 480 at 24 bits gives
            // 921,600.
            structure.BmiHeader.ImageSize = (bitmap.Width * bitmap.Height) * (structure.BmiHeader.BitCount / 8);
            structure.BitRate = structure.BmiHeader.ImageSize * this.frameRate;
            structure.BitErrorRate = 0;
            structure.AvgTimePerFrame = 0x989680 / this.frameRate;
            type.majorType = MediaType.Video;
            type.fixedSizeSamples = true;
            type.temporalCompression = false;
            type.sampleSize = structure.BmiHeader.ImageSize;
            type.formatType = FormatType.VideoInfo;
            type.unkPtr = IntPtr.Zero;
            type.formatSize = Marshal.SizeOf(structure);
            // Pinned for the same reason as in CreateProfile: formatPtr must point at a fixed
            // address while SetMediaType and SetInputProps run.
            GCHandle handle = GCHandle.Alloc(structure, GCHandleType.Pinned);
            try
            {
                type.formatPtr = handle.AddrOfPinnedObject();
                hr = this.inputProps.SetMediaType(type);
                Marshal.ThrowExceptionForHR(hr);
                hr = this.writer.SetInputProps(this.videoInputIndex, this.inputProps);
                Marshal.ThrowExceptionForHR(hr);
            }
            finally
            {
                handle.Free();
            }
            // Writing can begin only after the input properties are set. isWriting is set only if
            // this call succeeds.
            hr = this.writer.BeginWriting();
            Marshal.ThrowExceptionForHR(hr);
            type = null;
            structure = null;
            this.isWriting = true;
        }

        /// <summary>
        /// Copies the locked pixels into the sample buffer in bottom-up row order. With a negative
        /// stride the rows are already bottom-up in memory, so one block copy starting at the last
        /// row's address is enough.
        /// </summary>
        private void CopyBitmap(BitmapData data, IntPtr buffer, int length)
        {
            try
            {
                IntPtr dest = buffer;
                if (data.Stride < 0)
                {
                    GP.MoveMemory(dest, (IntPtr) (data.Scan0.ToInt64() + ((long) data.Stride * (data.Height - 1))), length);
                }
                else
                {
                    // With a positive stride (top-down rows), the first row goes to the last row
                    // slot and each later row goes one stride lower. For example, with height 2,
                    // stride 12 and length 24, row 0 lands at offset 12 and row 1 at offset 0.
                    dest = (IntPtr) (buffer.ToInt64() + (length - data.Stride));
                    for (int i = 0; i < data.Height; i++)
                    {
                        GP.MoveMemory(dest, (IntPtr) (data.Scan0.ToInt64() + (data.Stride * i)), data.Stride);
                        dest = (IntPtr) (dest.ToInt64() - data.Stride);
                    }
                }
            }
            catch (DllNotFoundException exception)
            {
                throw new HS(exception.Message, exception.InnerException);
            }
        }

        /// <summary>
        /// Frames per second given to the constructor.
        /// </summary>
        public int H
        {
            get
            {
                return this.frameRate;
            }
        }

        /// <summary>
        /// Frames written so far. Setting it changes N, but it does not change sample timestamps,
        /// which follow the internal sample count.
        /// </summary>
        public int K
        {
            get
            {
                return this.frameCount;
            }
            set
            {
                this.frameCount = value;
            }
        }

        /// <summary>
        /// Plain flag with no effect on anything else in this class.
        /// </summary>
        public bool O
        {
            get
            {
                return this.flag;
            }
            set
            {
                this.flag = value;
            }
        }

        /// <summary>
        /// Duration of the frames counted so far, in whole milliseconds. For example, 90 frames at
        /// 30 fps give 3,000, and 1 frame at 30 fps gives 33.
        /// </summary>
        public int N
        {
            get
            {
                return (int) ((double) ((1000.0 / ((double) this.frameRate)) * ((long) this.frameCount)));
            }
        }
    }
}
