using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>The members the panels call on the main window that no other part of it has.</summary>
    public partial class MainForm
    {
        /// <summary>Set while the player plays (the player bar); the same flag MainForm.LM.JP reads.</summary>
        public bool IsPlaying
        {
            get => ShowingRecentFile;
            set => ShowingRecentFile = value;
        }

        /// <summary>The tree's selection, as the timeline asks for it.</summary>
        public SelectedItem SelectedItemUID => new SelectedItem(treePanel.WP, treePanel.TP);

        /// <summary>
        /// The tree locks it around its batch edits; the program keeps no undo history, so the lock
        /// guards nothing else.
        /// </summary>
        public UndoRedoLock UndoRedoManager { get; } = new UndoRedoLock();

        /// <summary>The chart panel's "clear all": no curve is shown any more.</summary>
        public void ES() => chartPanel.ChangeCurrentLogLine(-1);

        /// <summary>The tree calls it when a facade luminaire is selected; this window keeps no window lists.</summary>
        public void UpdateWindowLists()
        {
        }

        public struct SelectedItem
        {
            public SelectedItem(VirtualNodeType nodeType, int id)
            {
                NodeType = nodeType;
                IViewUID = id;
            }

            public VirtualNodeType NodeType { get; }
            public int IViewUID { get; }
        }

        public sealed class UndoRedoLock
        {
            private int locks;

            public bool IsLocked => locks > 0;
            public void Lock() => locks++;
            public void UnLock() => locks = locks > 0 ? locks - 1 : 0;
            public void OnInterfaceChanged(bool changed)
            {
            }
        }
    }
}
