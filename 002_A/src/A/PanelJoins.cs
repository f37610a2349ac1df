using System;
using System.Collections.Generic;

using SelbeZo.Data;

namespace A
{
    // The readable names the property panels (SelbeZo.UI.InspectorPanel, ContactProperties, ...)
    // use for the node tables, scenes and contacts: each hands on to the core member it stands for.

    /// <summary>
    /// App.Model.Catalog / MainForm.Document: the node tables of the project.
    /// </summary>
    internal sealed partial class PP
    {
        /// <summary>The id of the nearest ancestor (or the node itself) of the type, 0 if none.</summary>
        public int GetParent(int id, NodeType type) { return CM(id, type); }
        public W GetRoomByKey(int id) { return AM(id); }
        public KL GetFileData(int id) { return XM(id); }
        public List<int> GetScenes() { return new List<int>(UM()); }
        /// <summary>Tells the project's listeners that its information changed.</summary>
        public void SetChanged() { RaiseTJ(this, EventArgs.Empty); }
    }

    /// <summary>
    /// App.Model.RelationCache: the light a scene holds for a member.
    /// </summary>
    public sealed partial class CC
    {
        public PJ FindDirect(int sceneId, int nodeId) { return GJ(sceneId, nodeId); }
    }

    /// <summary>RFile.</summary>
    public sealed partial class KL
    {
        public int ParentKey { get { return Q; } }
    }

    /// <summary>VividContact: a contact of the project (ZL.JP editor, ZL.MP client).</summary>
    public sealed partial class GJ
    {
        public string Site { get => S; set => S = value; }
        public string Office { get => H; set => H = value; }
        public string Street { get => O; set => O = value; }
        public string Phone { get => T; set => T = value; }
        public string Fax { get => W; set => W = value; }
        public string EMail { get => Q; set => Q = value; }
    }
}

namespace A
{
    /// <summary>TimePeriod (a tariff period of the local settings).</summary>
    public sealed partial class QC
    {
        public TimeSpan Begin { get => StartTime; set => StartTime = value; }
        public TimeSpan End { get => EndTime; set => EndTime = value; }
        public CM Weekdays { get => (CM)Mode; set => Mode = (AnimationMode)value; }
        public int Index { get => Channel; set => Channel = value; }
    }

    /// <summary>PeriodSchedule: the base price and the tariff periods.</summary>
    public sealed partial class ZI
    {
        public float Value { get => D; set => D = value; }
        public System.Collections.Generic.List<QC> Periods { get => J; }
    }

    /// <summary>Configuration.Local: the project's location and price.</summary>
    public sealed partial class AJ
    {
        public string Language { get => S; set => S = value; }
        public string Country { get => T; set => T = value; }
        public float Price { get => Q; set => Q = value; }
        public bool IsCustomPrice { get => H; set => H = value; }
    }

    /// <summary>PanelScroller.MinimumWidth.</summary>
    public sealed partial class PM
    {
        public int MinimumWidth { get => FixedPanelWidth; set => FixedPanelWidth = value; }
    }
}
