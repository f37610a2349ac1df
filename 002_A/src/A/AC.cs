using System;

namespace A
{
	/// <summary>
	/// Image buffers of the engine (illuminance maps, tone maps, output buffer) and the tone-mapping
	/// pipeline; hands every call on to the hdrutil library through HdrUtil.
	/// </summary>
	public static class AC
	{
		public static void XL(int[] hdrIds, int count) { HdrUtil.DeleteHdr(hdrIds, count); }
		public static void DL(int[] ldrIds, int count) { HdrUtil.DeleteLdr(ldrIds, count); }
		public static int BX(int width, int height) { return HdrUtil.CreateHdr(width, height); }
		public static int JL(int width, int height) { return HdrUtil.CreateLdr(width, height); }
		public static int UM(int hdrId) { return HdrUtil.GetWidthHdr(hdrId); }
		public static int KM(int hdrId) { return HdrUtil.GetHeightHdr(hdrId); }
		public static int FX(int ldrId) { return HdrUtil.GetWidthLdr(ldrId); }
		public static int BM(int ldrId) { return HdrUtil.GetHeightLdr(ldrId); }
		public static void WS(int ldrId) { HdrUtil.ResetLdr(ldrId); }
		public static IntPtr RL(int hdrId) { return HdrUtil.GetHdrData(hdrId); }

		public static int OL(int imageId, int parameter, float value) { return HdrUtil.ImageSetParamF(imageId, parameter, value); }
		public static void VD(int imageId, float red, float green, float blue) { HdrUtil.SetChannelWeight(imageId, red, green, blue); }

		public static void RD(int[] sourceIds, int count) { HdrUtil.SetSource(sourceIds, count); }
		public static void WD(int ldrId) { HdrUtil.SetDestination(ldrId); }
		public static void MC(int hdrId) { HdrUtil.SetIntermediateHdr(hdrId); }
		public static void OD(int parameter, float value) { HdrUtil.SetControlParamF(parameter, value); }
		public static void KD(int parameter, int value) { HdrUtil.SetControlParamI(parameter, value); }
		public static int ND(int parameter) { return HdrUtil.GetControlParamI(parameter); }
		public static void FC(int x, int y) { HdrUtil.ExecutePipeline(x, y); }
		public static float PC(int x, int y) { return HdrUtil.PipelineGetPixelLuminance(x, y); }
		public static void NM() { HdrUtil.ResetDebugMode(); }

		/// <summary>
		/// Adds the tone map ldrId into targetId, centred at (x, y) with half extents (halfWidth,
		/// halfHeight), turned by rotation degrees; mask (32bpp, red byte) limits it when given.
		/// </summary>
		public static void MS(int targetId, int ldrId, float x, float y, float halfWidth, float halfHeight, float rotation, byte mode, byte[] mask)
		{
			HdrUtil.FacadeLightingRegisterImLdr(targetId, ldrId, x, y, halfWidth, halfHeight, rotation, mode, mask);
		}
	}
}
