/*
 * Implements the main form's editing, import and layout commands. Delete, copy and paste go to
 * whichever control holds focus, and tree-selection commands move items between control groups,
 * scenes and parents. Other commands import luminaires, facade backgrounds, facade objects and
 * daylight sequence points, and switch or save dock layouts. Many commands find the current room
 * by walking up from rootElementID with ProjectManager.Instance.ParentIDAt, read the tree
 * selection from myUltraTree as VirtualNodeKey lists, and pass changes to ProjectManager or the
 * Cache3D singleton. Copy stores the tree's source parent and selection in sourceParentId and
 * sourceDragSelection, and tree paste works only after such a copy. Layout modes load XML into
 * myUltraDock and then run SetupDesignMode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.ComponentModel.Design;


using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.DataVisualization;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Report;
using Infragistics.Documents.Report.Text;

using I18N;
using SelbeZo.Attributes;
using Layout = SelbeZo.UI.UIDescriptions.Layout;
using Cache3D = SelbeZo.UICache3D.UICache3D;

using SelbeZo.Data;

using SelbeZo.Utility;

using ZipItem = ICSharpCode.SharpZipLib.Zip.ZipEntry;
using ZipFile = ICSharpCode.SharpZipLib.Zip.ZipFile;
using ZipInputStream = ICSharpCode.SharpZipLib.Zip.ZipInputStream;
using ZipConstants = ICSharpCode.SharpZipLib.Zip.ZipConstants;

using CryptoLicensing;

namespace SelbeZo.UI
{   
    using Localization = SelbeZo.UI.UIDescriptions.Localization;
    using SceneData = A.RD;
    using ControlGroupData = A.KL;
    using DisplayMode = SelbeZo.Data.DisplayMode;
    public partial class MainForm : Form
    {
        #region General Utility
        /// <summary>
        /// Finds the control that really has focus. It starts at ActiveControl and, at each level,
        /// moves to the first child whose ContainsFocus is true, until it reaches a control whose
        /// Focused is set. It returns null when there is no active control or when a level has no
        /// child containing focus.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control control = this.ActiveControl;
            while (control != null && !control.Focused)
            {
                Control focusedChild = null;
                foreach (Control child in control.Controls)
                {
                    if (child.ContainsFocus)
                    {
                        focusedChild = child;
                        break;
                    }
                }
                // If no child contained focus, control becomes null here, which ends the loop and
                // makes the method return null.
                control = focusedChild;
            }
            return control;
        }
        /// <summary>
        /// Walks Parent links up from the focused control and returns true once myUltraTree is
        /// reached. The first step moves to the parent before comparing, so the focused control
        /// itself is never tested. Only controls nested inside the tree count as tree focus.
        /// </summary>
        private bool IsTreeFocused()
        {
            Control focusedControl = this.GetFocusedControl();
            while (focusedControl != null)
            {
                focusedControl = focusedControl.Parent;
                if (focusedControl == myUltraTree)
                    return true;
            }
            return false;
        }
        #endregion

        #region Operations
        /// <summary>
        /// Performs a delete on whatever holds focus. Text boxes and text editors remove the
        /// selection, or the one character after the caret when nothing is selected. Masked editors
        /// and TimeSpanPicker24h receive key messages, a focused tree deletes its selected item,
        /// and a chart deletes a curve point. The type checks come before the tree check, so an
        /// editor hosted inside the tree is handled as text.
        /// </summary>
        private void DeleteSelection()
        {
            Control control = this.GetFocusedControl();
            if (control is TextBox)
            {
                TextBox textBox = ((TextBox)control);

                // With no selection and the caret at the end of the text, neither branch runs and
                // nothing is deleted.
                if (textBox.SelectionLength > 0)
                    textBox.SelectedText = "";
                else
                    if ((textBox.SelectionStart < textBox.Text.Length))
                    {
                        // Example: Text "abc" with the caret at 1 becomes "ac" and the caret is
                        // put back at 1. Assigning Text moves the caret, so the saved position is
                        // restored afterwards.
                        int selectionStart = textBox.SelectionStart;
                        textBox.Text = textBox.Text.Remove(selectionStart, 1);
                        textBox.SelectionStart = selectionStart;
                    }
            }
            else if (control is TextEditorControlBase)
            {
                // Any exception thrown by the editor while changing its text is swallowed, and the
                // delete simply has no effect.
                try
                {
                    TextEditorControlBase textEditor = ((TextEditorControlBase)control);

                    if (textEditor.SelectionLength > 0)
                        textEditor.SelectedText = "";
                    else
                        if ((textEditor.SelectionStart < textEditor.Text.Length))
                        {
                            int selectionStart = textEditor.SelectionStart;
                            textEditor.Text = textEditor.Text.Remove(selectionStart, 1);
                            textEditor.SelectionStart = selectionStart;
                        }
                }
                catch
                {
                }
            }
            else if (control is UltraWinEditorMaskedControlBase)
            {
                UltraWinEditorMaskedControlBase maskedControlBase = ((UltraWinEditorMaskedControlBase)control);
                // Sends a key-down and key-up pair with the same key code straight to the
                // control's handle, so the masked editor applies its own handling to the key. The
                // key-up lParam sets the two top bits, which the Win32 key message format uses as
                // the previous-state and transition flags of a key release.
                SendMessage(maskedControlBase.Handle, WM_KEYDOWN, 46, 0);
                SendMessage(maskedControlBase.Handle, WM_KEYUP, 46, 0xC0000000);
            }
            else if (control is Controls.TimeSpanPicker24h)
            {
                SendMessage(control.Handle, WM_KEYDOWN, 46, 0);
                SendMessage(control.Handle, WM_KEYUP, 46, 0xC0000000);
            }
            else if (IsTreeFocused())
            {
                myUltraTree.DeleteSelectedItem();
            }
            else if (control is Controls.Chart)
            {
                ((control as Controls.Chart)).DeleteCurvePoint();
            }
        }
        /// <summary>
        /// Renaming applies only to the tree; with focus anywhere else this command does nothing.
        /// </summary>
        private void RenameSelection()
        {
            if (IsTreeFocused())
            {
                myUltraTree.RenameSelectedItem();
            }
        }
        /// <summary>
        /// For each plain Node key in the tree selection that Cache3D reports as a luminaire of
        /// groupId, calls GetDaylightElement with true. Scene members, daylight elements and
        /// non-luminaire nodes are skipped.
        /// </summary>
        private void ActivateSelection(int groupId)
        {
            List<VirtualNodeKey> selection = myUltraTree.GetVirtualNodeSelection();

            foreach (VirtualNodeKey key in selection)
            {
                if (key.VirtualNodeType == VirtualNodeType.Node)
                {

                    if (Cache3D.Instance.IsLuminaireID(groupId, key.Key))
                    {
                        Cache3D.Instance.GetDaylightElement(groupId, key.Key, true);
                    }
                }
            }
        }
        /// <summary>
        /// Runs only when the room shows its facade and something is selected. The facade is the
        /// first parent of the first selected key. The target group is the first ControlGroupData
        /// child of that facade whose scene data already lists that first key as a child. Every
        /// selected key is then reparented to that group and refreshed in Cache3D with false.
        /// </summary>
        private void MoveSelectionToControlGroup()
        {
            int roomId = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
            RoomData roomData = ProjectManager.Instance.GetRoomData(roomId);

            myUltraTree.GetVirtualNodeSelection();

            if (roomData.IsFacadeVisible)
            {
                List<VirtualNodeKey> dragProj = myUltraTree.GetVirtualNodeSelection();
                if (dragProj.Count > 0)
                {
                    // Indexes the first entry of ParentIDsAt, so the first selected key must have
                    // at least one parent.
                    int facadeId = ProjectManager.Instance.ParentIDsAt(dragProj[0].Key)[0];
                    FacadeItem facade = ProjectManager.Instance.GetFacadeItem(facadeId);
                    if (facade != null)
                    {
                        foreach (ProjectItem pItem in facade.ProjectChildren)
                        {
                            if (pItem is ControlGroupData)
                            {
                                SceneData sceneData = ProjectManager.Instance.GetProjectItem(pItem.ID) as SceneData;
                                if (sceneData != null)
                                {
                                    if (sceneData.Children.Contains(dragProj[0].Key))
                                    {
                                        int dslPointSrcId = pItem.ID;

                                        try
                                        {
                                            // Opens a batch region in allocationChecks for the
                                            // reparenting; the finally block closes it even if
                                            // SetParent or Cache3D throws.
                                            allocationChecks.BatchCheckRegion();
                                            foreach (VirtualNodeKey vnk in dragProj)
                                            {
                                                ProjectManager.Instance.SetParent(dslPointSrcId, vnk.Key);
                                                Cache3D.Instance.GetDaylightElement(facadeId, vnk.Key, false);
                                            }
                                            // Leaves the scan over the facade's children after the
                                            // first matching group has been processed; the finally
                                            // block still runs.
                                            break;
                                        }
                                        finally
                                        {
                                            allocationChecks.NotBatchCheckRegion();
                                        }
                                    }

                                }
                            }
                        }
                    }

                }
            }

        }
        /// <summary>
        /// Detaches keys from groupId, using the current tree selection when keys is null. Only
        /// keys that have groupId as a parent are changed. Node keys are just unparented.
        /// SceneMember keys first get a replacement parent before being unparented. The finally
        /// block closes the batch region and runs CheckRootAssociations(true) whether or not the
        /// loop threw.
        /// </summary>
        private void RemoveSelectionFromGroup(int groupId, List<VirtualNodeKey> keys = null)
        {
            if (keys == null)
            {
                keys = myUltraTree.GetVirtualNodeSelection();
            }
            try
            {
                Instance.allocationChecks.BatchCheckRegion();
                foreach (VirtualNodeKey key in keys)
                {
                    if (key.VirtualNodeType == VirtualNodeType.Node)
                    {
                        if (ProjectManager.Instance.HasParent(groupId, key.Key))
                        {
                            ProjectManager.Instance.ClearParent(groupId, key.Key);
                        }
                    }
                    else if (key.VirtualNodeType == VirtualNodeType.SceneMember)
                    {
                        if (ProjectManager.Instance.HasParent(groupId, key.Key))
                        {
                            // When the tree's drag source was itself a scene member, the key is
                            // attached to that source parent so it is not left without a parent.
                            if (myUltraTree.SourceNodeType == VirtualNodeType.SceneMember)
                            {
                                ProjectManager.Instance.SetParent(myUltraTree.SourceParentId, key.Key);
                            }
                            else
                            {

                                // The parent is taken from the first key in the list, not from the
                                // current key, so every SceneMember key in this branch is cleared
                                // in Cache3D against the same parent.
                                int parentId = ProjectManager.Instance.ParentIDsAt(keys[0].Key)[0];
                                Cache3D.Instance.SetLuminareInGroup(parentId, key.Key, false);
                            }
                            ProjectManager.Instance.ClearParent(groupId, key.Key);
                        }
                    }

                }
            }

            finally
            {
                Instance.allocationChecks.NotBatchCheckRegion();
                Instance.allocationChecks.CheckRootAssociations(true);
            }
        }

        /// <summary>
        /// Picks the group to detach from. With a visible facade, it uses the room's
        /// FacadeControlGroup child for the facade that is the first parent of the first selected
        /// key, or for rootElementID when nothing is selected. Otherwise it uses the room's
        /// ControlGroup child. The selection is read here and passed on, so
        /// RemoveSelectionFromGroup does not read it again.
        /// </summary>
        private void RemoveSelectionFromControlGroup()
        {
            int roomId = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
            RoomData roomData = ProjectManager.Instance.GetRoomData(roomId);

            List<VirtualNodeKey> selection = myUltraTree.GetVirtualNodeSelection();

            int cg;

            if (roomData.IsFacadeVisible)
            {
                List<VirtualNodeKey> dragProj = myUltraTree.GetVirtualNodeSelection();
                int facadeId = rootElementID;
                if (dragProj.Count > 0)
                {
                    facadeId = ProjectManager.Instance.ParentIDsAt(dragProj[0].Key)[0];
                }
                // ChildrenIDAt is given the facade as a third argument, so the lookup is tied to
                // that facade rather than to the room alone.
                cg = ProjectManager.Instance.ChildrenIDAt(roomId, NodeType.FacadeControlGroup, facadeId);
            }
            else
            {
                cg = ProjectManager.Instance.ChildrenIDAt(roomId, NodeType.ControlGroup);
            }

            RemoveSelectionFromGroup(cg, selection);
        }
        /// <summary>
        /// Calls ChangeControlMethod for every DaylightElement key in the selection. The tree's
        /// SourceParentId is used as the parent for all of them, so a selection is expected to come
        /// from a single parent.
        /// </summary>
        private void ChangeControlMethodOfSelection()
        {
            List<VirtualNodeKey> selection = myUltraTree.GetVirtualNodeSelection();

            int parentId = myUltraTree.SourceParentId;

            foreach (VirtualNodeKey key in selection)
            {
                if (key.VirtualNodeType == VirtualNodeType.DaylightElement)
                {

                    ProjectManager.Instance.ChangeControlMethod(parentId, key.Key);
                }
            }
        }
        /// <summary>
        /// Calls ToggleForceHeight once for each Node key, so running the command twice on the same
        /// selection restores the previous state; other key types are ignored.
        /// </summary>
        private void ToggleForceHeightOfSelection()
        {
            #region Toggle the use of luminaire height sensors.
            List<VirtualNodeKey> selection = myUltraTree.GetVirtualNodeSelection();

            foreach (VirtualNodeKey key in selection)
            {
                if (key.VirtualNodeType == VirtualNodeType.Node)
                {

                    ProjectManager.Instance.ToggleForceHeight(key.Key);
                }
            }
            #endregion
        }
        /// <summary>
        /// Uses the room's child of sceneType as the group and activates the selected luminaires in
        /// it. For a DynamicScene it also passes that scene's CurrentState to Cache3D so the
        /// dynamic-scene values are recalculated after the activation.
        /// </summary>
        private void ActivateSelectionInScene(NodeType sceneType)
        {
            int roomId = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
            int controlGroupId = ProjectManager.Instance.ChildrenIDAt(roomId, sceneType);
            ActivateSelection(controlGroupId);
            if (sceneType == NodeType.DynamicScene)
            {
                Cache3D.Instance.calculate_changed_dyn_scene(controlGroupId, ProjectManager.Instance.GetSceneInfo(controlGroupId).Data.CurrentState);
            }
        }

        /// <summary>
        /// Activates every luminaire of the room's luminaires folder in Cache3D for rootElementID,
        /// skipping children that Cache3D does not report as luminaires.
        /// </summary>
        private void ActivateAllLuminaires()
        {
            // identified objects		
            int roomId = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
            // Only the first LuminairesFolder child is scanned; a room without one leaves
            // everything unchanged.
            List<CustomData> folderList = ProjectManager.Instance.ChildrenAt(roomId, NodeType.LuminairesFolder);
            if (folderList.Count > 0)
            {
                List<CustomData> luminaires = ProjectManager.Instance.ChildrenAt(folderList[0].ID);
                foreach (CustomData luminaire in luminaires)
                {
                    if (Cache3D.Instance.IsLuminaireID(rootElementID, luminaire.ID))
                    {
                        Cache3D.Instance.GetDaylightElement(rootElementID, luminaire.ID, true);
                    }
                }
            }
        }
        /// <summary>
        /// Lets the user pick a single file and, once the library connections and the import files
        /// check out, puts it in place of the import file of the tree's TargetParentId. If the
        /// import files are missing, a localized warning is shown instead. A failed
        /// library-connection check ends the command silently.
        /// </summary>
        private void ReplaceImportFile()
        {
            // replace
            int roomId = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = ProjectFactory.Instance.GetDialogFilter(roomId);
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (ProjectManager.Instance.ValidateLibraryConnections(roomId, openFileDialog.FileNames))
                {
                    if (ProjectManager.Instance.AreImportFilesPresent(roomId, openFileDialog.FileNames))
                    {
                        ProjectManager.Instance.ReplaceImportFileInProject(myUltraTree.TargetParentId, openFileDialog.FileName);
                    }
                    else
                    {
                        MessageBox.Show(this, Localization.Instance.GetDisplayString(DisplayStringID.DS_NoImportDir), Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        /// <summary>
        /// Text-type controls use their own Copy. For the tree, nothing goes to the clipboard: the
        /// source parent and selected keys are kept in fields for a later PasteSelection.
        /// </summary>
        private void CopySelection()
        {
            Control control = this.GetFocusedControl();
            if (control is TextBox)
            {
                ((TextBox)(control)).Copy();
            }
            else if (control is TextEditorControlBase)
            {
                ((TextEditorControlBase)(control)).Copy();
            }
            else if (control is UltraWinEditorMaskedControlBase)
            {
                ((UltraWinEditorMaskedControlBase)(control)).Copy();
            }
            else if (control is Controls.TimeSpanPicker24h)
            {
                (control as Controls.TimeSpanPicker24h).Copy();
            }
            else if (IsTreeFocused())
            {
                sourceParentId = myUltraTree.SourceParentId;
                sourceDragSelection = myUltraTree.GetVirtualNodeSelection();
            }
        }

        /// <summary>
        /// Text-type controls paste through their own Paste. A tree paste needs a prior tree copy
        /// and runs in two stages. The first stage returns whenever it applies. The second stage is
        /// reached only when the first did not apply.
        /// </summary>
        private void PasteSelection()
        {
            Control control = this.GetFocusedControl();
            if (control is TextBox)
            {
                ((TextBox)(control)).Paste();
            }
            else if (control is TextEditorControlBase)
            {
                ((TextEditorControlBase)(control)).Paste();
            }
            else if (control is UltraWinEditorMaskedControlBase)
            {
                ((UltraWinEditorMaskedControlBase)(control)).Paste();
            }
            else if (control is Controls.TimeSpanPicker24h)
            {
                ((Controls.TimeSpanPicker24h)(control)).Paste();
            }
            else
            {
                if (IsTreeFocused() && sourceDragSelection != null)
                {
                    // The first stage applies when the target is a plain Node or when the root
                    // lies under a Facade; a positive ID from ParentIDAt counts as found.
                    if (myUltraTree.TargetNodeType == VirtualNodeType.Node || ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Facade) > 0)
                    {
                        int newParent = myUltraTree.TargetParentId;

                        List<VirtualNodeKey> selection = myUltraTree.GetVirtualNodeSelection();

                        if (selection.Count > 0)
                        {
                            // The first selected key replaces TargetParentId as the destination;
                            // with an empty selection, TargetParentId is kept.
                            newParent = selection[0].Key;
                        }

                        NodeType sourceType = ProjectManager.Instance.GetNodeType(sourceParentId);
                        NodeType destinationType = ProjectManager.Instance.GetNodeType(newParent);
                        // Copying from the Project level onto a Room adds an imported facade
                        // through LoLiMReferencer instead of moving nodes. More than one copied
                        // item makes this paste do nothing.
                        if (sourceType == NodeType.Project && destinationType == NodeType.Room)
                        {
                            if (sourceDragSelection.Count != 1)
                                return;

                            LoLiMReferencer llmr = new LoLiMReferencer();
                            llmr.AddImportedFacade(sourceDragSelection[0].Key, newParent);
                            return;
                        }

                        ProjectManager.Instance.MoveNodesToRealCut(sourceParentId, sourceDragSelection, newParent);
                        return;
                    }
                }
                // The second stage handles scene-member and unknown targets. Only unknown targets
                // take the first selected key as the destination; scene-member targets keep
                // TargetParentId.
                if (IsTreeFocused() && sourceDragSelection != null)
                {
                    if (myUltraTree.TargetNodeType == VirtualNodeType.SceneMember || myUltraTree.TargetNodeType == VirtualNodeType.Unknown)
                    {
                        int newParent = myUltraTree.TargetParentId;
                        NodeType sourceType = ProjectManager.Instance.GetNodeType(sourceParentId);
                        List<VirtualNodeKey> selection;

                        if (myUltraTree.TargetNodeType == VirtualNodeType.Unknown)
                        {
                            selection = myUltraTree.GetVirtualNodeSelection();

                            if (selection.Count > 0)
                            {
                                newParent = selection[0].Key;
                            }
                        }

                        NodeType destinationType = ProjectManager.Instance.GetNodeType(newParent);
                        // Items copied from a static or dynamic scene are moved only when the
                        // destination is a FacadeLuminaire or a FacadeBackground node; any other
                        // combination leaves the project unchanged.
                        if (sourceType == NodeType.StaticScene || sourceType == NodeType.DynamicScene)
                        {
                            if (destinationType == NodeType.FacadeLuminaire || destinationType == NodeType.FacadeBackground)
                            {
                                ProjectManager.Instance.MoveNodesToRealCut(sourceParentId, sourceDragSelection, newParent);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// When the tree has focus and its source is a plain Node, the selected keys are passed to
        /// MoveNodesToRealCut with SourceParentId as both the old and the new parent.
        /// </summary>
        private void MoveSelectionToRealCut()
        {
            if (IsTreeFocused())
            {
                if (myUltraTree.SourceNodeType == VirtualNodeType.Node)
                {
                    int newParent = myUltraTree.SourceParentId;
                    List<VirtualNodeKey> selection = myUltraTree.GetVirtualNodeSelection();
                    ProjectManager.Instance.MoveNodesToRealCut(newParent, selection, newParent);
                }
            }
        }

        /// <summary>
        /// Looks up the parent of the tree's TargetParentId and selects it under the root. An ID of
        /// zero or less counts as no parent and leaves the selection as it is.
        /// </summary>
        private void SelectParentNode()
        {
            int fId = ProjectManager.Instance.ParentIDAt(myUltraTree.TargetParentId);
            if (fId > 0)
            {
                ProjectManager.Instance.ParentIDAt(fId, NodeType.Room);
                myUltraTree.SelectNode(CustomData.RootID, VirtualNodeType.Node, fId);
            }
        }
        #endregion

        #region Project
        /// <summary>
        /// Collects the IDs of the plain Node keys, asks Cache3D whether they can be exported, and
        /// exports them through the tree if so. Otherwise the messages gathered in msg are shown
        /// below a localized heading.
        /// </summary>
        private void ExportSelection()
        {
            List<VirtualNodeKey> selection = myUltraTree.GetVirtualNodeSelection();

            // which room does the base element belong to?
            ProjectManager.Instance.ParentIDAt(myUltraTree.SourceParentId, NodeType.Room);

            //assemble the id list
            List<int> forExp = new List<int>();
            foreach (VirtualNodeKey key in selection)
            {
                if (key.VirtualNodeType == VirtualNodeType.Node)
                {
                    forExp.Add(key.Key);
                }
            }

            // ask the modeller if all is cool
            String msg;
            bool bOk = Cache3D.Instance.AreElementsAutoExportable(forExp, out msg);

            if (bOk)
            {
                myUltraTree.Export2LiNMaterial(forExp);
            }
            else
            {
                // show to the user whats up!
                // msg contains all single messages
                MessageBox.Show(Instance, "" + Localization.Instance.GetDisplayString(DisplayStringID.DS_lni_cant_exp_this) + "\n" + msg, Localization.Instance.GetDisplayString(DisplayStringID.DS_Questioring), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Shows a folder dialog and reimports the chosen folder into the room that owns the tree's
        /// TargetParentId. Cancelling the dialog does nothing.
        /// </summary>
        private void ReimportFolder()
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            // An empty or no longer existing last import path leaves the dialog at its default
            // folder.
            if (UIDescriptions.Layout.Instance.Settings.LatestImportPath.Length > 0)
            {
                if (Directory.Exists(UIDescriptions.Layout.Instance.Settings.LatestImportPath))
                {
                    string currentPath = UIDescriptions.Layout.Instance.Settings.LatestImportPath;

                    string[] directories = Directory.GetDirectories(currentPath);
                    // Preselects the first subdirectory that Directory.GetDirectories returns, and
                    // falls back to the last import path itself when there is none.
                    if (directories.Length > 0)
                    {
                        if (Directory.Exists(directories[0]))
                        {
                            currentPath = directories[0];
                        }
                    }

                    fb.SelectedPath = currentPath;
                }
            }
            fb.ShowNewFolderButton = false;

            if (fb.ShowDialog() == DialogResult.OK)
            {
                int roomId = ProjectManager.Instance.ParentIDAt(myUltraTree.TargetParentId, NodeType.Room);
                ProjectManager.Instance.ReImportNKS(fb.SelectedPath, roomId);
            }
        }

        /// <summary>
        /// Selects the first luminaires folder of the room given by UserProjectID; a null or empty
        /// folder list leaves the tree selection unchanged.
        /// </summary>
        private void SelectUserLuminairesFolder()
        {
            int roomId = ProjectManager.Instance.UserProjectID();

            List<CustomData> folderList = ProjectManager.Instance.ChildrenAt(roomId, NodeType.LuminairesFolder);

            if (folderList != null)
            {
                if (folderList.Count > 0)
                {
                    myUltraTree.SelectNode(roomId, VirtualNodeType.Node, folderList[0].ID);
                }
            }
        }
        /// <summary>
        /// Same as SelectUserLuminairesFolder, but for the room given by XtraSecretRoom.
        /// </summary>
        private void SelectExtraLuminairesFolder()
        {
            int roomId = ProjectManager.Instance.XtraSecretRoom();

            List<CustomData> folderList = ProjectManager.Instance.ChildrenAt(roomId, NodeType.LuminairesFolder);

            if (folderList != null)
            {
                if (folderList.Count > 0)
                {
                    myUltraTree.SelectNode(roomId, VirtualNodeType.Node, folderList[0].ID);
                }
            }
        }
        /// <summary>
        /// Imports one or more images as facade backgrounds, but only when the room shows its
        /// facade. For every file a new FacadeBackground child is created and may be downscaled
        /// with the user's consent. The file is then stored on that node, its name is set as the
        /// facade luminaire ID, and its pixel size is written to the FCB data. One summary is shown
        /// after all files.
        /// </summary>
        private void ImportFacadeBackground()
        {
            int roomId = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
            RoomData roomData = ProjectManager.Instance.GetRoomData(roomId);

            ProjectManager.Instance.GetFacadeData(roomId);

            if (!roomData.IsFacadeVisible)
                return;

            openFileDialog.Multiselect = true;
            openFileDialog.Filter = ProjectFactory.Instance.GetDialogFilter(roomId);
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (ProjectManager.Instance.ValidateLibraryConnections(roomId, openFileDialog.FileNames))
                {
                    if (ProjectManager.Instance.AreImportFilesPresent(roomId, openFileDialog.FileNames))
                    {
                        foreach (string file in openFileDialog.FileNames)
                        {
                            string projectFile = file;

                            // A new background node is requested per file, so importing several
                            // images adds several backgrounds.
                            int facadeId = ProjectManager.Instance.ChildrenIDAt(roomId, NodeType.FacadeBackground);

                            // Images whose width or height exceeds this many pixels trigger the
                            // rescale question.
                            int maxSideLength = 1920;

                            Image original = Image.FromFile(projectFile);
                            Image result = original;

                            if (original.Width > maxSideLength || original.Height > maxSideLength)
                            {
                                // need to resize

                                // scaling factor
                                double factor = 1;
                                // Scales by the longer side so that side lands exactly on the
                                // limit. Example: 3840x2160 gives factor 0.5 and becomes
                                // 1920x1080; 1000x4000 gives 0.48 and becomes 480x1920.
                                if (original.Width > original.Height)
                                {
                                    factor = ((double)maxSideLength) / ((double)original.Width);
                                }
                                else
                                {
                                    factor = ((double)maxSideLength) / ((double)original.Height);
                                }

                                int newWidth = System.Convert.ToInt32(factor * original.Width);
                                int newHeight = System.Convert.ToInt32(factor * original.Height);

                                // Answering No keeps the original file path, and result stays the
                                // original image, so its full size is recorded below.
                                if (MessageBox.Show(this, String.Format("The image is too large ({0}x{1}). Rescale to {2}x{3}?", original.Width, original.Height, newWidth, newHeight), "Image too large. Re-scale?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    result = new Bitmap(original, System.Convert.ToInt32(factor * original.Width), System.Convert.ToInt32(factor * original.Height));

                                    // write new file

                                    // make a new directory for the resized file
                                    string newDir = Path.Combine(IOFolders.TempPath, Guid.NewGuid().ToString());
                                    // Each resized file goes into its own new folder under the
                                    // temp path, so images with the same file name from different
                                    // sources do not overwrite each other.
                                    Directory.CreateDirectory(newDir);

                                    // save the resized file in it
                                    String resizedImage = Path.Combine(newDir, Path.GetFileName(file));
                                    result.Save(resizedImage);

                                    // remember the path change
                                    projectFile = resizedImage;
                                }
                            }

                            // The file stored on the node is the resized copy when one was made,
                            // otherwise the user's original file.
                            ProjectManager.Instance.ReplaceImportFileInProject(facadeId, projectFile);

                            // Write image size to FCB Object
                            ProjectManager.Instance.SetFacadeLuminaireID(facadeId, Path.GetFileNameWithoutExtension(projectFile));
                            // With no FCB data for the node, the image size is not recorded;
                            // result's size is the scaled size only when the user agreed to
                            // rescale.
                            FCBData fcb = ProjectManager.Instance.GetFCBData(facadeId);
                            if (fcb != null)
                            {
                                fcb.updateGraphicitemSize(result.Width, result.Height);
                            }
                        }

                        ShowSummary();
                    }
                    else
                    {
                        MessageBox.Show(this, Localization.Instance.GetDisplayString(DisplayStringID.DS_NoImportDir), Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        /// <summary>
        /// Returns early unless the room shows its facade. Otherwise each file picked in
        /// ImportFacadeObjDialog is passed to ImportGard with the room ID, and one summary is shown
        /// after all files.
        /// </summary>
        private void ImportFacadeObjects()
        {
            int projectID = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
            RoomData roomData = ProjectManager.Instance.GetRoomData(projectID);
            ProjectManager.Instance.GetFacadeData(projectID);

            openFileDialog.Multiselect = true;
            openFileDialog.Filter = ProjectFactory.Instance.GetDialogFilter(projectID);
            openFileDialog.FileName = "";

            if (!roomData.IsFacadeVisible)
                return;

            if (ImportFacadeObjDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (String objFile in ImportFacadeObjDialog.FileNames)
                {
                    ImportGard(projectID, objFile);
                }

                ShowSummary();
            }
        }

        /// <returns>the id of the newly added 3d item</returns>
        public int addLightAimObjById(int roomId, String objPath)
        {
            // Only an extension that is exactly ".obj" matches, because the comparison is
            // case-sensitive. Any other file, including ".OBJ", returns -1 without creating a
            // node.
            if (Path.GetExtension(objPath) == ".obj")
            {

                // obj 3d file!
                int new3dlibid = ProjectManager.Instance.ChildrenIDAt(roomId, NodeType.FacadeLuminaireLibraryEntry);

                // The library entry node exists before the file is attached, so both catch blocks
                // delete it with its children. A format error is reported to the user and returns
                // -1. Any other exception is rethrown after the cleanup.
                try
                {
                    ProjectManager.Instance.AssociateImportFileInProject(new3dlibid, objPath);
                    LibraryEntryData entryData = ProjectManager.Instance.GetLibraryEntryData(new3dlibid);
                    entryData.setFacadeLuminaire(roomId, new3dlibid);

                    // A photometry luminaire name that contains VIRTUAL, in any letter case,
                    // switches the entry to LuminaireType.VirtualRGB.
                    if (entryData.Luminaire.Photometry.Data.LuminaireName.ToUpper().Contains("VIRTUAL"))
                    {
                        bool typeChanged = ProjectManager.Instance.setLuminaireType(entryData.ID, LuminaireType.VirtualRGB);
                    }
                }
                catch (EULumdatReader.IncorrectFileException e)
                {
                    // this exception is thrown by associateImportFile if something is wrong with the file format, simply delete the 3d data and inform the user about the problem
                    ProjectManager.Instance.DeleteNodeWithChildren(new3dlibid);

                    // The two localized strings are joined into one format string; the file name
                    // and the exception message fill its placeholders.
                    DialogResult result = MessageBox.Show(String.Format("" + Localization.Instance.GetDisplayString(DisplayStringID.DS_wrong_obj_file) + Localization.Instance.GetDisplayString(DisplayStringID.DS_wrong_obj_file2), Path.GetFileName(objPath), e.Message), Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                catch (Exception e)
                {
                    ProjectManager.Instance.DeleteNodeWithChildren(new3dlibid);
                    throw e;
                }
                return new3dlibid;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// For every chosen file, creates a child of nodeType under the room and stores the file on
        /// it. When the ForceHeightOnImport setting is on, force height is toggled on each new
        /// node. One summary is shown at the end.
        /// </summary>
        private void ImportLuminaires(NodeType nodeType)
        {

            int rootRoomID = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
            RoomData roomData = ProjectManager.Instance.GetRoomData(rootRoomID);
            ProjectManager.Instance.GetFacadeData(rootRoomID);

            openFileDialog.Multiselect = true;

            openFileDialog.Filter = ProjectFactory.Instance.GetDialogFilter(rootRoomID);
            openFileDialog.FileName = "";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (ProjectManager.Instance.ValidateLibraryConnections(rootRoomID, openFileDialog.FileNames))
                {
                    if (ProjectManager.Instance.AreImportFilesPresent(rootRoomID, openFileDialog.FileNames))
                    {
                        // decide which filter to use depending on project type
                        if (roomData.Geometry3DConfiguration == Project3DConfiguration.daylight)
                        {
                            // In daylight projects only the first file is checked. If it is not an
                            // .ies file and is_sphereID returns a negative value, a hemisphere
                            // warning is shown, but the import still goes on.
                            if (!openFileDialog.FileNames[0].EndsWith(".ies"))
                            {
                                if (ProjectFactory.is_sphereID(openFileDialog.FileNames[0]) < 0)
                                {
                                    MessageBox.Show(Localization.Instance.GetDisplayString(DisplayStringID.DS_Requirement_hemisphere), Localization.Instance.GetDisplayString(DisplayStringID.DS_Warning), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }

                        foreach (string file in openFileDialog.FileNames)
                        {
                            int newNodeParentId = ProjectManager.Instance.ChildrenIDAt(rootRoomID, nodeType);
                            ProjectManager.Instance.ReplaceImportFileInProject(newNodeParentId, file);


                            if (UIDescriptions.Layout.Instance.Settings.ForceHeightOnImport)
                            {
                                // ToggleForceHeight flips the new node's state once, the same call
                                // the force-height menu command uses.
                                ProjectManager.Instance.ToggleForceHeight(newNodeParentId);
                            }
                        }

                        ShowSummary();
                    }
                    else
                    {
                        MessageBox.Show(this, Localization.Instance.GetDisplayString(DisplayStringID.DS_NoImportDir), Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        /// <summary>
        /// Creates a new control group of groupType under the room. When the root lies under a
        /// facade that has facade data, a plain ControlGroup request becomes a FacadeControlGroup
        /// tied to rootElementID. Other group types are created with -1 as the extra argument.
        /// </summary>
        private void AddControlGroup(NodeType groupType)
        {
            int roomId = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);

            bool isFacade = (ProjectManager.Instance.GetFacadeData(ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Facade)) != null);

            if (isFacade)
            {
                if (groupType == NodeType.ControlGroup)
                    groupType = NodeType.FacadeControlGroup;
            }

            int newCgId = ProjectManager.Instance.ChildrenIDAt(roomId, groupType, (groupType == NodeType.FacadeControlGroup) ? rootElementID : -1);

            // Only non-facade groups are selected in the tree after creation.
            if (groupType != NodeType.FacadeControlGroup)
                myUltraTree.SelectNode(CustomData.RootID, VirtualNodeType.Node, newCgId);
        }
        /// <summary>
        /// Works only when the tree target is a DaylightSequence node. For every chosen file a new
        /// point is added, the file is stored on it, and ChangeControlMethod is called on it, in
        /// that order, since the point ID must exist before the other two calls. No summary is
        /// shown afterwards.
        /// </summary>
        private void ImportDaylightSequencePoints()
        {
            int parentId = myUltraTree.TargetParentId;
            NodeType dropNodeType = ProjectManager.Instance.GetNodeType(parentId);
            if (dropNodeType == NodeType.DaylightSequence)
            {
                int roomId = ProjectManager.Instance.ParentIDAt(rootElementID, NodeType.Room);
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = ProjectFactory.Instance.GetDialogFilter(roomId);
                openFileDialog.FileName = "";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (ProjectManager.Instance.ValidateLibraryConnections(roomId, openFileDialog.FileNames))
                    {
                        if (ProjectManager.Instance.AreImportFilesPresent(roomId, openFileDialog.FileNames))
                        {
                            foreach (string file in openFileDialog.FileNames)
                            {
                                int newPointId = ProjectManager.Instance.AddDaylightSequencePoint(parentId);
                                ProjectManager.Instance.ReplaceImportFileInProject(parentId, newPointId, file);
                                ProjectManager.Instance.ChangeControlMethod(parentId, newPointId);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, Localization.Instance.GetDisplayString(DisplayStringID.DS_NoImportDir), Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }
        #endregion

        #region Tools
        /// <summary>
        /// Copies the checked state of the lockFacadeGeometry toolbar button into the facade
        /// scene's HideFacade flag. The cast throws if that tool is not a StateButtonTool.
        /// </summary>
        private void LockFacadeGeometry()
        {
            StateButtonTool tool = (StateButtonTool)myUltraToolbarsManager.Tools["lockFacadeGeometry"];
            virtualFacade.Scene.HideFacade = tool.Checked;
        }
        #endregion

        private void ShowInfo()
        {

        }

        /// <summary>
        /// Applies an application style file chosen by the user; cancelling the dialog leaves the
        /// current style in place.
        /// </summary>
        private void LoadStyle()
        {
            if (myStyleFileDialog.ShowDialog() == DialogResult.OK)
            {
                // load dem style config from a file
                Infragistics.Win.AppStyling.StyleManager.Load(myStyleFileDialog.FileName);
            }
        }

        /// <summary>
        /// Shows the options form from Building.getOptionsForm as a modal dialog.
        /// </summary>
        private void ShowAdvancedOptions()
        {
            UI.Dialogs.OptionsForm opt = Building.getOptionsForm();
            opt.ShowDialog();
        }

        /// <summary>
        /// Reapplies the layout named in the settings. User mode loads the UserMode name plus
        /// ".macr" from the layout folder, the same naming that SaveConfiguration uses. Any other
        /// DisplayMode value does nothing.
        /// </summary>
        private void SetDisplayModeToolClick()
        {
            switch (UIDescriptions.Layout.Instance.Settings.Layout)
            {
                case DisplayMode.Edit:
                    SetEditMode();
                    break;
                case DisplayMode.Presentation:
                    SetPresentationMode();
                    break;
                case DisplayMode.EliDefinition:
                    SetEliDefinitionMode();
                    break;
                case DisplayMode.User:
                    SetUserMode(UIDescriptions.Layout.Instance.Settings.UserMode + ".macr");
                    break;
            }
        }



        #region Design Modes
        /// <summary>
        /// Loads a saved dock layout from LayoutPath. Any exception from loading or from
        /// SetupDesignMode is caught and shown as a warning. Unlike the built-in modes,
        /// CurrentDisplayMode is left unchanged.
        /// </summary>
        private void SetUserMode(string fileName)
        {
            string path = Path.Combine(UIDescriptions.Layout.Instance.LayoutPath, fileName);

            try
            {
                myUltraDock.LoadFromXML(path);
                SetupDesignMode();
            }
            catch
            {
                MessageBox.Show(IOFolders.MainWindow, Localization.Instance.GetDisplayString(DisplayStringID.DS_UI_cfg_load_failed), Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void SetEditMode()
        {
            // The built-in layout is an XML string; it is encoded as UTF-8 and loaded from memory.
            // SetupDesignMode runs before CurrentDisplayMode is set.
            myUltraDock.LoadFromXML(new MemoryStream(Encoding.UTF8.GetBytes(EditMode.GetLayout())));
            SetupDesignMode();
            CurrentDisplayMode = DisplayMode.Edit;
        }

        private void SetPresentationMode()
        {
            myUltraDock.LoadFromXML(new MemoryStream(Encoding.UTF8.GetBytes(PresentationMode.GetLayout())));
            SetupDesignMode();
            CurrentDisplayMode = DisplayMode.Presentation;
        }

        private void SetEliDefinitionMode()
        {
            myUltraDock.LoadFromXML(new MemoryStream(Encoding.UTF8.GetBytes(EliDefinitionMode.GetLayout())));
            SetupDesignMode();
            CurrentDisplayMode = DisplayMode.EliDefinition;
        }

        /// <summary>
        /// Runs after each layout load. It closes panes that host the Eli-related panels and hides
        /// the loupe grid and the two display items. It adds a closed pane for eliEvaluationPanel
        /// when the layout has none, resets tab colors and the creation filter, then refreshes
        /// features, access keys and the facade view.
        /// </summary>
        private void SetupDesignMode()
        {
            foreach (DockableControlPane pane in myUltraDock.ControlPanes)
            {
                if (pane.Control is EliLeniStampPanel
                    || pane.Control is EliEvaluationPanel
                    || pane.Control is Dialogs.EliLeniDataSheet
                    || pane.Control is EliRequirementsPanel
                    || pane.Control is EliLeniProperties)
                {
                    pane.Close();
                }
            }

            loupePropertyGrid.Visible = false;
            displayItem.Visible = false;
            displayItem1.Visible = false;

            // A null pane means the loaded layout has no pane for eliEvaluationPanel, so one is
            // added to the first dock area and closed at once, which keeps the panel registered
            // with the dock manager.
            if (myUltraDock.PaneFromControl(eliEvaluationPanel) == null)
            {
                DockableControlPane eliPane = new DockableControlPane(eliEvaluationPanel);
                int index = myUltraDock.DockAreas[0].Panes.Add(eliPane);

                eliPane.Close();
            }

            this.myUltraDock.DefaultPaneSettings.TabAppearance.ForeColor = Color.FromArgb(80, 80, 80);
            this.myUltraDock.DefaultPaneSettings.SelectedTabAppearance.ForeColor = Color.Black;

            this.myUltraDock.CreationFilter = Factory.EditWindowCreationFilter.Instance;

            updateFeatures();

            ProjectManager.Instance.checkRepeatingAccessKeys();

            virtualFacade.UpdateView();
        }
        #endregion

        #region UI Configuration
        /// <summary>
        /// Saves the current dock layout as the chosen name plus ".macr" in LayoutPath. An existing
        /// file is overwritten only after a Yes answer, and then no menu item is added. A new file
        /// gets a layout menu item through AddLayoutItem. Only IOException is caught; other save
        /// errors propagate.
        /// </summary>
        private void SaveConfiguration()
        {
            UI.Dialogs.ConfigurationForm opt = Configuration.getConfigForm();

            if (opt.ShowDialog() == DialogResult.OK)
            {
                string cfgPath = Path.Combine(UIDescriptions.Layout.Instance.LayoutPath, opt.CfgName + ".macr");

                if (File.Exists(cfgPath))
                {
                    if (MessageBox.Show(IOFolders.MainWindow, Localization.Instance.GetDisplayString(DisplayStringID.DS_ConfigurationExists), Localization.Instance.GetDisplayString(DisplayStringID.DS_Questioring), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            myUltraDock.SaveAsXML(cfgPath);
                        }
                        catch (System.IO.IOException)
                        {
                            MessageBox.Show(IOFolders.MainWindow, Localization.Instance.GetDisplayString(DisplayStringID.DS_UI_cfg_save_failed), Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    try
                    {
                        myUltraDock.SaveAsXML(cfgPath);

                        // AddLayoutItem runs only after SaveAsXML succeeds, so a failed save adds
                        // no menu entry.
                        AddLayoutItem(opt.CfgName);

                    }
                    catch (System.IO.IOException)
                    {
                        MessageBox.Show(IOFolders.MainWindow, Localization.Instance.GetDisplayString(DisplayStringID.DS_UI_cfg_save_failed), Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a button keyed "drop_" plus the name under the user-mode caption and records it in
        /// availableModesList. The last AddButtonTool argument is true only when the list is empty,
        /// which is the case for the first item. Example: a first call with "Night" creates
        /// "drop_Night" with true.
        /// </summary>
        private void AddLayoutItem(string path)
        {
            AddButtonTool(path, "drop_" + path, userModeItem.SharedProps.Caption, (availableModesList.Count == 0));
            availableModesList.Add(myUltraToolbarsManager.Tools["drop_" + path] as ButtonTool);
        }

        /// <summary>
        /// Adds a button keyed "act_" plus the name under the user-setup shortcut caption, passing
        /// false as the last argument, and does not add it to availableModesList.
        /// </summary>
        private void AddLayoutShortcutItem(string path)
        {
            AddButtonTool(path, "act_" + path, UIDescriptions.Layout.Tool_UserSetup_Shortcut, false);
        }
        #endregion
    }
}
