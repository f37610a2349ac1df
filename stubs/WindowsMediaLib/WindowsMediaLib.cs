// Stand-in for the Windows Media Format interop library (WindowsMediaLib). The Windows Media
// runtime (wmvcore.dll) is part of the Windows host and isn't here: creating a profile manager or a
// writer fails as it does on a machine without it, so the program reports that video can't be
// written. Only the types and members the program uses are declared.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace WindowsMediaLib
{
    public static class WMUtils
    {
        public static int WMCreateProfileManager(out IWMProfileManager profileManager)
        {
            profileManager = null;
            throw new DllNotFoundException("wmvcore.dll");
        }

        public static int WMCreateWriter(IntPtr reserved, out IWMWriter writer)
        {
            writer = null;
            throw new DllNotFoundException("wmvcore.dll");
        }
    }

    public static class WMError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            Marshal.ThrowExceptionForHR(hr);
        }
    }

    public enum WMVersion
    {
        V9_0 = 0x00090000
    }

    [Flags]
    public enum WriteFlags
    {
        None = 0,
        CleanPoint = 1
    }

    public static class MediaType
    {
        public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
    }

    public static class MediaSubType
    {
        public static readonly Guid RGB24 = new Guid("e436eb7d-524f-11ce-9f53-0020af0ba770");
        public static readonly Guid RGB32 = new Guid("e436eb7e-524f-11ce-9f53-0020af0ba770");
        public static readonly Guid RGB555 = new Guid("e436eb7c-524f-11ce-9f53-0020af0ba770");
    }

    public static class FormatType
    {
        public static readonly Guid VideoInfo = new Guid("05589f80-c356-11ce-bf01-00aa0055595a");
    }

    public interface IWMProfileManager
    {
    }

    public interface IWMProfileManager2 : IWMProfileManager
    {
        int SetSystemProfileVersion(WMVersion version);
        int CreateEmptyProfile(WMVersion version, ref IWMProfile profile);
    }

    public interface IWMCodecInfo3
    {
        int GetCodecInfoCount(Guid majorType, out int count);
        int GetCodecName(Guid majorType, int index, StringBuilder name, ref int nameLength);
        int GetCodecFormat(Guid majorType, int codecIndex, int formatIndex, out IWMStreamConfig config);
    }

    public interface IWMProfile
    {
        int AddStream(IWMStreamConfig config);
    }

    public interface IWMStreamConfig
    {
        int SetStreamName(string name);
        int SetConnectionName(string name);
        int SetStreamNumber(short number);
        int SetBitrate(int bitrate);
        int SetBufferWindow(int window);
    }

    public interface IWMVideoMediaProps
    {
        int SetQuality(int quality);
        int GetMediaType(IntPtr mediaType, ref uint size);
        int SetMediaType(Defs.AMMediaType mediaType);
        int SetMaxKeyFrameSpacing(long spacing);
    }

    public interface IWMPropertyVault
    {
    }

    public interface IWMInputMediaProps
    {
        int GetType(out Guid type);
        int SetMediaType(Defs.AMMediaType mediaType);
    }

    public interface INSSBuffer
    {
        int GetBuffer(out IntPtr buffer);
    }

    public interface IWMWriter
    {
        int SetProfile(IWMProfile profile);
        int GetInputCount(out int count);
        int GetInputProps(int input, out IWMInputMediaProps props);
        int SetInputProps(int input, IWMInputMediaProps props);
        int SetOutputFilename(string fileName);
        int AllocateSample(int size, out INSSBuffer sample);
        int WriteSample(int input, long sampleTime, WriteFlags flags, INSSBuffer sample);
        int BeginWriting();
        int EndWriting();
    }
}

namespace WindowsMediaLib.Defs
{
    [StructLayout(LayoutKind.Sequential)]
    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fixedSizeSamples;
        [MarshalAs(UnmanagedType.Bool)]
        public bool temporalCompression;
        public int sampleSize;
        public Guid formatType;
        public IntPtr unkPtr;
        public int formatSize;
        public IntPtr formatPtr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BitmapInfoHeader
    {
        public int Size;
        public int Width;
        public int Height;
        public short Planes;
        public short BitCount;
        public int Compression;
        public int ImageSize;
        public int XPelsPerMeter;
        public int YPelsPerMeter;
        public int ClrUsed;
        public int ClrImportant;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class VideoInfoHeader
    {
        public Rectangle SrcRect;
        public Rectangle TargetRect;
        public int BitRate;
        public int BitErrorRate;
        public long AvgTimePerFrame;
        public BitmapInfoHeader BmiHeader;
    }
}
