using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using A;
using EULumdatReader;
using SelbeZo.Data;
using SelbeZo.UI;
using Xunit;

namespace Program.Tests
{
    // The view jobs: images imported as the main window imports them (ProjectManager), the
    // scene composed by the image engine (ResultRenderer, A.ZM), and what the view's panels ask of
    // the project (Presenter, Plugin, NodeTree).
    [Collection("Core")]
    public class ViewTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly ProjectManager projects = new ProjectManager();
        readonly PP project;
        readonly int room;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        MainForm form;

        public ViewTests()
        {
            Directory.CreateDirectory(dir);
            ZM.EJ();
            PP.JM.TX();
            closedCharts.ForEach(chart => chart.ChangeCurrentLogLine(-1));
            project = PP.JM;
            room = project.SM(0, NodeType.Room)[0].W;
            HD.W.H.AX = false;                                   // no modal warning on sizes that are not multiples of 4
        }

        public void Dispose()
        {
            if (form != null) Close(form);
            HD.W.H.AX = true;
            ZM.EJ();
            PP.JM.TX();
            Directory.Delete(dir, true);
        }

        // Closes a test's window. Its tree and chart pane keep following the core (one window a run):
        // the next test's project lets their scene go.
        static readonly System.Collections.Generic.List<ChartPanel> closedCharts = new System.Collections.Generic.List<ChartPanel>();
        internal static void Close(MainForm form)
        {
            typeof(MainForm).GetField("m_goodQuit", Any).SetValue(form, true);
            closedCharts.Add((ChartPanel)typeof(MainForm).GetField("chartPanel", Any).GetValue(form));
            form.Dispose();
            MainForm.DM();
        }

        // A room's images are a multiple of 4 pixels wide and high (A.PP.PD rounds them down), so
        // the helpers write each given pixel as a B x B block: pixel i covers x = B * i to B * i + B - 1
        // of a B pixels high image.
        const int B = 4;

        // An RGBE file of grey pixels (r = g = b, so luminance = value), one row of blocks.
        unsafe string Hdr(string name, params float[] greys)
        {
            int width = greys.Length * B;
            var rgb = new float[width * B * 3];
            for (int i = 0; i < rgb.Length; i++) rgb[i] = greys[i / 3 % width / B];
            int id;
            fixed (float* p = rgb) id = HdrLibrary.hdrCreateHDRFromRaw(width, B, (IntPtr)p);
            string file = Path.Combine(dir, name);
            HdrUtil.SaveRgbe(file, id);
            HdrLibrary.hdrDeleteHDR(new[] { id }, 1);
            return file;
        }

