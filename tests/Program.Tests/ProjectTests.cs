/*
 * Drives one real main window through reflection, as a user would. Private fields are read with
 * Get and Set, private MainForm methods run through Call, and tool clicks pass through the OpenPrj
 * dispatcher. Tree gestures go straight to TreePanel's private mouse and drag handlers. Modal
 * dialogs are answered by a timer in Answer, which also counts them, so each test can assert how
 * many prompts an action raised. The constructor clears HD.W.H.MX and builds a fresh window, and
 * Dispose restores that list from its copy and deletes the test's folder. The "Core" collection
 * stops xUnit from running these alongside other classes of that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using A;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using SelbeZo.Data;
using SelbeZo.UI;
using Xunit;

namespace Program.Tests
{
    // The project jobs as the main window runs them: its tool dispatcher (OpenPrj), the
    // handlers it calls and the project tree (TreePanel), on one main window made as the start makes it.
    [Collection("Core")]
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// Covers public and non-public instance members for every reflective lookup.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Field initialisers run before the constructor body, so this copy is taken before
        /// HD.W.H.MX is cleared.
        /// </summary>
        readonly List<string> recent = new List<string>(HD.W.H.MX);
        readonly MainForm form;
        readonly TreePanel tree;

        public ProjectTests()
        {
            Directory.CreateDirectory(dir);
            // Starts each test with an empty list, so a saved file can be checked as its first
            // entry.
            HD.W.H.MX.Clear();
            MainForm.DM();                                  // a window of our own, made as the start makes it
            // The window used by every test is whatever MainForm.LM holds after MainForm.DM().
            form = MainForm.LM;
            form.Show();
            Application.DoEvents();
            tree = (TreePanel)Get(form, "treePanel");
        }

        public void Dispose()
        {
            // The flag m_goodQuit is set before disposal, in the same order ViewTests.Close uses.
            Set(form, "m_goodQuit", true);
            form.Dispose();
            // Called again after disposal, as in the constructor, before the next test takes
            // MainForm.LM.
            MainForm.DM();
            HD.W.H.MX.Clear();
            HD.W.H.MX.AddRange(recent);
            HD.W.N();
            PP.JM.TX();
            // Recursive, so the "other" subfolder and every written file go too.
            Directory.Delete(dir, true);
        }

        static object Get(object o, string name)
        {
            // Type.GetField does not return private fields declared on a base class, so the lookup
            // climbs the hierarchy; it throws MissingFieldException when no type declares the
            // name.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, Any) is FieldInfo f) return f.GetValue(o);
            throw new MissingFieldException(name);
        }
        /// <summary>
        /// Set looks only at the runtime type itself, so it finds private fields only when that
        /// type declares them.
        /// </summary>
        static void Set(object o, string name, object value) => o.GetType().GetField(name, Any).SetValue(o, value);
        /// <summary>
        /// The overload is chosen by the runtime types of args, so no argument may be null.
        /// </summary>
        object Call(string name, params object[] args) =>
            typeof(MainForm).GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);

        // A click on a tool of the main window: the dispatcher MainForm.Dispatch subscribed to ToolClick.
        void Click(int keyId) => Click(new ButtonTool(A.StringTable.Get(keyId)));

        void Click(ToolBase tool)
        {
            // OpenPrj is invoked with the form as sender, just as the toolbar event would call it.
            Call("OpenPrj", form, new ToolClickEventArgs(tool));
            // Lets messages posted by the handler run before the test looks at the result.
            Application.DoEvents();
        }

        UltraTree UltraTree => (UltraTree)Get(tree, "ultraTree");

        UltraTreeNode TreeNode(int id)
        {
            // Matches only nodes tagged with a PX of kind Node and the given key; returns null
            // when no such node exists, which the delete check relies on.
            foreach (UltraTreeNode n in Flatten(UltraTree.Nodes))
                if (n.Tag is PX key && key.VirtualNodeType == VirtualNodeType.Node && key.Key == id)
                    return n;
            return null;
        }

        static IEnumerable<UltraTreeNode> Flatten(TreeNodesCollection nodes)
        {
            // Depth-first and parents first, so nodes are visited in tree order.
            foreach (UltraTreeNode n in nodes)
            {
                yield return n;
                foreach (UltraTreeNode c in Flatten(n.Nodes)) yield return c;
            }
        }

        // Runs the action and answers each dialog it shows (or hands it to onShown); gives the number seen.
        static int Answer(DialogResult answer, Action action, Action onShown = null)
        {
            // The timer ticks on the UI thread, so it only fires while the action pumps messages,
            // such as inside a modal loop.
            int boxes = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Copied with ToList, since closing a dialog changes OpenForms mid-loop; a dialog
                // still open at the next tick would be counted again, so onShown must close it.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal) { boxes++; if (onShown != null) onShown(); else f.DialogResult = answer; }
            };
            timer.Start();
            // The timer is disposed even when the action throws, for instance on a failed
            // assertion inside it.
            try { action(); }
            finally { timer.Dispose(); }
            return boxes;
        }

        /// <summary>
        /// Collects W of each item PP.JM.SM returns for 0 and the type; tests take Last() as the
        /// node just added.
        /// </summary>
        List<int> Ids(NodeType type) => PP.JM.SM(0, type).Select(n => n.W).ToList();

        // Mono's file dialog: type the name, press its Open/Save button.
        static void Type(FileDialog dialog, string file)
        {
            ((ComboBox)Get(dialog, "fileNameComboBox")).Text = file;
            ((Button)Get(dialog, "openSaveButton")).PerformClick();
        }
        /// <summary>
        /// Deferred, so it can be handed to Answer and run only once the named dialog is showing.
        /// </summary>
        Action Choose(string dialogField, string file) => () => Type((FileDialog)Get(form, dialogField), file);

        // A right click on the node in the tree (TreePanel's handler), then a click on the tool of that key in the menu it shows.
        void RightClick(int id, string toolKey)
        {
            UltraTreeNode target = TreeNode(id);
            // Expands every ancestor so the node has a visible row.
            for (UltraTreeNode n = target.Parent; n != null; n = n.Parent) n.Expanded = true;
            tree.VP(VirtualNodeType.Node, id);
            Application.DoEvents();
            // Scans rows at x = 5 from the top for the first y that hits the node; First throws if
            // the node is not on screen.
            int y = Enumerable.Range(0, UltraTree.Height).First(i => UltraTree.GetNodeFromPoint(5, i) == target);
            // Calls TreePanel's private handler directly with a right-button press at that row.
            typeof(TreePanel).GetMethod("OnUltraTreeMouseDown", Any).Invoke(tree, new object[] { UltraTree, new MouseEventArgs(MouseButtons.Right, 1, 5, y, 0) });
            var menu = (ContextMenuStrip)Get(Get(form, "toolbarsManager"), "popup");
            Assert.True(menu.Visible);
            // Single throws unless exactly one menu item carries the requested tool key.
            ToolStripItem item = menu.Items.Cast<ToolStripItem>().Single(i => ((ToolBase)i.Tag).Key == toolKey);
            // The menu is closed first; PerformClick still runs the item's handlers.
            menu.Close();
            item.PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void TreeJobs()
        {
            Call("CreateNewProject");
            // A new project already holds a room (another test takes its first one), so counts are
            // compared with a baseline.
            int rooms = Ids(NodeType.Room).Count;
            Click(86557);                                   // add a room
            Assert.Equal(rooms + 1, Ids(NodeType.Room).Count);
            int room = Ids(NodeType.Room).Last();
            Assert.NotNull(TreeNode(room));

            // Selects the room so the add-scene tools target it.
            tree.VP(VirtualNodeType.Node, room);
            int scenes = PP.JM.SM(room, NodeType.StaticScene).Count;
            Click(87619);                                   // add a static scene to the selected room
            Assert.Equal(scenes + 1, PP.JM.SM(room, NodeType.StaticScene).Count);
            int scene = PP.JM.SM(room, NodeType.StaticScene).Last().W;
            Assert.NotNull(TreeNode(scene));
            Click(86508);                                   // and a dynamic one
            // Single: the room must now hold exactly one dynamic scene.
            Assert.NotNull(TreeNode(PP.JM.SM(room, NodeType.DynamicScene).Single().W));

            tree.VP(VirtualNodeType.Node, scene);           // rename it in the tree's label editor
            tree.RenameSelectedItem();
            // While editing, the label editor is the tree's only TextBox child; EndEdit(false)
            // commits rather than cancels.
            UltraTree.Controls.OfType<TextBox>().Single().Text = "Evening";
            TreeNode(scene).EndEdit(false);
            Assert.Equal("Evening", PP.JM.XM(scene).O);

            // The copy runs with the tree focused and pending messages handled.
            UltraTree.Focus();                              // copy it, paste it onto the first room
            Application.DoEvents();
            Click(86830);
            int first = Ids(NodeType.Room).First();
            scenes = PP.JM.SM(first, NodeType.StaticScene).Count;
            tree.VP(VirtualNodeType.Node, first);
            // Pastes onto the first room, selected just above, not the room the scene came from.
            Click(85974);
            Assert.Equal(scenes + 1, PP.JM.SM(first, NodeType.StaticScene).Count);

            tree.VP(VirtualNodeType.Node, scene);           // duplicate it in its own folder
            scenes = PP.JM.SM(room, NodeType.StaticScene).Count;
            Click(86853);
            Assert.Equal(scenes + 1, PP.JM.SM(room, NodeType.StaticScene).Count);

            tree.VP(VirtualNodeType.Node, scene);           // delete it
            // Deleting must remove the node from the project and from the tree.
            Click(86789);
            Assert.Null(PP.JM.XM(scene));
            Assert.Null(TreeNode(scene));
        }

        [Fact]
        public void SavedProjectReopensWithTheSameTree()
        {
            Call("CreateNewProject");                       // the close/exit prompt asks only after a change
            Assert.Equal(0, Answer(DialogResult.Cancel, () => Assert.True((bool)Call("CanModDelProject"))));
            Click(86557);                                   // add a room and name it
            // After a change the check raises one prompt; answering Cancel makes it return false.
            Assert.Equal(1, Answer(DialogResult.Cancel, () => Assert.False((bool)Call("CanModDelProject"))));
            int room = Ids(NodeType.Room).Last();
            PP.JM.RenameNode(room, "Hall");
            // Room names in order, compared whole after reopening.
            var rooms = PP.JM.SM(0, NodeType.Room).Select(n => n.O).ToList();

            string file = Path.Combine(dir, "hall.vldx");   // Save asks for a name the first time
            var dialog = (SaveFileDialog)Get(form, "saveFileDialog1");
            // One box only: the save dialog, filled in and confirmed by onShown.
            Assert.Equal(1, Answer(DialogResult.OK, () => Click(86383), () =>
            {   // Mono's file dialog: type the name, press its Save button
                ((ComboBox)Get(dialog, "fileNameComboBox")).Text = file;
                ((Button)Get(dialog, "openSaveButton")).PerformClick();
            }));
            Assert.True(File.Exists(file));
            // The list was emptied in the constructor, so first means this save put it there.
            Assert.Equal(file, HD.W.H.MX.First());          // and heads the recent files

            Call("CreateNewProject");                       // a fresh project, then open the file
            // Shows the reopened names come from the file, not from leftover state.
            Assert.DoesNotContain("Hall", PP.JM.SM(0, NodeType.Room).Select(n => n.O));
            Call("OpenProject", file);
            Assert.Equal(rooms, PP.JM.SM(0, NodeType.Room).Select(n => n.O).ToList());
            Assert.NotNull(TreeNode(PP.JM.SM(0, NodeType.Room).Single(n => n.O == "Hall").W));
            // No prompt right after opening: a loaded project counts as unchanged.
            Assert.Equal(0, Answer(DialogResult.Cancel, () => Assert.True((bool)Call("CanModDelProject"))));   // unchanged since the open
        }

        [Fact]
        public void CloseAsksToSaveAndLeavesAFreshProject()
        {
            Call("CreateNewProject");
            int rooms = Ids(NodeType.Room).Count;
            Click(86557);
            // Answering No discards the change, and the room count returns to a fresh project's.
            Assert.Equal(1, Answer(DialogResult.No, () => Click(85081)));   // the close tool (hidden in the menu)
            Assert.Equal(rooms, Ids(NodeType.Room).Count);
            Assert.Equal(0, Answer(DialogResult.Cancel, () => Assert.True((bool)Call("CanModDelProject"))));
        }

        [Fact]
        public void ExportedProjectImportsAsANewUnnamedProject()
        {
            Call("CreateNewProject");
            Click(86557);
            PP.JM.RenameNode(Ids(NodeType.Room).Last(), "Hall");
            string file = Path.Combine(dir, "copy.vldx");
            // One box, the save dialog, filled with the target path.
            Assert.Equal(1, Answer(DialogResult.OK, () => Click(85845), Choose("saveFileDialog1", file)));
            Assert.True(File.Exists(file));
            Assert.Null(Get(form, "fileDescription"));      // the open project keeps no name

            // The unsaved change raises one prompt; No discards it.
            Assert.Equal(1, Answer(DialogResult.No, () => Call("CreateNewProject")));
            // Importing uses the open dialog field rather than the save one.
            Assert.Equal(1, Answer(DialogResult.OK, () => Click(86335), Choose("openFileDialog1", file)));
            Assert.Contains("Hall", PP.JM.SM(0, NodeType.Room).Select(n => n.O));
            Assert.Null(Get(form, "fileDescription"));      // the first save asks for a name
            Assert.Equal(0, Answer(DialogResult.Cancel, () => Assert.True((bool)Call("CanModDelProject"))));
        }

        [Fact]
        public void RightClickMenuOfARoomAddsAScene()
        {
            Call("CreateNewProject");
            int room = Ids(NodeType.Room).First();
            int scenes = PP.JM.SM(room, NodeType.StaticScene).Count;
            RightClick(room, A.StringTable.Get(87658));
            Assert.Equal(scenes + 1, PP.JM.SM(room, NodeType.StaticScene).Count);
        }

        [Fact]
        public void PhotometryFileOpensAsANewProjectWithItsLuminaire()
        {
            Call("CreateNewProject");
            string ldt = EulumdatTests.WriteLdt(dir);
            Assert.Equal(1, Answer(DialogResult.OK, () => Click(88723), () =>
                Type((FileDialog)Get(Application.OpenForms.Cast<Form>().Single(f => f.Modal), "owner"), ldt)));
            // The luminaire lands at the project's top level, and exactly one entry exists.
            KL entry = PP.JM.SM(0, NodeType.FacadeLuminaireLibraryEntry).Single();
            Assert.Equal("Test Luminaire", entry.O);
            Assert.NotNull(TreeNode(entry.W));
            Assert.Equal(0, Answer(DialogResult.Cancel, () => Assert.True((bool)Call("CanModDelProject"))));
        }

        [Fact]
        public void FileThatIsNotAProjectIsRefused()
        {
            // Runs on the window's initial project; no new project is created first.
            string file = Path.Combine(dir, "notes.vldx");
            File.WriteAllText(file, "not a project");
            // One box, the refusal, answered OK.
            Assert.Equal(1, Answer(DialogResult.OK, () => Call("OpenProject", file)));
            Assert.Null(Get(form, "fileDescription"));
            // Either rooms or facades count, showing the open project was not emptied by the
            // failed open.
            Assert.NotEmpty(PP.JM.SM(0, NodeType.Room).Concat(PP.JM.SM(0, NodeType.Facade)));
        }

        [Fact]
        public void RecentFileThatIsGoneIsRemovedFromTheList()
        {
            Call("CreateNewProject");
            string gone = Path.Combine(dir, "gone.vldx");
            // Puts a missing path at the head of the list, then rebuilds the menu from it.
            HD.W.H.MX.Insert(0, gone);
            Call("UpdateMostRecentMenu");
            var toolbars = (UltraToolbarsManager)Get(form, "toolbarsManager");
            // The tool key is a fixed prefix string followed by the full path.
            string key = A.StringTable.Get(86207) + gone;
            ToolBase tool = ((PopupMenuTool)toolbars.Tools[A.StringTable.Get(85050)]).Tools[key];   // its entry in the recent-files menu
            Assert.Equal(gone, tool.SharedProps.Caption);

            // The one prompt is answered Yes, after which the path leaves the list and its tool
            // leaves the toolbars manager.
            Assert.Equal(1, Answer(DialogResult.Yes, () => Click(tool)));
            Assert.DoesNotContain(gone, HD.W.H.MX);
            Assert.True(toolbars.Tools.IndexOf(key) < 0);
        }

        [Fact]
        public void DroppedEulumdatFileBecomesALuminaireOfTheFacade()
        {
            Call("CreateNewProject");
            Click(86606);                                   // add a facade
            int facade = Ids(NodeType.Facade).Last();
            // A new facade must have exactly one luminaires folder.
            int folder = PP.JM.SM(facade, NodeType.FacadeLuminairesFolder).Single().W;
            UltraTreeNode target = TreeNode(folder);
            for (UltraTreeNode n = target.Parent; n != null; n = n.Parent) n.Expanded = true;
            tree.VP(VirtualNodeType.Node, folder);          // scrolls it into view
            Application.DoEvents();
            int y = Enumerable.Range(0, UltraTree.Height).First(i => UltraTree.GetNodeFromPoint(5, i) == target);
            // DragEventArgs carries screen coordinates, hence PointToScreen.
            var at = UltraTree.PointToScreen(new System.Drawing.Point(5, y));

            // FileDrop data holds an array of paths, here a single EULUMDAT file.
            var data = new DataObject(DataFormats.FileDrop, new[] { EulumdatTests.WriteLdt(dir) });
            var drop = new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            for (int i = 0; i < 2; i++)                     // the first move over a node only marks it
                typeof(TreePanel).GetMethod("OnUltraTreeDragOver", Any).Invoke(tree, new object[] { UltraTree, drop });
            // Copy is expected once the node has been marked by the repeated drag-over.
            Assert.Equal(DragDropEffects.Copy, drop.Effect);
            typeof(TreePanel).GetMethod("OnUltraTreeDragDrop", Any).Invoke(tree, new object[] { UltraTree, drop });

            KL entry = PP.JM.SM(facade, NodeType.FacadeLuminaireLibraryEntry).Single();
            Assert.Equal("Test Luminaire", entry.O);
            Assert.NotNull(TreeNode(entry.W));

            string broken = Path.Combine(dir, "broken.ldt"), unsigned = Path.Combine(dir, "unsigned.valtarel");
            File.WriteAllLines(broken, new[] { "one", "two", "three" });    // files that give no photometry:
            File.WriteAllText(unsigned, "<zopf version=\"1\"><Products /></zopf>");
            drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { broken, unsigned }), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            for (int i = 0; i < 2; i++)
                typeof(TreePanel).GetMethod("OnUltraTreeDragOver", Any).Invoke(tree, new object[] { UltraTree, drop });
            // Two boxes, one per rejected file, each answered OK.
            Assert.Equal(2, Answer(DialogResult.OK, () => typeof(TreePanel).GetMethod("OnUltraTreeDragDrop", Any).Invoke(tree, new object[] { UltraTree, drop })));
            Assert.Equal(entry.W, PP.JM.SM(facade, NodeType.FacadeLuminaireLibraryEntry).Single().W);   // each told, neither kept
            string project = Path.Combine(dir, "facade.vldx");               // and the project saves
            // Saving still works after the refused drops.
            Assert.Equal(1, Answer(DialogResult.OK, () => Click(86408), Choose("saveFileDialog1", project)));
            Assert.True(File.Exists(project));

            // WriteLdt always names its file test.ldt, so the second luminaire goes into a
            // subfolder to keep the first file.
            string other = Path.Combine(dir, "other");      // its file replaced from the tree's menu
            Directory.CreateDirectory(other);
            string washer = EulumdatTests.WriteLdt(other, "Wall Washer");
            // One box, the open dialog, filled with the new file; the entry keeps its id and takes
            // the new file's name.
            Assert.Equal(1, Answer(DialogResult.OK, () => RightClick(entry.W, "ReplaceImportFile"), Choose("openFileDialog1", washer)));
            Assert.Equal("Wall Washer", PP.JM.XM(entry.W).O);
        }
    }
}
