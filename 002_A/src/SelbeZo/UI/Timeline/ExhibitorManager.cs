using System;
using System.Windows.Forms;

namespace SelbeZo.Codemaker
{
  /// <summary>
  /// The step editor's edits of a dynamic scene's steps, handed to the timeline engine (A.CC):
  /// program = scene id, node = luminaire node id, entry = action id.
  /// </summary>
  internal sealed class ExhibitorManager
  {
    public static readonly ExhibitorManager Instance = new ExhibitorManager();

    private ExhibitorManager()
    {
      A.CC.RP.PP += (s, e) => this.EntryChanged?.Invoke(this, new EntryChangedEventArgs(e.L, e.D, e.C));
    }

    public event EventHandler<SelectionChangedEventArgs> ExhibitorDeskSelectionChanged;
    public event EventHandler<EntryChangedEventArgs> EntryChanged;

    /// <summary>Snaps the time to the scene's interval; false when no step may be placed there.</summary>
    public bool EntryTimeChanged(int progId, int nodeId, ref TimeSpan time, int entryId)
    {
      return A.CC.RP.GM(progId, nodeId, ref time, entryId);
    }

    public int AddEntryTime(int progId, int nodeId, TimeSpan time, float dimmer)
    {
      return A.CC.RP.LM(progId, nodeId, time, dimmer);
    }

    public void SetEntryTime(int progId, int nodeId, int entryId, TimeSpan time, float dimmer)
    {
      A.CC.RP.SM(progId, nodeId, entryId, time, dimmer);
    }

    public void SetEntryTimeValues(int progId, int nodeId, int entryId, int component, float value)
    {
      A.CC.RP.TM(progId, nodeId, entryId, component, value);
    }

    public void SetUseOldValues(int progId, int nodeId, int entryId, bool useOldValues)
    {
      A.CC.RP.QM(progId, nodeId, entryId, useOldValues);
    }

    public void DeleteEntry(int progId, int nodeId, int entryId)
    {
      A.CC.RP.DM(progId, nodeId, entryId);
    }

    /// <summary>Selects a node's track of a program in the step editor.</summary>
    public void SelectNode(int progId, int nodeId)
    {
      this.ExhibitorDeskSelectionChanged?.Invoke(this, new SelectionChangedEventArgs(progId, nodeId));
    }
  }

  internal class SelectionChangedEventArgs : EventArgs
  {
    public SelectionChangedEventArgs(int progId, int nodeId)
    {
      this.ProgId = progId;
      this.NodeId = nodeId;
    }

    public int ProgId { get; private set; }
    public int NodeId { get; private set; }
  }

  internal sealed class EntryChangedEventArgs : SelectionChangedEventArgs
  {
    public EntryChangedEventArgs(int progId, int nodeId, int entryId) : base(progId, nodeId)
    {
      this.EntryId = entryId;
    }

    public int EntryId { get; private set; }
  }
}

namespace SelbeZo.Codemaker.UI
{
  /// <summary>Selects an editor's whole text when it is clicked or entered.</summary>
  internal static class TextBoxFocusUtility
  {
    public static bool IsInDesignMode()
    {
      return System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime;
    }

    public static void TextBoxClick(object sender, EventArgs e)
    {
      TextBoxBase box = sender as TextBoxBase;
      if (box != null)
      {
        box.SelectAll();
      }
    }
  }

  /// <summary>Applies the application's look to a form and its scrolling panel (the stand-in controls are styled already).</summary>
  internal static class ApplicationThemeManager
  {
    public static void UpdateForm(Control control)
    {
      control.Invalidate(true);
    }

    public static void UpdateScrollPanel(Control control, Control panel)
    {
      panel.Invalidate(true);
    }
  }
}
