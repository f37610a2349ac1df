using System;

namespace SelbeZo.UI
{
    /// <summary>The node a notice of MainForm.Dispatch is about.</summary>
    internal sealed class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }
    }

    /// <summary>A status text for the status bar (MainForm.Dispatch).</summary>
    internal sealed class AppStatusEventArgs : EventArgs
    {
        public string Text { get; set; }
    }
}
