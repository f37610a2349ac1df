using System;
using System.IO;
using System.Runtime.InteropServices;
using EULumdatReader;
using Xunit;

namespace Program.Tests
{
    public unsafe class HdrTests
    {
        static int FromFloats(int w, int h, float[] rgb)
        {
            fixed (float* p = rgb) return HdrLibrary.hdrCreateHDRFromRaw(w, h, (IntPtr)p);
        }

        static byte[] ToneMap(int hdr, float exposure)
        {
            int ldr = HdrLibrary.hdrCreateLDR(2, 1);
            HdrLibrary.hdrImageSetExposureHDR(hdr, exposure);
            HdrLibrary.hdrSetSource(new[] { hdr }, 1);
            HdrLibrary.hdrSetDestination(ldr);
            HdrLibrary.hdrSetControlParami(HdrLibrary.HP_CMDI_TMO_TYPE, HdrLibrary.HP_TMO_LINEAR);
            HdrLibrary.hdrSetControlParamf(HdrLibrary.HP_CMDF_MIN_LUMINANCE, 0f);
            HdrLibrary.hdrSetControlParamf(HdrLibrary.HP_CMDF_MAX_LUMINANCE, 1f);
            HdrLibrary.hdrExecutePipeline(0, 0);
            var bytes = new byte[8];
            Marshal.Copy(HdrLibrary.hdrGetLDRAsARGBData(ldr), bytes, 0, 8);
            HdrLibrary.hdrDeleteLDR(new[] { ldr }, 1);
            return bytes;
        }

        [Fact]
        public void ToneMapsAtTwoExposuresAndReadsLuminance()
        {
            int hdr = FromFloats(2, 1, new[] { 0.1f, 0.1f, 0.1f, 0.3f, 0.3f, 0.3f });
            Assert.Equal(0.1f, HdrLibrary.hdrGetPixelLuminanceHDR(hdr, 0, 0), 4);
            Assert.Equal(0.2f, HdrLibrary.hdrGetLuminanceAverage(hdr, null), 4);
            byte[] dark = ToneMap(hdr, 1f), bright = ToneMap(hdr, 2f);
            Assert.True(bright[0] > dark[0] && bright[4] > dark[4]);
            Assert.True(dark[4] > dark[0]);
            HdrLibrary.hdrDeleteHDR(new[] { hdr }, 1);
        }

        [Fact]
        public void RgbeFileReadsBackEqual()
        {
            var values = new[] { 1f, 0.5f, 0.25f, 8f, 4f, 2f, 0f, 0f, 0f, 0.75f, 0.375f, 0.125f };
            int hdr = FromFloats(2, 2, values);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".hdr");
            HdrLibrary.hdrSaveHDR(file, hdr);
            int back = HdrLibrary.hdrLoadHDR(file);
            File.Delete(file);
            Assert.Equal(2, HdrLibrary.hdrGetWidthHDR(back));
            Assert.Equal(2, HdrLibrary.hdrGetHeightHDR(back));
            var data = new float[16];
            Marshal.Copy(HdrLibrary.hdrGetHDRData(back), data, 0, 16);
            for (int i = 0; i < 4; i++)
                for (int c = 0; c < 3; c++)
                    Assert.Equal(values[i * 3 + c], data[i * 4 + 1 + c]);
            HdrLibrary.hdrDeleteHDR(new[] { hdr, back }, 2);
        }

        [Fact]
        public void LuminanceHistogramOfKnownImage()
        {
            int hdr = FromFloats(4, 1, new[] { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.6f, 0.6f, 0.6f, 0.9f, 0.9f, 0.9f });
            int[] lum = new int[4], r = new int[4], g = new int[4], b = new int[4];
            var log10 = new float[4];
            HdrLibrary.hdrImageComputeHistogramHDR(hdr, null, 4, 0f, 1f, lum, r, g, b, log10, 0);
            Assert.Equal(new[] { 2, 0, 1, 1 }, lum);
            Assert.Equal(new[] { 2, 0, 1, 1 }, r);
            HdrLibrary.hdrDeleteHDR(new[] { hdr }, 1);
        }

        [Fact]
        public void TwoLayersMixAtTheirDimmingLevels()
        {
            int first = FromFloats(1, 1, new[] { 1f, 0f, 0f }), second = FromFloats(1, 1, new[] { 0f, 0f, 2f });
            int mix = HdrLibrary.hdrCreateHDR(1, 1);
            HdrLibrary.hdrSetChannelWeight(first, 0.5f, 0.5f, 0.5f);
            HdrLibrary.hdrSetChannelWeight(second, 0.25f, 0.25f, 0.25f);
            HdrLibrary.hdrCombineHDR(mix, new[] { first, second }, new[] { 0, 0 }, new[] { 0, 0 }, 2);
            var data = new float[4];
            Marshal.Copy(HdrLibrary.hdrGetHDRData(mix), data, 0, 4);
            Assert.Equal(new[] { 0.5f, 0f, 0.5f }, new[] { data[1], data[2], data[3] });
            HdrLibrary.hdrDeleteHDR(new[] { first, second, mix }, 3);
        }
    }
}