        string Png(string name, params Color[] pixels)
        {
            string file = Path.Combine(dir, name);
            using (var bitmap = new Bitmap(pixels.Length * B, B))
            {
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < B; y++) bitmap.SetPixel(x, y, pixels[x / B]);
                bitmap.Save(file);
            }
            return file;
        }

        // MainForm's luminaire import (ImportLuminaires): one luminaire per file, then into a scene.
        int[] ImportIntoScene(out int scene, params string[] files)
        {
            Assert.True(projects.ValidateLibraryConnections(room, files));
            scene = project.NX(room, NodeType.StaticScene);
            var ids = new int[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                ids[i] = projects.ChildrenIDAt(room, NodeType.SingleLuminaire);
                projects.ReplaceImportFileInProject(ids[i], files[i]);
                CC.RP.WP(scene, ids[i]);
            }
            project.BS(scene);
            return ids;
        }

        static Bitmap View() { return ResultRenderer.Current.Render(0); }

        [Fact]
        public void ImportedImageShowsInTheView()
        {
            int[] lights = ImportIntoScene(out int scene, Png("light.png", Color.Red, Color.Lime, Color.Blue));
            using (Bitmap view = View())
            {
                Assert.Equal(new Size(3 * B, B), view.Size);
                Color red = view.GetPixel(0, 0), green = view.GetPixel(B, 0), blue = view.GetPixel(2 * B, 0);
                Assert.True(red.R > 0 && red.G == 0 && red.B == 0);
                Assert.True(green.G > 0 && green.R == 0 && green.B == 0);
                Assert.True(blue.B > 0 && blue.R == 0 && blue.G == 0);
            }
            typeof(PP).GetField("activeSceneId", Any).SetValue(project, 0);   // no scene selected yet, as after the start
            project.SelectNodeAndShowInfo(lights[0], VirtualNodeType.Node);   // the luminaire selected in the tree
            using (Bitmap view = View()) Assert.True(view.GetPixel(0, 0).R > 0);
        }

        [Fact]
        public void TwoLuminairesMixInTheViewAtTheirDimmingLevels()
        {
            int[] lights = ImportIntoScene(out int scene, Hdr("one.hdr", 1f, 2f), Hdr("two.hdr", 4f, 0.5f));
            CC.RP.DJ(scene, lights[0], 0.5f);
            CC.RP.DJ(scene, lights[1], 0.25f);
            using (View()) { }
            Assert.Equal(0.5f * 1f + 0.25f * 4f, LuminanceMap.GetValue(0, 0), 3);
            Assert.Equal(0.5f * 2f + 0.25f * 0.5f, LuminanceMap.GetValue(B, 0), 3);
            byte dimmed;
            using (Bitmap view = View()) dimmed = view.GetPixel(B, 0).R;
            CC.RP.DJ(scene, lights[1], 0f);
            using (Bitmap view = View())
            {
                Assert.Equal(1f, LuminanceMap.GetValue(B, 0), 3);
                Assert.True(view.GetPixel(B, 0).R < dimmed);
            }
        }

        [Fact]
        public void ExposureAndColourTemperatureOfTheMappingPageChangeTheView()
        {
            ImportIntoScene(out int scene, Hdr("light.hdr", 0.25f, 1f));
            Color before;
            using (Bitmap view = View()) before = view.GetPixel(0, 0);
            Assert.True(Math.Abs(before.R - before.B) <= 1, before.ToString());   // grey at the scene's 6500 K
            Plugin.CurrentInstance.ChangeExposureValue(scene, 2f);
            using (Bitmap view = View()) Assert.True(view.GetPixel(0, 0).G > before.G);
            Plugin.CurrentInstance.ChangeToPhysicalMetering(scene);
            using (Bitmap view = View()) Assert.Equal(before.G, view.GetPixel(0, 0).G);
            SceneDO.Instance.GetNodeProperties(scene).TemperatureKelvin = 2700;   // a warm white: grey shows bluish
            using (Bitmap view = View())
            {
                Color grey = view.GetPixel(0, 0);
                Assert.True(grey.B > grey.G && grey.G > grey.R, grey.ToString());
            }
        }

        // The view's export to a picture (MainPanel.SaveToFile): .bmp and .jpg hold the luminance times 179.
        [Fact]
        public void ViewExportedToBmpAndJpgIsAPictureOfTheScaledLuminance()
        {
            ImportIntoScene(out int scene, Hdr("light.hdr", 0.25f, 1f));
            MainPanel view = ShowInWindow(scene);
            foreach (string name in new[] { "view.bmp", "view.jpg" })
            {
                string file = Path.Combine(dir, name);
                typeof(MainPanel).GetMethod("SaveToFile", Any).Invoke(view, new object[] { file });
                using (var picture = new Bitmap(file))
                {
                    Assert.Equal(new Size(2 * B, B), picture.Size);
                    Assert.InRange(picture.GetPixel(0, 0).G, 42, 48);
                    Assert.InRange(picture.GetPixel(B, 0).G, 176, 182);
                }
            }
        }

        [Fact]
        public void CalculationPlaneGivesMinimumMeanAndMaximum()
        {
            ImportIntoScene(out int scene, Hdr("light.hdr", 1f, 2f, 4f, 8f, 16f));
            int plane = project.NX(room, NodeType.CalculationPlane);
            project.NM(plane).FP.L = RegionMode.Rectangle;
            project.NM(plane).FP.D = new Rectangle(0, 0, 4 * B, B);
            using (View()) { }
            Presenter.Current.CalculateArea(plane);
            CalculationArea area = Presenter.Current.GetCalculationArea(plane);
            Assert.True(area.IsCalculated);
            Assert.Equal(1f, area.Minimum, 3);
            Assert.Equal(3.75f, area.Average, 3);
            Assert.Equal(8f, area.Maximum, 3);
        }

        // The main window showing the scene; a click on its view (MainPanel) answered in the dialog it opens.
        MainPanel ShowInWindow(int scene)
        {
            form = MainForm.LM;
            form.Show();
            form.Tree.InitDataBase();
            form.Tree.Select(VirtualNodeType.Node, scene, true);
            form.MainPanel.ShowNode(scene);
            Application.DoEvents();
            return form.MainPanel;
        }

        // x, y: a pixel of the image, which the view shows fitted and centred.
        static Point InView(MainPanel panel, int x, int y)
        {
            var pictureBox = (Control)typeof(MainPanel).GetField("picBox", Any).GetValue(panel);
            panel.UpdateZoomFactor();
            float zoom = (float)typeof(MainPanel).GetField("zoomFactor", Any).GetValue(panel);
            Size image = ResultRenderer.Current.GetResult(0).ImageSize;
            return new Point((int)((pictureBox.Width - zoom * image.Width) / 2 + zoom * x), (int)((pictureBox.Height - zoom * image.Height) / 2 + zoom * y));
        }

        static void Click(MainPanel panel, int x, int y, Action<Form> answer)
        {
            var pictureBox = (Control)typeof(MainPanel).GetField("picBox", Any).GetValue(panel);
            Point at = InView(panel, x, y);
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form dialog = null;
                foreach (Form open in Application.OpenForms) if (open.Modal) dialog = open;
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            typeof(MainPanel).GetMethod("PicBox_MouseMove", Any).Invoke(panel, new object[] { pictureBox, new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0) });
            typeof(MainPanel).GetMethod("PicBox_MouseClick", Any).Invoke(panel, new object[] { pictureBox, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
            timer.Stop();
        }

        static void Enter(Form dialog, string editor, double value)
        {
            object field = dialog.GetType().GetField(editor, Any).GetValue(dialog);
            field.GetType().GetProperty("Value").SetValue(field, value);
        }

        [Fact]
        public void PickedPixelCalibratesLuminance()
        {
            Facade(out int scene, out int[] luminaires, 160, 80);
            MainPanel view = ShowInWindow(scene);
            Presenter.Current.StartLuminancePicking();
            Click(view, 150, 40, dialog => Enter(dialog, "npLuminanceValue", 500));   // on the wall, out of the luminaires' light
            Assert.Equal(500f, project.KM(scene).LuminanceFactor * LuminanceMap.GetValue(140, 10), 1);
        }

        [Fact]
        public void TapeScaleTurnsADrawnLengthIntoMetres()
        {
            Facade(out int scene, out int[] luminaires, 160, 80);
            MainPanel view = ShowInWindow(scene);
            project.HI();                                       // the facade background page's tape button
            Click(view, 50, 50, dialog => { });
            Click(view, 150, 50, dialog => Enter(dialog, "numericEditor", 5));
            Assert.Equal(0.05, Presenter.Current.GetPlan(scene).Scale, 4);   // 5 m over 100 pixels
            Assert.False(project.IsInMeasurementTapeMode);
        }

        // A facade with its background photo and two luminaires of an imported EULUMDAT file.
        void Facade(out int scene, out int[] luminaires, int width = 400, int height = 200)
        {
            int facade = project.BX();
            int background = projects.ChildrenIDAt(facade, NodeType.FacadeBackground);
            string photo = Path.Combine(dir, "facade.png");
            using (var bitmap = new Bitmap(width, height))
            {
                using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(Color.FromArgb(60, 60, 70));
                bitmap.Save(photo);
            }
            projects.ReplaceImportFileInProject(background, photo);
            projects.GetFCBData(background).updateGraphicitemSize(width, height);
            int entry = projects.ChildrenIDAt(facade, NodeType.FacadeLuminaireLibraryEntry);
            projects.AssociateImportFileInProject(entry, EulumdatTests.WriteLdt(dir));
            scene = project.NX(facade, NodeType.StaticScene);
            CC.RP.WP(scene, background);
            luminaires = new int[2];
            for (int i = 0; i < 2; i++)
            {
                projects.GetLibraryEntryData(entry).setFacadeLuminaire(facade, entry);
                luminaires[i] = project.SM(facade, NodeType.FacadeLuminaire)[i].W;
                CC.RP.WP(scene, luminaires[i], false);
            }
            project.BS(scene);
        }

        // The tree's drag of a library entry from its folder onto the view (MainPanel's drop), let go
        // over the image pixel at; held over the view first until the drop timer has added it.
        static void Drop(MainPanel view, int entry, Point at, bool held)
        {
            var pictureBox = (Control)typeof(MainPanel).GetField("picBox", Any).GetValue(view);
            int folder = PP.JM.SM(PP.JM.CM(entry, NodeType.Facade), NodeType.FacadeLuminairesFolder)[0].W;
            var data = new DataObject(new XTreeData { ParentID = folder, Nodes = new System.Collections.Generic.List<PX> { new PX(VirtualNodeType.Node, entry) } });
            var drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            MethodInfo over = typeof(MainPanel).GetMethod("picBox1_DragOver", Any);
            Cursor.Position = pictureBox.PointToScreen(InView(view, at.X - (held ? 40 : 0), at.Y));
            over.Invoke(view, new object[] { pictureBox, drag });
            for (DateTime end = DateTime.Now.AddSeconds(held ? 1.5 : 0); DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
            Cursor.Position = pictureBox.PointToScreen(InView(view, at.X, at.Y));
            over.Invoke(view, new object[] { pictureBox, drag });
            typeof(MainPanel).GetMethod("picBox1_DragDrop", Any).Invoke(view, new object[] { pictureBox, drag });
            MainForm.Instance.Tree.IsDragging = false;          // the tree's drag ends (TreePanel, after its DoDragDrop)
        }

        [Fact]
        public void TwoFacadeLuminairesPlacedAndDimmedLightTheFacade()
        {
            Facade(out int scene, out int[] luminaires);
            using (View()) { }
            for (int i = 0; i < 2; i++)
            {
                ScenePlacement placement = Presenter.Current.GetPlacement(luminaires[i]);
                placement.PixelPosition = new PointF(100 + 200 * i, 100);
                placement.ApplyPosition();
            }
            CC.RP.DJ(scene, luminaires[1], 0.3f);
            using (Bitmap view = View())
            {
                int wall = view.GetPixel(200, 20).R, first = view.GetPixel(100, 160).R, second = view.GetPixel(300, 160).R;
                Assert.True(first > second && second > wall + 10, first + " " + second + " " + wall);
                Assert.Equal(wall, view.GetPixel(300, 60).R);
            }

            // Two more dragged from the tree onto the view, one let go at once, one held there until the
            // drop timer adds it, land where they are let go and light the facade there.
            MainPanel panel = ShowInWindow(scene);
            int entry = project.SM(project.CM(scene, NodeType.Facade), NodeType.FacadeLuminaireLibraryEntry)[0].W;
            foreach (bool held in new[] { false, true })
            {
                Point at = held ? new Point(350, 40) : new Point(200, 30);
                int before;
                using (Bitmap view = View()) before = view.GetPixel(at.X, at.Y + 15).R;
                Drop(panel, entry, at, held);
                PointF placed = panel.SelectedMember.PixelPosition;
                Assert.True(Math.Abs(placed.X - at.X) <= 1 && Math.Abs(placed.Y - at.Y) <= 1, placed.ToString());
                using (Bitmap view = View()) Assert.True(view.GetPixel(at.X, at.Y + 15).R > before + 10);
            }

            // A scene dragged from a web page, its address after the marker tag, is downloaded: no failure is shown.
            string scene3 = Path.Combine(dir, "scene.vl3");
            File.WriteAllText(scene3, "scene");
            var web = new DragEventArgs(new DataObject(DataFormats.Text, "<VLDragInfo>" + new Uri(scene3).AbsoluteUri), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            Assert.Empty(DialogTests.Answering(() => typeof(MainPanel).GetMethod("picBox1_DragDrop", Any).Invoke(panel, new object[] { panel, web })));
        }

        // An entry of the view's context menu (MainPanel.Joins).
        static void Tool(MainPanel view, string key)
        {
            typeof(MainPanel).GetMethod("JoinedTool_Click", Any).Invoke(view, new object[] { view, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(new Infragistics.Win.UltraWinToolbars.ButtonTool(key)) });
        }

        [Fact]
        public void RoomOutlineEditedInTheViewIsKeptOnApply()
        {
            ImportIntoScene(out int scene, Png("light.png", Color.Red, Color.Lime, Color.Blue, Color.White));
            Assert.Equal(new Size(4 * B, B), project.AM(room).UP);   // the room's first image sets its size
            MainPanel view = ShowInWindow(scene);
            Tool(view, "tlEditRoomOutline");
            Assert.Equal(new Rectangle(0, 0, 4 * B - 1, B - 1), project.AM(room).EP.D);   // and its outline: the whole image
            var edited = (IM)typeof(MainPanel).GetField("editedRegion", Any).GetValue(view);
            edited.Rectangle = new Rectangle(1, 1, 4, 2);
            Tool(view, "tlApplyRegion");
            Assert.Equal(new Rectangle(1, 1, 4, 2), project.AM(room).EP.D);
            Tool(view, "tlEditRoomOutline");
            edited = (IM)typeof(MainPanel).GetField("editedRegion", Any).GetValue(view);
            edited.Rectangle = new Rectangle(0, 0, 2, 2);
            Tool(view, "tlCancelRegion");
            Assert.Equal(new Rectangle(1, 1, 4, 2), project.AM(room).EP.D);
        }

        [Fact]
        public void LightDistributionOfImportedEulumdatFile()
        {
            int facade = project.BX();
            int entry = projects.ChildrenIDAt(facade, NodeType.FacadeLuminaireLibraryEntry);
            projects.AssociateImportFileInProject(entry, EulumdatTests.WriteLdt(dir));
            IOpticalData optics = NodeTree.Instance.GetFacadeLuminaireLibraryEntry(entry).OpticalData;
            Assert.Equal("Test Luminaire", optics.PhotometricData.Data.LuminaireName);
            optics.Precalculate(33, 33, 2.2, 1.0);
            using (var bitmap = new Bitmap(33, 33))
            {
                var image = (Bitmap)optics.GetDrawRepresentation(bitmap);
                Assert.True(image.GetPixel(16, 16).GetBrightness() > image.GetPixel(0, 0).GetBrightness());
            }
        }
    }
}
