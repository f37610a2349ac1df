/*
 * Presents a luminaire record (WX) as an overridable set of properties, with fixed defaults when
 * no record is found. It also builds and caches two map handles, one for illuminance and one for
 * the tone-mapped result, and places the luminaire in pixel space from a translation, a rotation
 * and a units-per-pixel scale. JX is the central rebuild. It reads canvas dimensions from the
 * owner's first render's project and sizes a power-of-two square render. It recreates the
 * illuminance map when the size changes or a rebuild is flagged, then reuses or recreates the
 * tone-mapped map and pushes the render's tone-mapping settings. The ZM and KM getters run JX
 * lazily, and the placement setters raise FJ.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SelbeZo.Data;
namespace A
{
    public sealed class OS : MJ
    {
        /// <summary>
        /// Each of these wrappers reads through WX and returns a fixed default when no luminaire
        /// record is found; their setters then do nothing, so assigned values are dropped.
        /// </summary>
        public override float RJ { get { return  (this.WX == null) ? 0f : this.WX.T; } set { if (this.WX != null) this.WX.T = value; } }
        public override float TJ { get { return (this.WX == null) ? 0f : this.WX.W; } set { if (this.WX != null) this.WX.W = value; } }
        public override LuminaireType WJ { get { return (this.WX == null) ? LuminaireType.White : this.WX.Q; } set { if (this.WX != null) this.WX.Q = value; } }
        public override bool QJ { get { return (this.WX == null) ? true : this.WX.H; } set { if (this.WX != null) this.WX.H = value; } }
        public override string HJ { get { return (this.WX == null) ? CA.P(44619) : this.WX.O; } set { if (this.WX != null) this.WX.O = value; } }
        public override float VJ { get { return (this.WX == null) ? 1f : this.WX.K; } set { if (this.WX != null) this.WX.K = value; } }
        /// <summary>
        /// Without a luminaire this returns a new empty list on every call, so items added to it
        /// are not kept.
        /// </summary>
        public override System.Collections.Generic.List<TS> EJ { get { return (this.WX == null) ? new System.Collections.Generic.List<TS>() : this.WX.N; } }
        public override int GJ { get { return (this.WX == null) ? 2700 : this.WX.U; } set { if (this.WX != null) this.WX.U = value; } }
        public override int YJ { get { return (this.WX == null) ? 6500 : this.WX.FP; } set { if (this.WX != null) this.WX.FP = value; } }
        public override YJ OJ { get { return (this.WX == null) ? new YJ() : this.WX.PP; } set { if (this.WX != null) this.WX.PP = value; } }
        /// <summary>
        /// The result is computed once and cached in hasLuminousArea, so later changes to the
        /// luminaire data are not picked up.
        /// </summary>
        public bool YM { get { if (!this.hasLuminousArea.HasValue) this.hasLuminousArea = new bool?(this.WX.JP.XP.Data.Ityp == 2 && this.WX.JP.XP.Data.LuminousAreaLengthOrDiameter > 0); return this.hasLuminousArea.Value; } }
        public T OM { get { if (this.illuminanceModel == null) this.illuminanceModel = new T(this); return this.illuminanceModel; } }
        /// <summary>
        /// A negative handle means the map was released or never built, so the getter runs JX to
        /// build it before returning the handle.
        /// </summary>
        public int ZM { get { if (this.illuminanceMapId < 0) { DK.P(this, true); this.JX(); } return this.illuminanceMapId; } }
        public int KM { get { if (this.toneMappedMapId < 0) { LK.P(this, true); this.JX(); } return this.toneMappedMapId; } }
        public bool RequiresRender { get { return this.requiresRender; } internal set { this.requiresRender = value; } }
        public bool RequiresTonemapping { get { return this.requiresTonemapping; } internal set { this.requiresTonemapping = value; } }
        public bool RequiresRegistration { get { return this.requiresRegistration; } internal set { this.requiresRegistration = value; } }

        public OS(int ownerId)
        {
            this.ZJ = false;
            this.ownerId = ownerId;
            // These three calls pass true, and JX and MX later pass false for the same instance.
            DK.P(this, true);
            LK.P(this, true);
            XK.P(this, true);
        }

        #region Fields (23) 

        private T illuminanceModel;
        private int ownerId = -1;
        private System.Nullable<bool> hasLuminousArea = null;
        /// <summary>
        /// The field is static, so one output buffer handle is shared by every instance and is
        /// resized by whichever instance tone-maps last.
        /// </summary>
        private static int outputBufferId = -1;
        private int illuminanceMapId = -1;
        private int toneMappedMapId = -1;
        /// <summary>
        /// This is world units per pixel: a translation of 1.0 at 0.01 is 100 pixels. JX overwrites
        /// it from the project.
        /// </summary>
        private double unitsPerPixel = 0.01;
        /// <summary>
        /// These are defaults until JX copies a project's dimensions. NP starts at 1024, so a
        /// 1920x720 canvas changes it to 2048 on the first JX and forces a rebuild.
        /// </summary>
        public int KP = 1920;
        public int BP = 720;
        public int GP;
        public int YP;
        public int NP = 1024;
        private double translationX;
        private bool requiresRender = false;
        private bool requiresTonemapping = false;
        private bool requiresRegistration = false;
        private double translationY;
        private float rotation;
        private int intensityMapSizeDivisor;
        private int luminaireId = -1;
        private RI luminaire;
        private OC camera;
        private System.Drawing.PointF rememberedTranslation;

        #endregion Fields 

        public static int BM(int width, int height)
        {
            return HD.W.H.WL;
        }

        /// <summary>
        /// NM rounds the larger side up to a power of two, capped at 2048. For 1920x720:
        /// log2(1920)≈10.9, which rounds up to 11, giving 2^11=2048. 1000x500 gives 1024, and 5000
        /// is clamped to 2048.
        /// </summary>
        public static int NM(int width, int height)
        {
            int largest = System.Math.Max(width, height);
            return System.Math.Min(0x800, System.Convert.ToInt32(System.Math.Pow(2d, System.Math.Ceiling(System.Math.Log((double)largest, 2d)))));
        }

        /// <summary>
        /// UM frees only the illuminance map and flags a rebuild via DK. VM frees both maps and
        /// leaves the flags as they are.
        /// </summary>
        public void UM()
        {
            if (this.illuminanceMapId >= 0)
            {
                AC.XL(new int[] { this.illuminanceMapId }, 1);
            }
            this.illuminanceMapId = -1;
            DK.P(this, true);
        }

        public void FX()
        {
            LK.P(this, true);
        }

        public void PX()
        {
            XK.P(this, true);
        }

        public void VM()
        {
            if (this.illuminanceMapId >= 0)
            {
                AC.XL(new int[] { this.illuminanceMapId }, 1);
            }
            this.illuminanceMapId = -1;
            if (this.toneMappedMapId >= 0)
            {
                AC.DL(new int[] { this.toneMappedMapId }, 1);
            }
            this.toneMappedMapId = -1;
        }

        /// <summary>
        /// Data, when given, supplies the tone-mapping levels directly; otherwise they are computed
        /// from the camera found by QX.
        /// </summary>
        public void JX(ZM.o? Data = null)
        {
            // The tone-mapped map is derived from the illuminance map, so rebuilding the
            // illuminance also forces a re-tonemap.
            bool rebuildIlluminance = LH.L(this) || !(this.illuminanceMapId > 0);
            bool retonemap = XH.L(this) || rebuildIlluminance || !(this.toneMappedMapId > 0);
            System.Collections.Generic.List<int> renderIds = A.PP.JM.TD(this.ownerId);
            var renderId = renderIds.Count > 0 ? renderIds[0] : -1;
            // With no render for the owner, JX returns before any work, and the DK/LK calls at the
            // end are skipped.
            if (renderId < 0) return;
            DC Project = null;
            UC Render = A.PP.JM.KM(renderId);
            foreach (PJ item in Render.LP)
            {
                if ((item) is AD)
                {
                    Project = A.PP.JM.QM(item.QP);
                    break;
                }
            }
            if (Project != null)
            {
                // Dimensions are copied only when the project reports a positive TM. Otherwise the
                // previous or default canvas values stay in use.
                if (Project.TM > 0)
                {
                    KP = Project.TM;
                    BP = Project.WM;
                    GP = Project.IM;
                    YP = Project.AM;
                    unitsPerPixel = Project.RM;
                }
            }
            SK.P(this, BM(this.KP, this.BP));
            var newRenderSize = NM(KP, BP);
            if (newRenderSize != NP)
            {
                NP = newRenderSize;
                // This forces a new HDR 
                rebuildIlluminance = true;
            }
            // OM.FP holds the render's world extent. For example, NP=2048 at 0.01 units per pixel
            // gives 20.48.
            this.OM.FP = NP * unitsPerPixel;
            OM.CP();
            if (rebuildIlluminance)
            {
                Stopwatch hdrCreate = new Stopwatch();
                hdrCreate.Start();

                this.UM();
                // The map is square: both sides are NP divided by CK.P(this).
                this.OM.SP(this.NP / CK.P(this), this.NP / CK.P(this), 2.2, 1.0);
                this.illuminanceMapId = this.OM.AP();
                A.XX.J.L(String.Format(CA.P(126990), hdrCreate.Elapsed.TotalSeconds));
                hdrCreate.Stop();
            }
            if (!retonemap && this.toneMappedMapId >= 0)
            {
                // Even when nothing is flagged, an existing tone-mapped map whose size no longer
                // matches NP/CK.P(this) forces a re-tonemap.
                if ((AC.FX(KM) != (int)(NP / (double)CK.P(this))) || (AC.BM(KM) != (int)(NP / (double)CK.P(this))))
                {
                    retonemap = true;
                }
            }
            if (retonemap)
            {
                Stopwatch toneMapIlluminanceMap = new Stopwatch();
                toneMapIlluminanceMap.Start();

                // Recalulate the local tone mapped illuminance map 
                {
                    if (this.toneMappedMapId >= 0)
                    {
                        // A map of the right size is kept and passed to AC.WS. A mismatched one is
                        // freed and reallocated below.
                        if ((AC.FX(this.toneMappedMapId) != (int)(NP / (double)CK.P(this))) || (AC.BM(this.toneMappedMapId) != (int)(this.NP / (double)CK.P(this))))
                        {
                            AC.DL(new int[] { this.toneMappedMapId }, 1);
                            this.toneMappedMapId = -1;
                        }
                        else
                        {
                            AC.WS(this.toneMappedMapId);
                        }
                    }
                    if (this.toneMappedMapId < 0)
                    {
                        this.toneMappedMapId = AC.JL((int)(NP / (double)CK.P(this)), (int)(this.NP / (double)CK.P(this)));
                    }
                    AC.RD(new int[] { this.ZM }, 1);
                    AC.WD(this.KM);
                    ZM.o levels;
                    if (Data != null)
                    {
                        levels = Data.Value;
                    }
                    else
                    {
                        var Camera = this.QX;
                        levels = default(ZM.o);
                        global::A.ZM.VJ.KM(Camera.QP, (PJ)Camera, ref levels, RM.F);
                    }
                    // Slot 24 starts at 0. For White it is set to 1, along with slots 18–23, only
                    // when levels.L[1] is positive. TunableWhite always sets them, using levels.D
                    // instead of levels.L.
                    var boundIlluminanceMap = AC.OL(this.illuminanceMapId, 24, 0f); if (this.WJ == SelbeZo.Data.LuminaireType.White)
                    {
                        if (levels.L[1] > 0)
                        {
                            boundIlluminanceMap = AC.OL(this.illuminanceMapId, 24, 1f);
                            AC.OL(this.illuminanceMapId, 18, A.ZM.J[0]);
                            AC.OL(this.illuminanceMapId, 19, A.ZM.J[1]);
                            AC.OL(this.illuminanceMapId, 20, A.ZM.J[2]);
                            AC.OL(this.illuminanceMapId, 21, levels.L[0]);
                            AC.OL(this.illuminanceMapId, 22, levels.L[1]);
                            AC.OL(this.illuminanceMapId, 23, levels.L[2]);
                        }
                    }
                    else if (this.WJ == SelbeZo.Data.LuminaireType.TunableWhite)
                    {
                        boundIlluminanceMap = AC.OL(this.illuminanceMapId, 24, 1f);
                        AC.OL(this.illuminanceMapId, 18, A.ZM.J[0]);
                        AC.OL(this.illuminanceMapId, 19, A.ZM.J[1]);
                        AC.OL(this.illuminanceMapId, 20, A.ZM.J[2]);
                        AC.OL(this.illuminanceMapId, 21, levels.D[0]);
                        AC.OL(this.illuminanceMapId, 22, levels.D[1]);
                        AC.OL(this.illuminanceMapId, 23, levels.D[2]);
                    }
                    double maxLuminance = 1;
                    AC.VD(this.illuminanceMapId, (float)(maxLuminance * levels.J[0]), (float)(maxLuminance * levels.J[1]), (float)(maxLuminance * levels.J[2]));
                    AC.OD(4368, 1.0f);
                    AC.KD(4370, 1);
                    AC.KD(4100, 0);
                    AC.KD(4097, 0);
                    AC.KD(4098, 0);
                    AC.OD(4357, Render.GP / Render.KP);
                    AC.OD(4358, Render.YP / Render.KP);
                    AC.KD(4099, 0);
                    // Each mode picks its own code for setting 4096 and its own parameters.
                    // Logarithmic overrides the 4368 value set just above, from 1.0 to 0.8. A mode
                    // not listed here sets no code.
                    switch (Render.TP)
                    {
                        case (SelbeZo.Data.ToneMapping.Linear): AC.KD(4096, 0x2000); break;
                        case (SelbeZo.Data.ToneMapping.Logarithmic):
                            {
                                AC.KD(4096, 0x2002);
                                AC.OD(4352, 1.36f);
                                AC.OD(4368, 0.8f);
                                break;
                            }
                        case (SelbeZo.Data.ToneMapping.Gamma):
                            {
                                AC.KD(4370, 1);
                                AC.KD(4096, 0x2002);
                                AC.OD(4352, (float)Render.QP);
                                break;
                            }
                        case (SelbeZo.Data.ToneMapping.GlobalPhotographicWithMaxWhite):
                            {
                                AC.KD(4096, 0x2007);
                                AC.OD(4353, (float)Render.WP);
                                AC.OD(4369, (float)Render.HP);
                                break;
                            }
                        case (SelbeZo.Data.ToneMapping.GlobalPhotographic):
                            {
                                AC.KD(4096, 0x2003);
                                AC.OD(4353, (float)Render.WP);
                                break;
                            }
                        case (SelbeZo.Data.ToneMapping.LocalPhotographic):
                            {
                                AC.KD(4096, 0x2004);
                                AC.OD(4353, (float)Render.WP);
                                break;
                            }
                    }
                    var beamAngleMapIndex = Render.ZP;
                    var beamAngleMap = VI.L(beamAngleMapIndex);
                    AC.OL(this.illuminanceMapId, 6, A.ZM.P[0]);
                    AC.OL(this.illuminanceMapId, 7, A.ZM.P[1]);
                    AC.OL(this.illuminanceMapId, 8, A.ZM.P[2]);
                    AC.KD(4114, 1);
                    AC.OD(4115, beamAngleMap[0]); AC.OD(4116, beamAngleMap[1]); AC.OD(4117, beamAngleMap[2]);
                    AC.OD(4118, A.ZM.J[0]); AC.OD(4119, A.ZM.J[1]); AC.OD(4120, A.ZM.J[2]);

                    if (outputBufferId >= 0)
                    {
                        // The shared buffer is freed and reallocated only when its size differs
                        // from this instance's NP/CK.P(this).
                        if ((AC.UM(outputBufferId) != (int)(NP / (double)CK.P(this))) || (AC.KM(outputBufferId) != (int)(NP / (double)CK.P(this))))
                        {
                            AC.XL(new int[] { outputBufferId }, 1);
                            outputBufferId = -1;
                        }
                    }
                    if (outputBufferId < 0)
                    {
                        outputBufferId = AC.BX((int)(NP / (double)CK.P(this)), (int)(NP / (double)CK.P(this)));
                        System.Console.WriteLine("");
                    }

                    AC.MC(outputBufferId);
                    AC.FC(0, 0);

                    // After a re-tonemap, PX flags the XK step, which MX clears once the map has
                    // been drawn.
                    PX();
                    A.XX.J.L(String.Format(CA.P(127063), toneMapIlluminanceMap.Elapsed.TotalSeconds));
                    toneMapIlluminanceMap.Stop();
                }
            }
            // Passing false here mirrors the true passed by the constructor, UM, FX and the ZM/KM
            // getters.
            DK.P(this, false);
            LK.P(this, false);
        }

        /// <summary>
        /// Reading KM may run JX first. The map is drawn at IX scaled by CK.P(this), with
        /// half-extent NP/2. The rotation is wrapped into 0–360: a CX of -90 becomes 270.
        /// </summary>
        public void MX(int targetId, byte channel, byte[] pixels = null)
        {
            var toneMapId = this.KM;
            float x, y;
            x = this.IX.X / CK.P(this); y = this.IX.Y / CK.P(this);
            AC.MS(targetId, toneMapId, x, y, NP / 2 / CK.P(this), NP / 2 / CK.P(this), (360f + CX) % 360f, 0, pixels);
            XK.P(this, false);
        }

        public float IM { get { return 0.5f; } }

        /// <summary>
        /// AM is the vertical pivot: 0.5 minus OM.U as a fraction of OM.FP.
        /// </summary>
        public float AM { get { return (float)(0.5 - this.OM.U / OM.FP); } }

        public double XX { get { return translationX; } set { translationX = value; this.LX(); } }

        public event System.EventHandler FJ;

        /// <summary>
        /// FJ fires on every change of XX, DX, CX or IX.
        /// </summary>
        private void LX() { if (FJ != null) FJ(this, new System.EventArgs()); }

        public double DX { get { return this.translationY; } set { this.translationY = value; this.LX(); } }

        /// <summary>
        /// C# % keeps the sign, so -450 becomes -90 rather than 270.
        /// </summary>
        public float CX { get { return this.rotation; } set { this.rotation = value % 360f; this.LX(); } }

        public System.Drawing.PointF SX
        {
            get
            {
                // Because IM is 0.5, x is always 0. The offset (0, AM-0.5) is rotated by CX
                // degrees through polar form. For AM=0.3, the offset (0, -0.2) has angle -90°, and
                // with CX=90 it becomes (0.2, 0).
                double x = -0.5f + this.IM; double y = -0.5 + this.AM;
                double h = System.Math.Atan2(y, x);
                double w = System.Math.Sqrt(x * x + y * y);
                x = w * System.Math.Cos(h + this.CX / 180.0 * System.Math.PI); y = w * System.Math.Sin(h + this.CX / 180.0 * System.Math.PI);
                return new PointF((float)x, (float)y);
            }
        }

        public System.Drawing.PointF IX
        {
            get
            {
                var Rotation = this.SX;
                // The pixel position is the origin (GP, YP), plus the translation in pixels with Y
                // flipped, minus the rotated offset scaled by NP.
                return new PointF((float)(this.GP + this.XX / unitsPerPixel - Rotation.X * this.NP), (float)(this.YP + -this.DX / unitsPerPixel - Rotation.Y * this.NP));
            }
            set
            {
                var Rotation = this.SX;
                // The setter inverts the getter and writes both fields directly, so FJ fires once.
                // RX's setter goes through XX and DX, which fires FJ twice.
                this.translationX = unitsPerPixel * ((double)value.X + Rotation.X * this.NP - this.GP);
                this.translationY = unitsPerPixel * (-(double)value.Y - Rotation.Y * this.NP + this.YP);
                this.LX();
            }
        }

        public PointF RememberedTranslation
        {
            get
            {
                return rememberedTranslation;
            }
            internal set
            {
                this.rememberedTranslation = value;
            }
        }

        public void AX()
        {
            IK.P(this, this.IX);
        }

        /// <summary>
        /// RX is the unrotated position, so it differs from IX by the rotated pivot offset.
        /// </summary>
        public System.Drawing.PointF RX { get { return new System.Drawing.PointF(System.Convert.ToSingle(this.GP + this.XX / this.unitsPerPixel), System.Convert.ToSingle(this.YP + -this.DX / this.unitsPerPixel)); } set { this.XX = (value.X - GP) * this.unitsPerPixel; this.DX = -(value.Y - this.YP) * this.unitsPerPixel; } }

        /// <summary>
        /// Clearing the cached luminaire makes WX fetch the record for the new id on next access.
        /// </summary>
        public int TX { get { return this.luminaireId; } set { this.luminaireId = value; this.luminaire = null; } }

        /// <summary>
        /// If the fetch returns null, nothing is cached, and the lookup is retried on each access.
        /// </summary>
        public RI WX { get { if (this.luminaire == null) this.luminaire = A.PP.JM.WM(this.TX); return this.luminaire; } }

        public OC QX
        {
            get
            {
                // The search runs over the items of the owner's first render. It matches a camera
                // item mapped to this instance, or a texture item whose D list contains an id
                // mapped to this instance. If nothing matches, the search repeats on the next
                // access.
                if (camera == null)
                {
                    System.Collections.Generic.List<int> renderIds = A.PP.JM.TD(this.ownerId);
                    var renderId = renderIds.Count > 0 ? renderIds[0] : -1;
                    if (renderId < 0) return null;
                    UC Render = A.PP.JM.KM(renderId);
                    TD Texture = null;
                    foreach (PJ item in Render.LP)
                    {
                        if ((item) is OC)
                        {
                            if (A.PP.JM.EM(item.QP) == this)
                            { this.camera = (item) as OC; break; }
                        }
                        if ((item) is ZC)
                        {
                            Texture = A.PP.JM.ZM(item.QP) as TD;
                            if (Texture != null)
                            {
                                bool found = false;
                                foreach (int id in Texture.D)
                                {
                                    if (A.PP.JM.EM(id) == this)
                                    { this.camera = (item) as OC; found = true; break; }
                                }
                                if (found) break;
                            }
                        }
                    }
                }
                return this.camera;
            }
        }

        public bool HX(int x, int y)
        {
            const float tolerance = 15f;
            // The hit test is a square of ±15 pixels around RX, with strict comparison on both
            // axes.
            return (Math.Abs((x - RX.X)) < tolerance && Math.Abs(y - RX.Y) < tolerance);
        }

        internal int IntensityMapSizeDivisor { get { return intensityMapSizeDivisor; } set { intensityMapSizeDivisor = value; } }
    }
}
