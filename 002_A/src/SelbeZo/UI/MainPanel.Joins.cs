/*
 * Adds luminance picking, room outline editing (edit, apply, cancel) and full-screen entries to
 * the view's context menu and routes their clicks to the presenter. JoinView sets the layout, then
 * creates the five tools once, captions them and hooks the toolbar's dropdown and click events.
 * Before each dropdown, UpdateJoinedTools decides which entries show from the active node's room
 * and the region edit mode, and JoinedTool_Click hands the chosen entry on by its key.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>
    /// Joins of the view made when it loads: the layout its designer resources held, and the
    /// context menu entries that start and stop luminance picking (PP.RI/WI) and edit, apply or
    /// cancel the active room's outline or a calculation area, and show the view full screen
    /// (Esc returns).
    /// </summary>
    public partial class MainPanel
    {
        /// <summary>
        /// Keys that both create the joined tools and tell their clicks apart; the picking key also
        /// marks that the join was already made.
        /// </summary>
        private const string PickingKey = "tlLuminancePicking";
        private const string OutlineKey = "tlEditRoomOutline";
        private const string ApplyKey = "tlApplyRegion";
        private const string CancelKey = "tlCancelRegion";
        private const string FullscreenKey = "tlFullscreen";

        private void JoinView()
        {
            // The picture area fills the view above the player bar.
            pnlPanel1.Dock = DockStyle.Fill;
            ctlPlayerBar.Dock = DockStyle.Bottom;
            lblLabel1.Visible = false;
            // The layout above is reapplied on every call, but tools and handlers are added only
            // once; a second pass would subscribe the handlers again and run each click twice, so
            // picking would start and end at once.
            if (utmToolbar.Tools.IndexOf(PickingKey) >= 0)
            {
                return;
            }
            PopupMenuTool menu = (PopupMenuTool)utmToolbar.Tools["tlContextMenu"];
            foreach (string key in new string[] { PickingKey, OutlineKey, ApplyKey, CancelKey, FullscreenKey })
            {
                ButtonTool tool = new ButtonTool(key);
                utmToolbar.Tools.Add(tool);
                menu.Tools.Add(tool);
            }
            // Starts a new group at the picking entry, setting the joined entries apart from the
            // menu's existing tools.
            menu.Tools[menu.Tools.IndexOf(PickingKey)].InstanceProps.IsFirstInGroup = true;
            // The picking caption is not set here because it depends on state; it is written on
            // each dropdown.
            utmToolbar.SharedProps(ApplyKey).Caption = VLStrings.ApplyOutline;
            utmToolbar.SharedProps(CancelKey).Caption = VLStrings.CancelOutline;
            utmToolbar.SharedProps(OutlineKey).Caption = VLStrings.EditRoomOutline;
            utmToolbar.SharedProps(FullscreenKey).Caption = VLStrings.Fullscreen;
            utmToolbar.BeforeToolDropdown += delegate { UpdateJoinedTools(); };
            utmToolbar.ToolClick += JoinedTool_Click;
            UpdateContextMenu();
        }

        /// <summary>Captions and visibility of the joined entries as the menu opens.</summary>
        private void UpdateJoinedTools()
        {
            int roomId = Presenter.Current.GetAncestorId(activeNodeId, NodeType.Room);
            Room room = Presenter.Current.GetRoom(roomId);
            bool editing = regionEditMode != RegionEditMode.None;
            SharedProps picking = utmToolbar.SharedProps(PickingKey);
            // Picking and outline editing are offered only when the active node lies in a room
            // with settings and no region edit is running, and apply and cancel only during an
            // edit; the full-screen entry is never hidden.
            picking.Visible = room != null && !editing;
            // For example, while picking it reads as the stop entry, and otherwise a room set to
            // illuminance gets the illuminance caption.
            picking.Caption = isPickingLuminance ? VP.StopPicking
                : room != null && room.PickingQuantity == LightingValueOption.Illuminance ? VP.IlluminancePicking : VP.LuminancePicking;
            utmToolbar.SharedProps(OutlineKey).Visible = room != null && !editing;
            utmToolbar.SharedProps(ApplyKey).Visible = editing;
            utmToolbar.SharedProps(CancelKey).Visible = editing;
        }

        private void JoinedTool_Click(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case PickingKey:
                    // The entry toggles, so the click that started picking, now captioned as stop,
                    // ends it.
                    if (isPickingLuminance)
                    {
                        Presenter.Current.EndLuminancePicking();
                    }
                    else
                    {
                        Presenter.Current.StartLuminancePicking();
                    }
                    break;
                case OutlineKey:
                    // SelectRoomForEditing does nothing when this ancestor id is zero or less.
                    Presenter.Current.SelectRoomForEditing(Presenter.Current.GetAncestorId(activeNodeId, NodeType.Room));
                    break;
                case ApplyKey:
                    Presenter.Current.ApplyRegionEdit();
                    break;
                case CancelKey:
                    Presenter.Current.CancelRegionEdit();
                    break;
                case FullscreenKey:
                    ShowFullscreen();
                    break;
            }
        }
    }

    internal static class ToolbarJoins
    {
        /// <summary>
        /// Returns the shared properties of the tool with this key, through which every caption and
        /// visibility change above is made.
        /// </summary>
        public static SharedProps SharedProps(this UltraToolbarsManager manager, string key)
        {
            return manager.Tools[key].SharedProps;
        }
    }
}
