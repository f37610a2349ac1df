/*
 * Builds a report document from the open project and then prints it or exports it to PDF, while a
 * progress dialog runs on its own background thread and can cancel the run. LP is the entry point:
 * it resets per-run state, writes a small blank bitmap to a temp file, and asks the shared FP
 * instance to build the report through DP. DP saves snapshots to temp files in CaptureImages,
 * fills in project, room and tariff data, and returns the FullReport. AddRoom makes three passes
 * over a room's folders in a set order, because scenes look up luminaires and groups in
 * controllables and calculation planes look up scenes in scenes. A cancel sets a flag that the
 * loops check and unwinds by throwing AL, which LP swallows; XP deletes the temp files and frees
 * the report afterwards.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Documents.Reports.Report.Projection;
using SelbeZo.Controls;
using SelbeZo.Data;
using SelbeZo.Output;
using SelbeZo.Output.Data;
using SelbeZo.Output.Documents;
using SelbeZo.UI;
using SelbeZo.UI.Dialogs;
using Size = SelbeZo.Output.Size;

#endregion

namespace A
{
    /// <summary>
    /// Holds the state of one report run: the report under construction, the snapshot paths and the
    /// luminaire, group and scene data shared by the build steps.
    /// </summary>
    internal sealed class RL
    {
        /// <summary>
        /// Kind of document LP builds. F is the only member and the only case LP's switch handles,
        /// and it leads to DP.
        /// </summary>
        public enum IL
        {
            F
        }

        /// <summary>
        /// Thrown only to unwind a cancelled run from deep inside the capture and build loops. LP
        /// catches it apart from other exceptions, so a cancel is not reported as a failure.
        /// </summary>
        internal sealed class AL : Exception
        {
        }

        /// <summary>
        /// Backing field for FP; null until FP is first read, and set back to null by PP.
        /// </summary>
        private static RL instance;
        /// <summary>
        /// Set by Cancel, which the progress dialog can call from its own thread. LP clears it at
        /// the start of each run, and the loops poll it between items.
        /// </summary>
        protected bool cancelled;
        /// <summary>
        /// First static or dynamic scene node id that HasContent meets during the run; 0 means none
        /// has been found yet. AddEnergyTariffs passes it to FI.
        /// </summary>
        protected int firstSceneId;
        /// <summary>
        /// Static, so the background thread in ShowProgress and the building thread reach the same
        /// dialog through Progress. LP sets it to null before and after each run.
        /// </summary>
        private static OutputProgress progressDialog;
        private bool transparency;
        protected FullReport report;
        /// <summary>
        /// Temp file that holds the 16x10 bitmap written by LP. It stands in for every snapshot
        /// that is skipped or fails, so many entries in images and timedImages can share this one
        /// path.
        /// </summary>
        protected string blankImagePath;
        /// <summary>
        /// Luminaire and control-group data keyed by node id. AddRoom's first pass fills it, and
        /// later scene controls and groups read it. Only LP clears it, so entries stay across all
        /// rooms of a run.
        /// </summary>
        protected Dictionary<int, ControllableData> controllables = new Dictionary<int, ControllableData>();
        /// <summary>
        /// Scene data keyed by node id for all rooms built so far. The calculation-plane pass
        /// narrows it back down to the current room using sceneIds.
        /// </summary>
        protected Dictionary<int, SceneData> scenes = new Dictionary<int, SceneData>();
        /// <summary>
        /// Snapshot file path for each luminaire or static scene node. CaptureImages writes it and
        /// AddRoom reads it with a plain indexer, so a node id missing here throws.
        /// </summary>
        protected Dictionary<int, string> images = new Dictionary<int, string>();
        /// <summary>
        /// For each dynamic scene node, a snapshot path per timeline moment. Only scenes with NP
        /// set get an entry, which is why AddRoom checks ContainsKey before reading.
        /// </summary>
        protected Dictionary<int, Dictionary<TimeSpan, string>> timedImages = new Dictionary<int, Dictionary<TimeSpan, string>>();
        /// <summary>
        /// Backing fields for WP, QP, HP and VP; each starts as an empty string, not null.
        /// </summary>
        private string wpValue = string.Empty;
        private string qpValue = string.Empty;
        private string hpValue = string.Empty;
        private string vpValue = string.Empty;

        public RL()
        {
        }

        /// <summary>
        /// Shared instance, created on first read. After PP, the next read builds a fresh one with
        /// empty dictionaries.
        /// </summary>
        public static RL FP
        {
            get { return instance ?? (instance = new RL()); }
        }

        /// <summary>
        /// Drops the shared instance without calling XP, so this call does not delete any temp
        /// files the instance still lists.
        /// </summary>
        public static void PP()
        {
            instance = null;
        }

        /// <summary>
        /// LP hands this to the progress dialog as its O callback. Besides setting the flag, it
        /// passes the cancel on to the report being built, if DP has already created one.
        /// </summary>
        protected void Cancel()
        {
            cancelled = true;
            if (report != null)
                report.Cancel();
        }

        /// <summary>
        /// Creates the dialog through HE.P the first time it is read after progressDialog was
        /// cleared. Both threads read the dialog here, so LP must null the field before starting
        /// ShowProgress to get a new dialog.
        /// </summary>
        protected OutputProgress Progress
        {
            get { return progressDialog ?? (progressDialog = HE.P()); }
        }

        /// <summary>
        /// Deletes every temp file the run wrote and releases the report. A path that holds
        /// blankImagePath is deleted the first time it is met; later File.Delete calls on that path
        /// do not throw, because File.Delete ignores a missing file.
        /// </summary>
        public void XP()
        {
            foreach (var image in images)
                File.Delete(image.Value);

            // Cleared once its files are gone, so a second XP call finds nothing left to delete.
            images.Clear();
            foreach (var scene in timedImages)
            {
                foreach (var image in scene.Value)
                    File.Delete(image.Value);
                // Each inner dictionary is emptied before the outer one is cleared.
                scene.Value.Clear();
            }

            timedImages.Clear();
            if (report != null)
            {
                report.FreeMemory();
                // Once report is null, a later Cancel no longer reaches it.
                report = null;
            }

            // blankImagePath is null until LP first runs. Null is not equal to string.Empty, and
            // File.Exists(null) returns false, so in that case nothing is deleted.
            if (blankImagePath != string.Empty)
            {
                if (File.Exists(blankImagePath))
                    File.Delete(blankImagePath);
            }

            GC.Collect();
        }

        /// <summary>
        /// Runs one whole report job: build with DP, generate, then print (the default) or export
        /// to fileName as PDF. It returns the printed pages only on the print path after a
        /// successful, uncancelled run, and null otherwise. Exceptions from the try block do not
        /// leave this method: a cancel is swallowed, and any other exception is reported in a
        /// message box.
        /// </summary>
        public IProjectionPageCollection LP(IL type, bool print = true, string fileName = "", Size size = default(Size))
        {
            // Reset before anything else, so a cancel left over from an earlier run does not abort
            // this one.
            cancelled = false;
            var succeeded = true;
            // Computed once before the try and never changed, so the failure message shows the
            // same text whatever exception occurred.
            var errorDetails = UA.P(CA.P(80195));

            IProjectionPageCollection pages = null;

            try
            {
                // Hidden for the whole run and shown again in finally, even after a failure or a
                // cancel.
                MainForm.LM.Hide();
                // GetTempFileName creates an empty .tmp file. A 16x10, 24-bit bitmap is then saved
                // into it as BMP, and the file keeps its .tmp name.
                blankImagePath = Path.GetTempFileName();
                new Bitmap(16, 10, PixelFormat.Format24bppRgb).Save(blankImagePath, ImageFormat.Bmp);

                // Per-run state is cleared here rather than relying on XP, so a print run that
                // skipped XP still starts empty.
                controllables.Clear();
                scenes.Clear();
                images.Clear();
                timedImages.Clear();
                firstSceneId = 0;

                progressDialog = null; // a fresh dialog each run: the last one's thread has ended
                // Set before the thread starts, so the dialog already has the Cancel callback when
                // it appears.
                Progress.O = new OutputProgress.ES(Cancel);
                Progress.Text = UA.P(CA.P(80264));
                var progressThread = new Thread(ShowProgress);
                // A background thread, so it does not keep the process alive if the dialog is left
                // open.
                progressThread.IsBackground = true;
                progressThread.Start();
                while (!Progress.Created && !cancelled) Thread.Sleep(100); // a cancel may close it first
                FullReport document = null;
                // IL.F is the only case. Any other value leaves document null, so nothing is
                // generated and pages stays null.
                switch (type)
                {
                    case IL.F:
                        // Built on the shared FP instance, not on this one. The clears and the
                        // blank image above reach the same fields only when LP itself was called
                        // through FP.
                        document = FP.DP(size);
                        break;
                }

                if (document != null)
                {
                    // DP's calls to Progress.FP stop at 0.6; generation carries on from 0.6 to 1.
                    Progress.FP(0.6f, 1f, UA.P(CA.P(80323)));
                    OutputModule.Instance.Generate(document);

                    Progress.FP(1f, 1f, UA.P(CA.P(80388)));
                    Thread.Sleep(500);

                    Progress.PP(UA.P(CA.P(80388)));

                    // Checked after Generate, so a cancel that arrives during generation still
                    // stops the print or export.
                    if (cancelled)
                        throw new AL();

                    if (!print)
                    {
                        // fileName is passed as given; when left at its default, the empty string
                        // reaches ExportToPDF unchanged.
                        OutputModule.Instance.ExportToPDF(document, fileName);
                    }
                    else
                    {
                        // The only place pages is assigned.
                        pages = OutputModule.Instance.Print(document, fileName);
                    }
                }
            }
            catch (AL)
            {
            }
            catch (Exception)
            {
                // Any other exception marks the run as failed and is then discarded, including a
                // KeyNotFoundException from AddRoom's lookups.
                succeeded = false;
            }
            finally
            {
                // Temp files and the report are released only after an export. On the print path
                // they stay in place until XP is called later.
                if (!print)
                    XP();
                MainForm.LM.Show();
                // A success message appears only for an uncancelled export. A cancelled run, or a
                // successful print, shows no message.
                if (!cancelled && succeeded != false && !print)
                {
                    MessageBox.Show(string.Format(UA.P(CA.P(80437)), fileName), UA.P(CA.P(80264)),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                }
                else if (!succeeded)
                {
                    // On failure the dialog may still be open, so it is closed before the error
                    // box is shown.
                    if (progressDialog != null)
                        progressDialog.Close();

                    MessageBox.Show(
                        string.Format(UA.P(CA.P(80484)), (errorDetails == "" ? "" : errorDetails)), UA.P(CA.P(80264)),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                // Cleared so the next Progress read creates a new dialog instead of reaching this
                // run's closed one.
                progressDialog = null;
            }

            return pages;
        }

        /// <summary>
        /// Creates report at the given size and fills it in order: snapshots, project info, one
        /// section per non-facade room, then tariffs. The pairs passed to Progress.FP run 0–0.1,
        /// 0.1–0.3 and 0.3–0.35, then 0.35–0.6 split evenly across the rooms. CaptureImages must
        /// run before AddRoom, which reads the snapshot paths it records. AddEnergyTariffs needs
        /// firstSceneId, which HasContent sets during both steps.
        /// </summary>
        public FullReport DP(Size size)
        {
            Progress.FP(0f, 0.1f, UA.P(CA.P(80525)));
            OutputModule.Instance.CurrentCultureCode = HD.W.H.DX;
            // Assigned to the field before CaptureImages runs, so Cancel can reach the report
            // during capture.
            report = new FullReport(size);

            Progress.FP(0.1f, 0.3f, UA.P(CA.P(80582)));
            CaptureImages();

            Progress.FP(0.3f, 0.35f, UA.P(CA.P(80645)));
            AddProjectInfo();

            // Facade nodes are left out, which matches the rooms CaptureImages visits.
            var rooms = new List<KL>();
            foreach (var node in A.PP.JM.DM(KL.F))
            {
                if (node.H != NodeType.Facade)
                    rooms.Add(node);
            }

            var index = 0;
            // Example: 4 rooms give a step of 0.0625, so the pairs run from 0.35–0.4125 up to
            // 0.5375–0.6. With no rooms the float division gives infinity, but the loop below
            // never runs.
            var step = 0.25f / rooms.Count;
            foreach (var room in rooms)
            {
                // C# evaluates arguments left to right, so the first bound uses index before the
                // increment and the second uses it after. Room 0 therefore gets 0.35 to 0.35 plus
                // step.
                Progress.FP(0.35f + step * index++, 0.35f + step * index, UA.P(CA.P(80645)));
                AddRoom(room);
            }

            // Runs after all rooms, so firstSceneId reflects every room HasContent has checked.
            AddEnergyTariffs();
            return report;
        }

        /// <summary>
        /// Walks every non-facade room and gives each luminaire, static scene and dynamic scene
        /// moment an image path in images or timedImages. For each item it passes the node to
        /// MainForm.LM.YX.VP, reads a bitmap from ZM.VJ.JM(0) and saves a PNG copy to a new temp
        /// file. Items not marked for output, and any capture that throws, get blankImagePath
        /// instead. The finally block restores ZM.VJ.UP even on a cancel.
        /// </summary>
        protected void CaptureImages()
        {
            // Selection saved here and put back after the loop. The restore sits outside the
            // finally, so it is skipped when a cancel throws.
            var selectedId = MainForm.LM.YX.TP;
            var selectedType = MainForm.LM.YX.WP;
            var rooms = A.PP.JM.DM(KL.F);
            var format = ImageFormat.Png;

            try
            {
                // Held at false for the whole capture; the finally block sets it back to true.
                ZM.VJ.UP = false;

                foreach (var room in rooms)
                {
                    if (cancelled)
                        throw new AL();

                    if (room.H != NodeType.Facade)
                    {
                        // The return value is ignored; the call is made for its side effect of
                        // setting firstSceneId.
                        HasContent(room.W);
                        // roomSettings.UP supplies the size of the substitute bitmap when JM
                        // returns null.
                        var roomSettings = A.PP.JM.AM(room.W);

                        foreach (var folder in A.PP.JM.DM(room.W))
                        {
                            if (cancelled)
                                throw new AL();

                            switch (folder.H)
                            {
                                case NodeType.LuminairesFolder:
                                    foreach (var node in A.PP.JM.DM(folder.W))
                                    {
                                        if (cancelled)
                                            throw new AL();

                                        var luminaire = A.PP.JM.TM(node.W);
                                        // Luminaires without SM get the shared blank image and are
                                        // never passed to VP.
                                        if (!luminaire.SM)
                                        {
                                            images[node.W] = blankImagePath;
                                            continue;
                                        }

                                        MainForm.LM.YX.VP(VirtualNodeType.Node, node.W);
                                        try
                                        {
                                            var snapshot = ZM.VJ.JM(0);
                                            // A null bitmap is replaced by a new bitmap of the
                                            // room's UP size, not by blankImagePath, so it still
                                            // gets its own temp file.
                                            if (snapshot == null)
                                            {
                                                var blank = new Bitmap(roomSettings.UP.Width, roomSettings.UP.Height,
                                                                       PixelFormat.Format24bppRgb);
                                                images[node.W] = Path.GetTempFileName();
                                                blank.Save(images[node.W], format);
                                                blank.Dispose();
                                            }
                                            else
                                            {
                                                // Cloning into Format24bppRgb gives a separate
                                                // 24-bit copy to save, so the original snapshot can
                                                // be disposed on its own.
                                                var copy = snapshot.Clone(new Rectangle(0, 0, snapshot.Width, snapshot.Height),
                                                                          PixelFormat.Format24bppRgb);
                                                // GetTempFileName creates a new empty .tmp file, and
                                                // the PNG data is written into it under that name.
                                                images[node.W] = Path.GetTempFileName();
                                                copy.Save(images[node.W], format);
                                                copy.Dispose();
                                            }

                                            if (snapshot != null)
                                                snapshot.Dispose();
                                        }
                                        catch (Exception)
                                        {
                                            // If the snapshot, copy or save throws, the node falls
                                            // back to the shared blank image.
                                            images[node.W] = blankImagePath;
                                        }

                                        GC.Collect();
                                    }

                                    GC.Collect();
                                    break;
                                case NodeType.StaticScenesFolder:
                                    foreach (var node in A.PP.JM.DM(folder.W))
                                    {
                                        if (cancelled)
                                            throw new AL();

                                        var scene = A.PP.JM.KM(node.W);
                                        // Static scenes without NP get the blank image without
                                        // ever being passed to VP.
                                        if (!scene.NP)
                                        {
                                            images[node.W] = blankImagePath;
                                            continue;
                                        }

                                        MainForm.LM.YX.VP(VirtualNodeType.Node, node.W);
                                        try
                                        {
                                            var snapshot = ZM.VJ.JM(0);
                                            if (snapshot == null)
                                            {
                                                var blank = new Bitmap(roomSettings.UP.Width, roomSettings.UP.Height,
                                                                       PixelFormat.Format24bppRgb);
                                                images[node.W] = Path.GetTempFileName();
                                                blank.Save(images[node.W], format);
                                                blank.Dispose();
                                            }
                                            else
                                            {
                                                var copy = snapshot.Clone(new Rectangle(0, 0, snapshot.Width, snapshot.Height),
                                                                          PixelFormat.Format24bppRgb);
                                                images[node.W] = Path.GetTempFileName();
                                                copy.Save(images[node.W], format);
                                                copy.Dispose();
                                            }

                                            if (snapshot != null)
                                                snapshot.Dispose();
                                        }
                                        catch (Exception)
                                        {
                                            images[node.W] = blankImagePath;
                                        }

                                        GC.Collect();
                                    }

                                    GC.Collect();
                                    break;
                                case NodeType.DynamicScenesFolder:
                                    foreach (var node in A.PP.JM.DM(folder.W))
                                    {
                                        if (cancelled)
                                            throw new AL();

                                        var scene = A.PP.JM.KM(node.W);
                                        var timeline = A.PP.JM.BM(node.W);
                                        // Scenes without NP are skipped entirely and get no
                                        // timedImages entry. AddRoom then falls back to
                                        // blankImagePath for their moments.
                                        if (!scene.NP) continue;

                                        MainForm.LM.YX.VP(VirtualNodeType.Node, node.W);
                                        // Created after VP, so every moment of an output scene
                                        // gets an entry, blank or captured.
                                        timedImages[node.W] = new Dictionary<TimeSpan, string>();
                                        // Timeline position saved here so ZJ can put it back once
                                        // the moments are captured.
                                        var currentTime = timeline.O;
                                        foreach (var moment in timeline.U)
                                        {
                                            if (cancelled)
                                                throw new AL();

                                            if (!moment.P)
                                            {
                                                // Moments with P unset reuse blankImagePath, and the
                                                // timeline is not moved for them.
                                                timedImages[node.W][moment.F] = blankImagePath;
                                                continue;
                                            }

                                            // Moves the scene's timeline to the moment's time F
                                            // before JM is read.
                                            CC.RP.ZJ(node.W, moment.F);

                                            try
                                            {
                                                var snapshot = ZM.VJ.JM(0);
                                                if (snapshot == null)
                                                {
                                                    var blank = new Bitmap(roomSettings.UP.Width, roomSettings.UP.Height,
                                                                           PixelFormat.Format24bppRgb);
                                                    timedImages[node.W][moment.F] = Path.GetTempFileName();
                                                    blank.Save(timedImages[node.W][moment.F], format);
                                                    blank.Dispose();
                                                }
                                                else
                                                {
                                                    var copy = snapshot.Clone(new Rectangle(0, 0, snapshot.Width, snapshot.Height),
                                                                              PixelFormat.Format24bppRgb);
                                                    timedImages[node.W][moment.F] =
                                                        Path.GetTempFileName();
                                                    copy.Save(timedImages[node.W][moment.F],
                                                              format);
                                                    copy.Dispose();
                                                }

                                                if (snapshot != null)
                                                    snapshot.Dispose();
                                            }
                                            catch (Exception)
                                            {
                                                timedImages[node.W][moment.F] = blankImagePath;
                                            }

                                            GC.Collect();
                                        }

                                        // Restores the position saved before the loop; skipped if
                                        // a cancel throws inside the loop.
                                        CC.RP.ZJ(node.W, currentTime);
                                    }

                                    GC.Collect();
                                    break;
                                default:
                                    GC.Collect();
                                    break;
                            }
                        }
                    }
                }

                // Puts back the selection saved at the start; reached only when the loop finishes
                // without a cancel.
                MainForm.LM.YX.VP(selectedType, selectedId);
            }
            finally
            {
                // Runs on every exit, including the AL thrown on a cancel, so ZM.VJ.UP is not left
                // false.
                ZM.VJ.UP = true;
                MainForm.LM.CX.FTP(true);
            }
        }

        /// <summary>
        /// Decides whether a room gets a report section. QP set means no, and VJ set means yes
        /// without counting anything. Otherwise the room needs at least one of these: a luminaire
        /// with SM, a control group with W, a static or dynamic scene with NP, or, when EJ is set,
        /// any calculation plane node. Example: two luminaires without SM plus one scene with NP
        /// give a count of 1, so the room is kept.
        /// </summary>
        private bool HasContent(int roomId)
        {
            var roomSettings = A.PP.JM.AM(roomId);
            if (roomSettings.QP) return false;
            // Folders are scanned only when VJ is unset, so firstSceneId is set only from rooms
            // that take this counting path.
            if (!roomSettings.VJ)
            {
                var count = 0;
                foreach (var folder in A.PP.JM.DM(roomId))
                {
                    switch (folder.H)
                    {
                        case NodeType.LuminairesFolder:
                            foreach (var node in A.PP.JM.DM(folder.W))
                            {
                                var luminaire = A.PP.JM.TM(node.W);
                                if (luminaire.SM)
                                    count++;
                            }

                            break;
                        case NodeType.ControlGroupsFolder:
                            foreach (var node in A.PP.JM.DM(folder.W))
                            {
                                var group = A.PP.JM.ZM(node.W);
                                if (group.W)
                                    count++;
                            }

                            break;
                        case NodeType.StaticScenesFolder:
                            foreach (var node in A.PP.JM.DM(folder.W))
                            {
                                // Keeps only the first scene met across the whole run, static or
                                // dynamic, because only LP resets the field to 0.
                                if (firstSceneId == 0)
                                    firstSceneId = node.W;
                                var scene = A.PP.JM.KM(node.W);
                                if (scene.NP)
                                    count++;
                            }

                            break;
                        case NodeType.DynamicScenesFolder:
                            foreach (var node in A.PP.JM.DM(folder.W))
                            {
                                if (firstSceneId == 0)
                                    firstSceneId = node.W;
                                var scene = A.PP.JM.KM(node.W);
                                if (scene.NP)
                                    count++;
                            }

                            break;
                        case NodeType.CalculationPlanesFolder:
                            // Planes count only when EJ is set; then every node in the folder adds
                            // one, whether or not it has output.
                            if (roomSettings.EJ)
                                count += A.PP.JM.DM(folder.W).Count;
                            break;
                    }
                }

                // count only serves as a yes/no test; its size is not used.
                if (count == 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds one RoomData to report for a room that passes HasContent. Three passes over the
        /// room's folders run in a fixed order. The first fills controllables with luminaires and
        /// control groups. The second resolves each scene's controls through controllables and
        /// records the scene in scenes and sceneIds. The third reads those scenes for the
        /// calculation planes. If the scene pass ran before the first, controllables[control.QP]
        /// would throw, and LP would treat the run as failed.
        /// </summary>
        protected void AddRoom(KL room)
        {
            if (cancelled)
                throw new AL();

            if (!HasContent(room.W))
                return;

            var roomSettings = A.PP.JM.AM(room.W);
            // Node ids of this room's scenes. The plane pass uses them to pick this room's entries
            // out of scenes, which holds every room built so far.
            var sceneIds = new List<int>();
            var workingDays = 0;
            // Counts the set bits among the lowest seven bits of XJ.S; higher bits are ignored.
            // Example: S = 31 has bits 1, 2, 4, 8 and 16 set, giving 5.
            if (((int) roomSettings.XJ.S & 1) > 0)
                workingDays++;
            if (((int) roomSettings.XJ.S & 2) > 0)
                workingDays++;
            if (((int) roomSettings.XJ.S & 4) > 0)
                workingDays++;
            if (((int) roomSettings.XJ.S & 8) > 0)
                workingDays++;
            if (((int) roomSettings.XJ.S & 16) > 0)
                workingDays++;
            if (((int) roomSettings.XJ.S & 32) > 0)
                workingDays++;
            if (((int) roomSettings.XJ.S & 64) > 0)
                workingDays++;

            // WorkingHours formats the floor of TotalHours plus Minutes for both XJ.T and XJ.W.
            // TotalHours keeps spans longer than a day, so 25:30 gives 25 and 30, where Hours
            // would give 1.
            var roomData = new RoomData
            {
                Name = room.O,
                Description = room.K,
                Length = (decimal) roomSettings.HJ.Q,
                Width = (decimal) roomSettings.HJ.H,
                Height = (decimal) roomSettings.HJ.K,
                Classification = string.Empty,
                WorkingDays = workingDays,
                WorkingHours =
                    string.Format(CA.P(80704), Math.Floor(roomSettings.XJ.T.TotalHours),
                                  roomSettings.XJ.T.Minutes,
                                  Math.Floor(roomSettings.XJ.W.TotalHours), roomSettings.XJ.W.Minutes),
                IncludeLuminairesOverview = roomSettings.VJ,
                IncludePhotometricEvaluation = roomSettings.EJ
            };
            // Added to the report before its lists are filled; the passes below fill them through
            // this same object.
            report.Rooms.Add(roomData);

            foreach (var folder in A.PP.JM.DM(room.W))
            {
                if (cancelled)
                    throw new AL();

                switch (folder.H)
                {
                    case NodeType.LuminairesFolder:
                        foreach (var node in A.PP.JM.DM(folder.W))
                        {
                            var luminaire = A.PP.JM.TM(node.W);

                            // Number is 1 for a SingleLuminaire node and otherwise comes from
                            // A.PP.JM.KC. ColourTemperature is 0 when OJ is null. Img reads
                            // images[node.W], which CaptureImages set for every luminaire node of
                            // every non-facade room.
                            var luminaireData = new LuminaireData
                            {
                                Name = node.O,
                                Power = (decimal) luminaire.RJ,
                                Standby = (decimal) luminaire.TJ,
                                ColourTemperature = (luminaire.OJ != null ? luminaire.OJ.S : 0),
                                Number =
                                    node.H == NodeType.SingleLuminaire
                                        ? 1
                                        : A.PP.JM.KC(node.W),
                                DimmingCharacteristic = luminaire.HJ,
                                ManufacturerDescription = node.O,
                                Description = node.K,
                                Img = images[node.W],
                                Output = luminaire.SM,
                                Dimmable = luminaire.QJ
                            };
                            // White and Colored both map to White. Every case except TunableWhite
                            // copies rounded RGB values from EJ[0], so those types need at least
                            // one EJ entry; RGBW also stores the EJ count as Channels. Any other
                            // LuminaireType leaves Type and the colour at their defaults.
                            switch (luminaire.WJ)
                            {
                                case LuminaireType.White:
                                case LuminaireType.Colored:
                                    luminaireData.Type = LuminaireData.LuminaireType.White;
                                    luminaireData.R = (byte) Math.Round(luminaire.EJ[0].SP);
                                    luminaireData.G = (byte) Math.Round(luminaire.EJ[0].IP);
                                    luminaireData.B = (byte) Math.Round(luminaire.EJ[0].AP);
                                    break;
                                case LuminaireType.TunableWhite:
                                    luminaireData.Type = LuminaireData.LuminaireType.TunableWhite;
                                    break;
                                case LuminaireType.RGBW:
                                    luminaireData.Type = LuminaireData.LuminaireType.LightMixing;
                                    luminaireData.Channels = luminaire.EJ.Count;
                                    luminaireData.R = (byte) Math.Round(luminaire.EJ[0].SP);
                                    luminaireData.G = (byte) Math.Round(luminaire.EJ[0].IP);
                                    luminaireData.B = (byte) Math.Round(luminaire.EJ[0].AP);
                                    break;
                                case LuminaireType.VirtualRGB:
                                    luminaireData.Type = LuminaireData.LuminaireType.ColorCasting;
                                    luminaireData.R = (byte) Math.Round(luminaire.EJ[0].SP);
                                    luminaireData.G = (byte) Math.Round(luminaire.EJ[0].IP);
                                    luminaireData.B = (byte) Math.Round(luminaire.EJ[0].AP);
                                    break;
                            }

                            roomData.Luminaires.Add(luminaireData);
                            // Registered after the data is complete, so control groups and scenes
                            // later in this room, or in later rooms, can find it.
                            controllables[node.W] = luminaireData;
                        }

                        break;
                    case NodeType.ControlGroupsFolder:
                        foreach (var node in A.PP.JM.DM(folder.W))
                        {
                            var group = A.PP.JM.ZM(node.W);
                            var groupData = new ControlGroupData
                            {
                                Name = node.O,
                                Output = group.W,
                                Dimmable = group.C.GetValueOrDefault() && group.C != null
                            };

                            // Each member id must already be in controllables, so the luminaires
                            // folder has to come before this folder. An id that maps to a control
                            // group comes back as null through the as cast.
                            foreach (var id in group.D)
                                groupData.Luminaires.Add(controllables[id] as LuminaireData);
                            roomData.ControlGroups.Add(groupData);
                            // Groups are registered too, so a scene control can point at a group
                            // as well as at a luminaire.
                            controllables[node.W] = groupData;
                        }

                        break;
                }
            }

            foreach (var folder in A.PP.JM.DM(room.W))
            {
                if (cancelled)
                    throw new AL();

                switch (folder.H)
                {
                    case NodeType.StaticScenesFolder:
                        foreach (var node in A.PP.JM.DM(folder.W))
                        {
                            // Facade nodes inside the folder get no scene entry.
                            if (node.H == NodeType.Facade)
                            {
                                continue;
                            }
                            else
                            {
                                var scene = A.PP.JM.KM(node.W);
                                // Img reads images[node.W], which CaptureImages set for every
                                // static scene node, blank or captured.
                                var sceneData = new StaticSceneData
                                {
                                    Name = node.O,
                                    Description = node.K,
                                    Img = images[node.W],
                                    NodeId = node.W,
                                    Output = scene.NP
                                };
                                foreach (var control in scene.LP)
                                {
                                    sceneData.Controls.Add(new ControlData
                                    {
                                        On = control.DP,
                                        R =
                                            (int)
                                            Math.Round(Math.Min(255f, control.CP[0]*255f)),
                                        G =
                                            (int)
                                            Math.Round(Math.Min(255f, control.CP[1]*255f)),
                                        B =
                                            (int)
                                            Math.Round(Math.Min(255f, control.CP[2]*255f)),
                                        I = (decimal) (control.IP*100f),
                                        Luminaire = controllables[control.QP]
                                    });
                                }

                                // Static scenes pass true here and dynamic scenes pass false
                                // below. The ZS members F, P, J and L feed the daily, weekly,
                                // monthly and yearly fields in that order.
                                var energy = new FI(node.W, true);
                                sceneData.DailyEnergyConsumption = (decimal) energy.PP(FI.ZS.F);
                                sceneData.DailyEnergyConsumptionPerArea = (decimal) energy.JP(FI.ZS.F);
                                sceneData.DailyEnergyCost = (decimal) energy.MP(FI.ZS.F);
                                sceneData.DailyCo2Emission = (decimal) energy.XP(FI.ZS.F);
                                sceneData.DailyCo2EmissionPerArea = (decimal) energy.LP(FI.ZS.F);

                                sceneData.WeeklyEnergyConsumption = (decimal) energy.PP(FI.ZS.P);
                                sceneData.WeeklyEnergyConsumptionPerArea = (decimal) energy.JP(FI.ZS.P);
                                sceneData.WeeklyEnergyCost = (decimal) energy.MP(FI.ZS.P);
                                sceneData.WeeklyCo2Emission = (decimal) energy.XP(FI.ZS.P);
                                sceneData.WeeklyCo2EmissionPerArea = (decimal) energy.LP(FI.ZS.P);

                                sceneData.MonthlyEnergyConsumption = (decimal) energy.PP(FI.ZS.J);
                                sceneData.MonthlyEnergyConsumptionPerArea = (decimal) energy.JP(FI.ZS.J);
                                sceneData.MonthlyEnergyCost = (decimal) energy.MP(FI.ZS.J);
                                sceneData.MonthlyCo2Emission = (decimal) energy.XP(FI.ZS.J);
                                sceneData.MonthlyCo2EmissionPerArea = (decimal) energy.LP(FI.ZS.J);

                                sceneData.YearlyEnergyConsumption = (decimal) energy.PP(FI.ZS.L);
                                sceneData.YearlyEnergyConsumptionPerArea = (decimal) energy.JP(FI.ZS.L);
                                sceneData.YearlyEnergyCost = (decimal) energy.MP(FI.ZS.L);
                                sceneData.YearlyCo2Emission = (decimal) energy.XP(FI.ZS.L);
                                sceneData.YearlyCo2EmissionPerArea = (decimal) energy.LP(FI.ZS.L);

                                // A second FI for the same node supplies the chart points and
                                // their maximum.
                                var chartEnergy = new FI(node.W, true);
                                var points = chartEnergy.FP(false, false);
                                foreach (var point in points)
                                {
                                    if (cancelled)
                                        throw new AL();

                                    // point.X is read as hours and turned into whole seconds: 1.5
                                    // gives 5400 s, a TimeSpan of 1:30:00. The int cast drops any
                                    // fraction of a second.
                                    sceneData.EnergyChart.Values.Add(new EnergyChartValue(
                                                                         new TimeSpan(0, 0,
                                                                                      (int) (point.X*3600f)), (decimal) point.Y));
                                }

                                sceneData.EnergyChart.MaxValue = (decimal) chartEnergy.U();

                                // TimeEnd is set from XJ.Q only when the room's timeline is
                                // defined as a Duration; otherwise the chart keeps its default.
                                if (roomSettings.XJ.C == TimelineDefinition.Duration)
                                {
                                    sceneData.EnergyChart.TimeEnd = roomSettings.XJ.Q;
                                }

                                sceneData.EnergyChart.Transparency = VE.P(this);

                                roomData.Scenes.Add(sceneData);
                                // Stored for the calculation-plane pass. A later scene with the
                                // same node id would overwrite this entry.
                                scenes[node.W] = sceneData;

                                sceneIds.Add(node.W);
                            }
                        }

                        break;
                    case NodeType.DynamicScenesFolder:
                        foreach (var node in A.PP.JM.DM(folder.W))
                        {
                            if (cancelled)
                                throw new AL();

                            var scene = A.PP.JM.KM(node.W);
                            var timeline = A.PP.JM.BM(node.W);

                            var sceneData = new DynamicSceneData
                            {
                                Name = node.O,
                                Description = node.K,
                                NodeId = node.W,
                                Output = scene.NP
                            };
                            // Maps a luminaire or group id to this scene's ControlData so timeline
                            // tracks can find their control. With a duplicate id, this map keeps
                            // the last control while Controls keeps both.
                            var sceneControls = new Dictionary<int, ControlData>();

                            foreach (var control in scene.LP)
                            {
                                if (cancelled)
                                    throw new AL();

                                var controlData = new ControlData
                                {
                                    On = control.DP,
                                    R = (int) Math.Round(Math.Min(255f, control.CP[0]*255f)),
                                    G = (int) Math.Round(Math.Min(255f, control.CP[1]*255f)),
                                    B = (int) Math.Round(Math.Min(255f, control.CP[2]*255f)),
                                    I = (decimal) (control.IP*100f),
                                    Luminaire = controllables[control.QP]
                                };

                                sceneData.Controls.Add(controlData);
                                sceneControls[control.QP] = controlData;
                            }

                            foreach (var moment in timeline.U)
                            {
                                if (cancelled)
                                    throw new AL();

                                if (!moment.P)
                                    continue;
                                string imagePath;
                                // Falls back to blankImagePath when CaptureImages skipped the
                                // scene or left out the moment. Moments with P unset are left out
                                // of Img altogether.
                                if (timedImages.ContainsKey(node.W) && timedImages[node.W].ContainsKey(moment.F))
                                    imagePath = timedImages[node.W][moment.F];
                                else
                                    imagePath = blankImagePath;
                                sceneData.Img.Add(new DynamicSceneImageData {Time = moment.F, Img = imagePath});
                            }

                            roomData.Scenes.Add(sceneData);
                            scenes[node.W] = sceneData;

                            sceneIds.Add(node.W);

                            var energy = new FI(node.W, false);
                            sceneData.DailyEnergyConsumption = (decimal) energy.PP(FI.ZS.F);
                            sceneData.DailyEnergyConsumptionPerArea = (decimal) energy.JP(FI.ZS.F);
                            sceneData.DailyEnergyCost = (decimal) energy.MP(FI.ZS.F);
                            sceneData.DailyCo2Emission = (decimal) energy.XP(FI.ZS.F);
                            sceneData.DailyCo2EmissionPerArea = (decimal) energy.LP(FI.ZS.F);

                            sceneData.WeeklyEnergyConsumption = (decimal) energy.PP(FI.ZS.P);
                            sceneData.WeeklyEnergyConsumptionPerArea = (decimal) energy.JP(FI.ZS.P);
                            sceneData.WeeklyEnergyCost = (decimal) energy.MP(FI.ZS.P);
                            sceneData.WeeklyCo2Emission = (decimal) energy.XP(FI.ZS.P);
                            sceneData.WeeklyCo2EmissionPerArea = (decimal) energy.LP(FI.ZS.P);

                            sceneData.MonthlyEnergyConsumption = (decimal) energy.PP(FI.ZS.J);
                            sceneData.MonthlyEnergyConsumptionPerArea = (decimal) energy.JP(FI.ZS.J);
                            sceneData.MonthlyEnergyCost = (decimal) energy.MP(FI.ZS.J);
                            sceneData.MonthlyCo2Emission = (decimal) energy.XP(FI.ZS.J);
                            sceneData.MonthlyCo2EmissionPerArea = (decimal) energy.LP(FI.ZS.J);

                            sceneData.YearlyEnergyConsumption = (decimal) energy.PP(FI.ZS.L);
                            sceneData.YearlyEnergyConsumptionPerArea = (decimal) energy.JP(FI.ZS.L);
                            sceneData.YearlyEnergyCost = (decimal) energy.MP(FI.ZS.L);
                            sceneData.YearlyCo2Emission = (decimal) energy.XP(FI.ZS.L);
                            sceneData.YearlyCo2EmissionPerArea = (decimal) energy.LP(FI.ZS.L);

                            var chartEnergy = new FI(node.W, false);
                            var points = chartEnergy.FP(false, false);
                            foreach (var point in points)
                            {
                                if (cancelled)
                                    throw new AL();

                                sceneData.EnergyChart.Values.Add(new EnergyChartValue(
                                                                     new TimeSpan(0, 0, (int) (point.X*3600f)), (decimal) point.Y));
                            }

                            sceneData.EnergyChart.MaxValue = (decimal) chartEnergy.U();

                            if (roomSettings.XJ.C == TimelineDefinition.Duration)
                            {
                                sceneData.EnergyChart.TimeEnd = roomSettings.XJ.Q;
                            }

                            // Every track must refer to a control of this scene, or
                            // sceneControls[track.C] throws. Each track gets a chart, even when
                            // its control is a group.
                            foreach (var track in timeline.Q)
                            {
                                if (cancelled)
                                    throw new AL();

                                var chartData = sceneData.AddTimeline(sceneControls[track.C]);
                                chartData.Dimmable = sceneControls[track.C].Luminaire.Dimmable;
                                // Every track's chart spans the timeline's W.WP to W.QP.
                                chartData.TimeStart = timeline.W.WP;
                                chartData.TimeEnd = timeline.W.QP;

                                foreach (var keyframe in track.S)
                                {
                                    if (cancelled)
                                        throw new AL();

                                    // Values are added only for tracks whose control points at a
                                    // LuminaireData, so a group's chart stays empty.
                                    if (sceneControls[track.C].Luminaire is LuminaireData)
                                    {
                                        var luminaireData = sceneControls[track.C].Luminaire as LuminaireData;
                                        if (luminaireData.Type == LuminaireData.LuminaireType.LightMixing)
                                        {
                                            var channels = new List<int>();
                                            foreach (var channel in keyframe.HP)
                                                channels.Add((int) (100*channel));
                                            // Time is split into floor(TotalHours), Minutes and
                                            // Seconds, so 1 day 2:05:30 gives 26, 5 and 30.
                                            // Intensity is 100 times IP as a double. Light-mixing
                                            // channels are multiplied by 100 and truncated, so
                                            // 0.555 becomes 55.
                                            chartData.AddValue((int) Math.Floor(keyframe.EP.TotalHours),
                                                               keyframe.EP.Minutes, keyframe.EP.Seconds,
                                                               100.0*keyframe.IP,
                                                               (byte) Math.Round(Math.Min(255f, keyframe.CP[0]*255f)),
                                                               (byte) Math.Round(Math.Min(255f, keyframe.CP[1]*255f)),
                                                               (byte) Math.Round(Math.Min(255f, keyframe.CP[2]*255f)),
                                                               channels);
                                        }
                                        else if (luminaireData.Type == LuminaireData.LuminaireType.TunableWhite)
                                        {
                                            // Tunable white passes AP itself plus the three values
                                            // VI.J derives from it, each cast to byte.
                                            var colour = VI.J(keyframe.AP);
                                            chartData.AddValue((int) Math.Floor(keyframe.EP.TotalHours),
                                                               keyframe.EP.Minutes, keyframe.EP.Seconds,
                                                               100.0*keyframe.IP,
                                                               keyframe.AP, (byte) colour[0],
                                                               (byte) colour[1],
                                                               (byte) colour[2]);
                                        }
                                        else
                                        {
                                            // All other types, White and ColorCasting among them,
                                            // pass only the capped RGB values.
                                            chartData.AddValue((int) Math.Floor(keyframe.EP.TotalHours),
                                                               keyframe.EP.Minutes, keyframe.EP.Seconds,
                                                               100.0*keyframe.IP,
                                                               (byte) Math.Round(Math.Min(255f, keyframe.CP[0]*255f)),
                                                               (byte) Math.Round(Math.Min(255f, keyframe.CP[1]*255f)),
                                                               (byte) Math.Round(Math.Min(255f, keyframe.CP[2]*255f)));
                                        }
                                    }
                                }
                            }
                        }

                        break;
                }
            }

            foreach (var folder in A.PP.JM.DM(room.W))
            {
                if (cancelled)
                    throw new AL();

                switch (folder.H)
                {
                    case NodeType.CalculationPlanesFolder:
                        // Planes are built only when EJ is set. The selection is saved and
                        // restored around them, because each scene is passed to VP before it is
                        // measured.
                        if (roomSettings.EJ)
                        {
                            var selectedId = MainForm.LM.YX.TP;
                            var selectedType = MainForm.LM.YX.WP;

                            foreach (var node in A.PP.JM.DM(folder.W))
                            {
                                // GS runs for the plane node before NM reads its data.
                                A.PP.JM.GS(node.W);
                                var plane = A.PP.JM.NM(node.W);

                                var planeData = new CalculationPlaneData
                                {
                                    Name = node.O,
                                    Illuminance = plane.JP,
                                    Luminance = true
                                };

                                // scenes holds the scenes of every room so far. The sceneIds check
                                // keeps only this room's scenes, and scenes without Output are
                                // skipped.
                                foreach (var entry in scenes)
                                {
                                    if (cancelled)
                                        throw new AL();

                                    var included = false;
                                    foreach (var id in sceneIds)
                                    {
                                        if (id == entry.Value.NodeId)
                                        {
                                            included = true;
                                            break;
                                        }
                                    }

                                    if (entry.Value.Output)
                                    {
                                        if (included)
                                        {
                                            MainForm.LM.YX.VP(VirtualNodeType.Node, entry.Value.NodeId);

                                            var scene = A.PP.JM.KM(entry.Value.NodeId);
                                            // YP scales every luminance value for this room.
                                            var factor = roomSettings.YP;

                                            var distribution = plane.WP(entry.Value.NodeId);

                                            // Each value comes from the plane's distribution,
                                            // using the plane's AP, RP and TP, each multiplied by
                                            // the scene's KP.
                                            var minimum = distribution.T(plane.AP*scene.KP);
                                            var average = distribution.Q(plane.RP*scene.KP);
                                            var maximum = distribution.W(plane.TP*scene.KP);

                                            // For a dynamic scene the timeline is moved to its
                                            // start, then stepped one minute at a time with ZJ,
                                            // recomputing the three values at each step. Only the
                                            // last step's values are kept: a start of 0:00 and an
                                            // end of 0:03 evaluate at 0:01, 0:02 and 0:03. An end
                                            // of 0:02:30 still takes a step to 0:03.
                                            if (entry.Value is DynamicSceneData)
                                            {
                                                var timeline = A.PP.JM.BM(entry.Value.NodeId);
                                                timeline.O = timeline.W.WP;

                                                var step = new TimeSpan(0, 1, 0);
                                                var time = new TimeSpan(timeline.W.WP.Ticks);
                                                while (time < timeline.W.QP)
                                                {
                                                    if (cancelled)
                                                        throw new AL();

                                                    time = time.Add(step);
                                                    CC.RP.ZJ(entry.Value.NodeId,
                                                             time);

                                                    minimum = distribution.T(plane.AP*scene.KP);
                                                    average = distribution.Q(plane.RP*scene.KP);
                                                    maximum = distribution.W(plane.TP*scene.KP);
                                                }
                                            }

                                            // With JP set, the E values are added as well. Each is
                                            // π times the scaled luminance divided by PP/100.
                                            // Example: L = 10, factor 1 and PP = 50 give π·10/0.5
                                            // ≈ 62.83.
                                            if (plane.JP)
                                            {
                                                planeData.Scenes.Add(new CalculationPlanePerSceneValues
                                                {
                                                    Scene = entry.Value,
                                                    LMin = new CalculationPlaneValue(
                                                        (decimal) plane.CP,
                                                        (decimal) (minimum*factor)),
                                                    LAvg = new CalculationPlaneValue(
                                                        (decimal) plane.SP,
                                                        (decimal) (average*factor)),
                                                    LMax = new CalculationPlaneValue(
                                                        (decimal) plane.IP,
                                                        (decimal) (maximum*factor)),

                                                    EMin = new CalculationPlaneValue(
                                                        (decimal) plane.XP,
                                                        (decimal) (Math.PI*minimum*factor/(plane.PP/100.0f))),
                                                    EAvg = new CalculationPlaneValue(
                                                        (decimal) plane.LP,
                                                        (decimal) (Math.PI*average*factor/(plane.PP/100.0f))),
                                                    EMax = new CalculationPlaneValue(
                                                        (decimal) plane.DP,
                                                        (decimal) (Math.PI*maximum*factor/(plane.PP/100.0f)))
                                                });
                                            }
                                            else
                                            {
                                                // Without JP, only the three luminance values are
                                                // recorded.
                                                planeData.Scenes.Add(new CalculationPlanePerSceneValues
                                                {
                                                    Scene = entry.Value,
                                                    LMin = new CalculationPlaneValue(
                                                        (decimal) plane.CP,
                                                        (decimal) (minimum*factor)),
                                                    LAvg = new CalculationPlaneValue(
                                                        (decimal) plane.SP,
                                                        (decimal) (average*factor)),
                                                    LMax = new CalculationPlaneValue(
                                                        (decimal) plane.IP,
                                                        (decimal) (maximum*factor))
                                                });
                                            }
                                        }
                                    }
                                }

                                // A plane is added even when no scene matched; its Scenes list is
                                // then empty.
                                roomData.CalculationPlanes.Add(planeData);
                            }

                            // Restored once, after all planes in the folder.
                            MainForm.LM.YX.VP(selectedType, selectedId);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Copies project settings from A.PP.JM.IM into report: the section switches, the version
        /// text, the project, editor and client details, and the footers. The version text and the
        /// second footer share one optional suffix, present only when A.PP.JM.DT is set.
        /// </summary>
        protected void AddProjectInfo()
        {
            if (cancelled)
                throw new AL();

            report.IncludeProjectCover = A.PP.JM.IM.WP;
            report.IncludeTOC = A.PP.JM.IM.QP;
            report.IncludeInformationSheet = A.PP.JM.IM.HP;

            var suffix = string.Empty;
            if (A.PP.JM.DT)
                suffix = CA.P(80763);

            // The suffix loses its trailing spaces here and its leading spaces in the footer
            // below, so one stored string serves both places.
            report.VivaldiVersion = YI.H + CA.P(42982) + suffix.TrimEnd(' ');

            var project = A.PP.JM.XM(KL.F);
            var fileName = MainForm.LM.JX;
            // When the main form has no file name, one is made from the project name with every
            // character from Path.GetInvalidFileNameChars removed; on Windows "a/b:c" becomes
            // "abc". It is placed in HD.W.H.SM, and only its file-name part reaches the report.
            if (string.IsNullOrEmpty(fileName))
            {
                var name = project.O;
                var invalidChars = Path.GetInvalidFileNameChars();
                foreach (var invalidChar in invalidChars)
                {
                    // The while loop removes every occurrence of the character, not just the
                    // first.
                    while (name.Contains(invalidChar.ToString()))
                    {
                        var index = name.IndexOf(invalidChar);
                        name = name.Remove(index, 1);
                    }
                }

                fileName = Path.Combine(HD.W.H.SM, name + CA.P(80832));
            }

            var countries = A.AP.IJ();
            var country = A.PP.JM.IM.IP.S;
            // The stored country value is replaced by the mapped value when it equals a key. Later
            // keys are compared with the current value, so after a replacement they are tested
            // against the new text.
            foreach (var key in countries.Keys)
            {
                if (key == country)
                    country = countries[key];
            }

            report.Project.Name = project.O;
            report.Project.Description = project.K;
            report.Project.Date = A.PP.JM.IM.PP;
            report.Project.Filename = Path.GetFileName(fileName);
            report.Project.Country = country;
            report.Project.City = A.PP.JM.IM.IP.T;
            report.Project.EmissionRate = (decimal) A.PP.JM.IM.IP.Q;
            report.Project.CurrencySymbol = HD.W.H.HM;
            report.Project.BaseRate = (decimal) A.PP.JM.IM.RP.D;

            // The project's branding is kept only if OutputModule.AvailableBrands contains it;
            // otherwise HD.W.H.GM is used.
            report.Project.Branding =
                new List<string>(OutputModule.AvailableBrands).Contains(A.PP.JM.IM.VP)
                    ? A.PP.JM.IM.VP
                    : HD.W.H.GM;

            report.Editor.Name = A.PP.JM.IM.JP.S;
            report.Editor.Company = A.PP.JM.IM.JP.H;
            report.Editor.Address = A.PP.JM.IM.JP.O;
            report.Editor.Phone = A.PP.JM.IM.JP.T;
            report.Editor.Fax = A.PP.JM.IM.JP.W;
            report.Editor.Email = A.PP.JM.IM.JP.Q;

            report.Client.Name = A.PP.JM.IM.MP.S;
            report.Client.Company = A.PP.JM.IM.MP.H;
            report.Client.Address = A.PP.JM.IM.MP.O;
            report.Client.Phone = A.PP.JM.IM.MP.T;
            report.Client.Fax = A.PP.JM.IM.MP.W;
            report.Client.Email = A.PP.JM.IM.MP.Q;

            report.Project.Footer1 = UA.P(CA.P(80841));
            report.Project.Footer2 = string.Empty;

            // Footer2 ends up as the prefixed suffix, or empty when there is no suffix.
            if (suffix != string.Empty)
                suffix = CA.P(80898) + suffix.TrimStart(' ');

            report.Project.Footer2 = suffix + report.Project.Footer2;
        }

        /// <summary>
        /// Writes one text line per weekday into report.EnergyTariffs.Data, from Monday at index 0
        /// to Sunday at index 6. Each line lists the tariffs that FI.HP returns for that day, with
        /// their start and end times. FI is built from firstSceneId, which stays 0 if no scene was
        /// found during the run.
        /// </summary>
        protected void AddEnergyTariffs()
        {
            var tariffs = A.PP.JM.IM.RP.J;

            var days = new[]
            {
                CM.Monday,
                CM.Tuesday,
                CM.Wednesday,
                CM.Thursday,
                CM.Friday,
                CM.Saturday,
                CM.Sunday
            };
            var energy = new FI(firstSceneId);
            var index = 0;

            foreach (var day in days)
            {
                var dayTariffs = energy.HP(tariffs, day);
                // QP is called with the day's tariffs before they are formatted.
                energy.QP(dayTariffs, day);

                var text = string.Empty;
                foreach (var tariff in dayTariffs)
                {
                    // Every tariff is preceded by the separator text, giving separator, A,
                    // separator, B. Times use floor(TotalHours) and Minutes, so spans longer than
                    // 24 h keep their full hours.
                    text += CA.P(80915) + string.Format(CA.P(80922), tariff.W,
                                                        Math.Floor(tariff.H.TotalHours), tariff.H.Minutes,
                                                        Math.Floor(tariff.O.TotalHours), tariff.O.Minutes);
                }

                // The leading separator is cut off. When no tariffs were added, the text is no
                // longer than the separator, and the day gets an empty string.
                report.EnergyTariffs.Data[index++] = text.Length > CA.P(80915).Length ? text.Substring(CA.P(80915).Length) : string.Empty;
            }
        }

        /// <summary>
        /// Returns true when panel.DJ is nonzero. When it is zero, it shows a warning box and
        /// returns false.
        /// </summary>
        public bool TP(OutputPanel panel)
        {
            if (panel.DJ != 0) return true;
            MessageBox.Show(UA.P(CA.P(81003)), UA.P(CA.P(5674)), MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Plain stored flag; setting it has no other effect.
        /// </summary>
        public bool Transparency
        {
            get { return transparency; }
            set { transparency = value; }
        }

        public string WP
        {
            get { return wpValue; }
            set { wpValue = value; }
        }

        public string QP
        {
            get { return qpValue; }
            set { qpValue = value; }
        }

        public string HP
        {
            get { return hpValue; }
            set { hpValue = value; }
        }

        public string VP
        {
            get { return vpValue; }
            set { vpValue = value; }
        }

        /// <summary>
        /// Thread entry that LP starts. It calls Progress.U on the background thread while LP polls
        /// Progress.Created until the dialog exists or a cancel arrives.
        /// </summary>
        private void ShowProgress()
        {
            Progress.U(UA.P(CA.P(81070)));
        }
    }
}
