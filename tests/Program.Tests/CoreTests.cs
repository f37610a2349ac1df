/*
 * Tests the core through the calls the program itself makes: saving and reopening a project
 * archive, completing an older model and refusing a newer one, copying a room, a scene's energy,
 * cost and CO2 over a week, saving settings, and the image engine's RGBE files and histogram. Both
 * test classes share the process-wide project model and settings. Each constructor therefore
 * resets the model with PP.JM.TX, and each Dispose resets it again and deletes the test's
 * temporary folder. Helpers build a room's luminaire, group and scenes (FillRoom) or an active
 * scene lit by one image (Scene); the asserts then read the model back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using A;
using SelbeZo;
using SelbeZo.Data;
using SelbeZo.Moduls;
using Xunit;

namespace Program.Tests
{
    /// <summary>The project model (A.PP) and settings (A.HD) are one per process: these tests run one at a time.</summary>
    [CollectionDefinition("Core", DisableParallelization = true)]
    public class CoreCollection
    {
    }

    [Collection("Core")]
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance, so image and project files of one test never meet those
        /// of another; Dispose deletes it with everything in it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N"));

        public CoreTests()
        {
            Directory.CreateDirectory(dir);
            // TX runs before each test and again in Dispose, so every test starts from the model
            // state TX leaves, whatever the previous test changed.
            PP.JM.TX();
        }

        public void Dispose()
        {
            // The archive is cleared before the model, so a test that opened or saved a project
            // leaves no archive behind for the next one.
            ProjectArchive.Instance.Clear();
            PP.JM.TX();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The first room under the root; this relies on the model TX leaves holding at least one
        /// room.
        /// </summary>
        private static int Room => PP.JM.SM(0, NodeType.Room)[0].W;

        private string Png(string name, Color color)
        {
            string path = Path.Combine(dir, name);
            using (var bitmap = new Bitmap(2, 2))
            {
                // The Graphics is disposed before Save, so the colour is drawn before the 2 x 2
                // image is written as PNG.
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        /// <summary>A room with a luminaire (its light image), a control group, a static and a dynamic scene.</summary>
        private (int lum, int group, int stat, int dyn) FillRoom(int room)
        {
            PP p = PP.JM;
            int lum = p.NX(room, NodeType.SingleLuminaire);
            // The light image is a real file in the test folder; the reload test later checks that
            // the stored path still ends in lum.png.
            p.BL(lum, Png("lum.png", Color.White));
            int group = p.NX(room, NodeType.ControlGroup);
            p.DD(group, lum);
            int stat = p.NX(room, NodeType.StaticScene);
            // The static scene lights the luminaire on at half level; the energy test derives the
            // scene's power from this 0.5.
            PJ light = CC.RP.WP(stat, lum);
            light.DP = true;
            light.IP = 0.5f;
            int dyn = p.NX(room, NodeType.DynamicScene);
            // A program of two points: full level at 8 h and a quarter at 18 h. The energy test
            // assumes the level runs linearly between them.
            var program = new MI { C = lum };
            program.S.Add(new JJ { EP = TimeSpan.FromHours(8), IP = 1f, DP = true });
            program.S.Add(new JJ { EP = TimeSpan.FromHours(18), IP = 0.25f, DP = true });
            p.BM(dyn).Q.Add(program);
            p.BM(dyn).H.Add(lum);
            return (lum, group, stat, dyn);
        }

        private static string Tree(int id = 0)
        {
            // Depth first, each node's W, Q, H and O on its own line followed by its children,
            // giving a text fingerprint of the whole tree to compare before saving and after
            // loading.
            return string.Concat(PP.JM.DM(id).Select(n => n.W + " " + n.Q + " " + n.H + " " + n.O + "\n" + Tree(n.W)));
        }

        [Fact]
        public void NewProjectSavedToFileOpensWithTheSameContent()
        {
            PP p = PP.JM;
            int room = Room;
            var made = FillRoom(room);
            int facade = p.BX();
            int entry = p.NX(facade, NodeType.FacadeLuminaireLibraryEntry);
            // Before saving, the library entry reads the file's luminaire name, so the later
            // assert after loading shows that the photometry travelled inside the archive.
            p.FA(entry, EulumdatTests.WriteLdt(dir));
            Assert.Equal("Test Luminaire", p.WM(entry).JP.XP.Data.LuminaireName);
            string before = Tree();

            // As MainForm.Save: the model into the archive's project entry, the archive to the file.
            string file = Path.Combine(dir, "project.vldx");
            var model = new MemoryStream();
            // The model is written to a memory stream first; it is added to the archive under
            // HelpClass.M_VIVRESOURCE only after SaveStream, and the archive is then written to
            // the file.
            new FileIO.ZipFile(file).Save(model);
            ProjectArchive.Instance.SaveStream(true);
            ProjectArchive.Instance.AddZipStream(HelpClass.M_VIVRESOURCE, model, true);
            ProjectArchive.Instance.SaveAsStream(file);
            // Archive and model are emptied before loading, so every assert below can only pass
            // from what the file holds.
            ProjectArchive.Instance.Clear();
            p.TX();

            // As MainForm.LoadFile / FullLoad.
            ProjectArchive.Instance.Open(file);
            var zip = new FileIO.ZipFile(file);
            using (Stream stream = ProjectArchive.Instance.GetStreamFromZip(HelpClass.M_VIVRESOURCE))
                zip.Load(stream);
            // A model written by this code must load as current, not as legacy.
            Assert.False(zip.IsLegacy());
            Assert.Equal(before, Tree());
            Assert.EndsWith("lum.png", ZM.QM(p.TM(made.lum).NJ[0]));
            Assert.Equal(new[] { made.lum }, p.ZM(made.group).D);
            PJ light = p.KM(made.stat).LP.Single();
            Assert.Equal((made.lum, true, 0.5f), (light.QP, light.DP, light.IP));
            MI program = p.BM(made.dyn).Q.Single();
            Assert.Equal(made.lum, program.C);
            Assert.Equal(new[] { 8d, 18d }, program.S.Select(a => a.EP.TotalHours));
            Assert.Equal(new[] { 1f, 0.25f }, program.S.Select(a => a.IP));
            Assert.Equal("Test Luminaire", p.WM(entry).JP.XP.Data.LuminaireName);
            Assert.Equal(2000f, p.WM(entry).T);
        }

        /// <summary>The model as FileIO.ZipFile writes it, changed by edit, read back as FullLoad reads it.</summary>
        private static bool Reload(Action<System.Xml.XmlDocument> edit)
        {
            var model = new MemoryStream();
            new FileIO.ZipFile(null).Save(model);
            var xml = new System.Xml.XmlDocument();
            // Save leaves the stream at its end; without rewinding, the XmlDocument would read
            // nothing.
            model.Position = 0;
            xml.Load(model);
            edit(xml);
            var zip = new FileIO.ZipFile(null);
            // The edited document is serialised back to UTF-8 bytes, so Load sees the same form as
            // a file read from an archive.
            zip.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml.OuterXml)));
            return zip.IsLegacy();
        }

        [Fact]
        public void ModelOfAnOlderVersionIsCompletedAndOneOfANewerVersionRefused()
        {
            // Without the project's location and the room's settings (both of that name): the defaults.
            PP.JM.AM(Room).HJ.JP = PP.JM.IM.IP.S = "custom";
            // Both values are set to "custom" first, so if the defaults are found after removing
            // the nodes, they came from the settings and not from the saved model. Removing them
            // also marks the model as legacy, hence True.
            Assert.True(Reload(xml =>
            {
                foreach (System.Xml.XmlNode node in xml.SelectNodes("//" + CA.P(55955)).Cast<System.Xml.XmlNode>().ToList())
                    node.ParentNode.RemoveChild(node);
            }));
            Assert.Equal((HD.W.H.FL, HD.W.H.NX), (PP.JM.AM(Room).HJ.JP, PP.JM.IM.IP.S));
            // A version text beyond the program's own makes Load throw WD instead of reading the
            // model.
            Assert.Throws<WD>(() => Reload(xml => xml.SelectSingleNode("//" + CA.P(50952)).InnerText = "99.0.0"));
        }

        [Fact]
        public void CopiedRoomHasItsOwnLuminaireGroupAndScenes()
        {
            PP p = PP.JM;
            int project = p.DM(0)[0].W, room = Room;
            var made = FillRoom(room);

            // As the tree's paste (ProjectManager.MoveNodesToRealCut): a room onto the project.
            int copy = p.GL(project, new System.Collections.Generic.List<PX> { new PX(VirtualNodeType.Node, room) }, project);

            Assert.Equal(new[] { room, copy }, p.SM(0, NodeType.Room).Select(n => n.W));
            Assert.Equal(p.XM(room).O + CA.P(7097), p.XM(copy).O);
            int lum = p.SM(copy, NodeType.SingleLuminaire).Single().W;
            Assert.NotEqual(made.lum, lum);
            Assert.Equal(ZM.QM(p.TM(made.lum).NJ[0]), ZM.QM(p.TM(lum).NJ[0]));
            Assert.Equal(new[] { lum }, p.ZM(p.SM(copy, NodeType.ControlGroup).Single().W).D);
            // The room's own first scene, then the one made here.
            Assert.Equal(2, p.SM(copy, NodeType.StaticScene).Count);
            PJ light = p.KM(p.SM(copy, NodeType.StaticScene).Last().W).LP.Single();
            Assert.Equal((lum, 0.5f), (light.QP, light.IP));
            Assert.Equal(lum, p.BM(p.SM(copy, NodeType.DynamicScene).Single().W).Q.Single().C);
            // Copying leaves the original group's members as they were.
            Assert.Equal(new[] { made.lum }, p.ZM(made.group).D);

            // The copy's active scene removed, the copy's other scene becomes the active one.
            int gone = p.SM(copy, NodeType.StaticScene).Last().W;
            // KS runs before RL, as the tree's delete does; GI then returns the copy's remaining
            // static scene as the active one.
            p.KS(gone, VirtualNodeType.Node);
            p.RL(gone);
            Assert.Equal(p.SM(copy, NodeType.StaticScene).Single().W, p.GI());
        }

        [Fact]
        public void SceneEnergyCostAndCo2OverAWeekWithTwoTariffs()
        {
            PP p = PP.JM;
            int room = Room;
            var made = FillRoom(room);
            MJ lum = p.TM(made.lum);
            lum.RJ = 200f;
            lum.TJ = 0f;
            // Two tariffs over the whole day; the room is used on weekdays from 8 to 17 (the default).
            p.IM.RP.J.Clear();
            p.IM.RP.J.Add(new QC(0.3f, CM.All, TimeSpan.Zero, TimeSpan.FromHours(12), 1));
            p.IM.RP.J.Add(new QC(0.1f, CM.All, TimeSpan.FromHours(12), TimeSpan.FromHours(24), 2));
            p.IM.IP.Q = 0.5f;
            // The lamp's LM watts at the scene's level 0.5, in kilowatts. With the default use on
            // weekdays from 8 to 17, that is 45 h a week at this power.
            double power = lum.LM * 0.5 / 1000; // the scene dims the luminaire to half, in kW
            Assert.True(power > 0);

            var energy = new FI(made.stat, true);
            Assert.Equal(45 * power, energy.PP(FI.ZS.P), 4);                         // 5 days x 9 h
            // Per day 4 h x 0.3 + 5 h x 0.1 = 1.7, so 8.5 x power for five days; the next assert
            // is 45 h x power x 0.5 CO2 factor = 22.5 x power.
            Assert.Equal(5 * (4 * 0.3 + 5 * 0.1) * power, energy.MP(FI.ZS.P), 4);    // 8-12 and 12-17 at their tariffs
            Assert.Equal(45 * power * 0.5, energy.XP(FI.ZS.P), 4);
            // The dynamic scene fades the luminaire from full (2 x power, 8 h) to a quarter (0.5 x power, 18 h), 1.4 x at noon.
            var fading = new FI(made.dyn, false);
            // The level falls linearly from 2 x power at 8 h to 0.5 x power at 18 h: 2 - 1.5 x
            // 4/10 = 1.4 at noon. Over the program's 10 h the mean is 1.25, so 12.5 a day and 62.5
            // x power a week.
            Assert.Equal(5 * 10 * (2 + 0.5) / 2 * power, fading.PP(FI.ZS.P), 4);
            // Before noon 4 h at a mean of 1.7 costs 2.04 at 0.3; after noon 6 h at a mean of 0.95
            // costs 0.57 at 0.1; 2.61 a day, 13.05 x power a week.
            Assert.Equal(5 * (4 * (2 + 1.4) / 2 * 0.3 + 6 * (1.4 + 0.5) / 2 * 0.1) * power, fading.MP(FI.ZS.P), 4);
        }

        [Fact]
        public void SettingsSavedAndLoadedBack()
        {
            string[] files = { Path.Combine(YI.JP, "LightDirections.xml"), Path.Combine(YI.JP, "VisualExposureLevels.xml") };
            // The user's own files are kept here and put back, or deleted if they were absent, in
            // the finally block.
            byte[][] kept = files.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();
            try
            {
                HD.Q();
                HD.W.H.JM.AddRange(HD.W.IP()); // as a load does when the file has no exposure levels
                HD.W.H.CM = CopyMode.Content;
                HD.W.H.LL.Add(new QC(0.25f, CM.Weekend, TimeSpan.FromHours(6), TimeSpan.FromHours(9), 2));
                HD.W.H.KM.C = SelbeZo.Data.TimelineDefinition.StartEnd; // the alternate timeline's own definition
                HD.W.H.OM.JP = TimeSpan.FromHours(7);
                HD.W.AddRecentFile("a.vldx");
                HD.W.AddRecentFile("b.vldx");
                // Recent files are matched without case and the newest comes first: A.VLDX
                // replaces a.vldx, leaving A.VLDX then b.vldx.
                HD.W.AddRecentFile("A.VLDX");
                string[] saved = files.Select(File.ReadAllText).ToArray();

                // Loaded by a new manager and saved again: the same files.
                HD.Q();
                // Q and then K give a fresh manager loaded from the files; N then writes them
                // again, and the written text must match what was saved before.
                HD.W.K();
                Assert.Equal(new[] { "A.VLDX", "b.vldx" }, HD.W.H.MX);
                Assert.Equal(TimeSpan.FromHours(7), HD.W.H.OM.JP);
                HD.W.N();
                Assert.Equal(saved, files.Select(File.ReadAllText));
            }
            finally
            {
                for (int i = 0; i < files.Length; i++)
                    if (kept[i] == null) File.Delete(files[i]); else File.WriteAllBytes(files[i], kept[i]);
                HD.Q();
                HD.W.K();
            }
        }

        [Fact]
        public void ZipArchiveWithoutAProjectIsRefused()
        {
            string text = Path.Combine(dir, "readme.txt"), zip = Path.Combine(dir, "other.vldx");
            File.WriteAllText(text, "not a project");
            using (var archive = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(zip))
            {
                archive.BeginUpdate();
                archive.Add(new ICSharpCode.SharpZipLib.Zip.StaticDiskDataSource(text), "readme.txt");
                archive.CommitUpdate();
            }
            // The exception names the file that was refused, and afterwards the archive gives no
            // stream even for the entry it did contain.
            Assert.Equal(zip, Assert.Throws<WrongFileException>(() => ProjectArchive.Instance.Open(zip)).FileName);
            Assert.Null(ProjectArchive.Instance.GetStreamFromZip("readme.txt"));
        }
    }

    /// <summary>The image engine (A.ZM.VJ) composing a scene's light layers, through hdrutil (A.HdrUtil, A.AC).</summary>
    [Collection("Core")]
    public unsafe class EngineTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));

        public EngineTests()
        {
            Directory.CreateDirectory(dir);
            // EJ resets the image engine as TX resets the model, so no composed image is carried
            // over from another test.
            ZM.EJ();
            PP.JM.TX();
        }

        public void Dispose()
        {
            ZM.EJ();
            PP.JM.TX();
            Directory.Delete(dir, true);
        }

        private static int FromFloats(int width, int height, float[] rgb)
        {
            // The array is pinned only while the native call copies the floats, three per pixel.
            fixed (float* data = rgb)
                return HdrUtil.CreateHdrFromRaw(width, height, (IntPtr)data);
        }

        private static float[] Pixels(int hdr)
        {
            var data = new float[HdrUtil.GetWidthHdr(hdr) * HdrUtil.GetHeightHdr(hdr) * 4];
            System.Runtime.InteropServices.Marshal.Copy(HdrUtil.GetHdrData(hdr), data, 0, data.Length);
            return data;
        }

        /// <summary>An RGBE light image of a luminaire, written as the program exports one.</summary>
        private string Layer(string name, float[] rgb)
        {
            string path = Path.Combine(dir, name + ".hdr");
            int hdr = FromFloats(rgb.Length / 3, 1, rgb);
            HdrUtil.SaveRgbe(path, hdr);
            // The image handle is freed once written; only the .hdr file is used afterwards.
            HdrUtil.DeleteHdr(new[] { hdr }, 1);
            return path;
        }

        /// <summary>A static scene of the room with a luminaire of the layer at full level, made the active
        /// scene, tone-mapped linearly from 0 to 1.</summary>
        private static void Scene(string layer)
        {
            PP p = PP.JM;
            int room = p.SM(0, NodeType.Room)[0].W, scene = p.NX(room, NodeType.StaticScene), lum = p.NX(room, NodeType.SingleLuminaire);
            p.BL(lum, layer);
            PJ light = CC.RP.WP(scene, lum);
            light.DP = true;
            light.IP = 1f;
            UC settings = p.KM(scene);
            settings.TP = ToneMapping.Linear;
            settings.GP = 0f;
            settings.YP = 1f;
            // BS makes this scene the active one, so the engine's JM(0) composes it.
            p.BS(scene);
        }

        [Fact]
        public void LuminaireWhoseImageIsMissingOrUnreadableShowsNothing()
        {
            string broken = Path.Combine(dir, "broken.png");
            File.WriteAllText(broken, "no picture");
            Scene(broken);
            Assert.Null(ZM.VJ.JM(0));
            // The model is reset between the two cases, so the second scene does not also hold the
            // first luminaire.
            PP.JM.TX();
            Scene(Path.Combine(dir, "missing.hdr"));
            Assert.Null(ZM.VJ.JM(0));
        }

        [Fact]
        public void RgbeFileReadsBackEqual()
        {
            // Values chosen so that RGBE's shared exponent and 8-bit mantissas hold them exactly,
            // for example 0.75, 0.375 and 0.125 as 192, 96 and 32 over 256, so the round trip
            // compares equal.
            var rgb = new[] { 1f, 0.5f, 0.25f, 8f, 4f, 2f, 0f, 0f, 0f, 0.75f, 0.375f, 0.125f };
            string path = Layer("values", rgb);
            Assert.Equal(new Size(4, 1), ZM.VJ.IM(path, ImageMode.Advanced));
            int back = HdrUtil.LoadRgbe(path);
            float[] data = Pixels(back);
            HdrUtil.DeleteHdr(new[] { back }, 1);
            // The loaded image has four floats per pixel; the first of each is skipped and the
            // next three are compared with the RGB written.
            Assert.Equal(rgb, Enumerable.Range(0, 4).SelectMany(i => data.Skip(i * 4 + 1).Take(3)));
        }

        [Fact]
        public void HistogramOfTheViewCountsItsLuminances()
        {
            Scene(Layer("grey", new[] { 0.25f, 0.25f, 0.25f, 0.75f, 0.75f, 0.75f, 0.75f, 0.75f, 0.75f }));
            // Composing the view fills the histogram's bins; the image itself is not needed, so it
            // is disposed.
            ZM.VJ.JM(0).Dispose();
            // 100 bins, log10 spaced from 1e-7 to 1e8 (the histogram panel's range): 0.25 falls in bin 42, 0.75 in 45.
            var bins = (int[])typeof(SelbeZo.Controls.Histogram).GetField("LumBinsImport", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.Equal(100, bins.Length);
            // 15 decades over 100 bins is 0.15 per bin: log10(0.25) + 7 = 6.40, giving bin 42;
            // log10(0.75) + 7 = 6.88, giving bin 45. That is one pixel and two pixels, three in
            // all.
            Assert.Equal((1, 2, 3), (bins[42], bins[45], bins.Sum()));
        }
    }
}
