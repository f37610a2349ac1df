// The output panel's own names for the project (ProjectManager.Current, ProjectItem, the output
// settings): each hands on to the core's node tables (A.PP) and to the output flags that the
// report (A.RL) reads: a room's A.W (VJ overview, EJ calculation planes), a luminaire's A.MJ.SM,
// a scene's A.UC.NP, a control group's A.RD.W and the project's A.ZL (WP, QP, HP).
global using ProjectItem = A.KL;
global using ProjectItemEventArgs = A.CS;
global using RoomSettings = A.W;
global using SceneSettings = A.UC;
global using ControlGroupSettings = A.RD;
using System;
using System.Collections.Generic;

namespace A
{
    public sealed partial class KL
    {
        /// <summary>The project node's id.</summary>
        public static int Root { get { return F; } }
        public int Id { get { return W; } }
    }

    public partial class W
    {
        public bool OutputEnabled { get { return VJ; } set { VJ = value; } }
        public bool OutputCalculationPlanes { get { return EJ; } set { EJ = value; } }
        public SelbeZo.UI.TimelineSettings Timeline { get { return new SelbeZo.UI.TimelineSettings(XJ); } }
    }

    public sealed partial class UC
    {
        public bool Output { get { return NP; } set { NP = value; } }
    }

    public partial class RD
    {
        public bool Output { get { return W; } set { W = value; } }
    }
}

namespace SelbeZo.UI
{
    internal sealed partial class ProjectManager
    {
        public event EventHandler<A.CS> ItemAdded { add { A.PP.JM.MP += value; } remove { A.PP.JM.MP -= value; } }
        public event EventHandler<A.CS> ItemRenamed { add { A.PP.JM.DP += value; } remove { A.PP.JM.DP -= value; } }
        public event EventHandler<A.CS> ItemChanged { add { A.PP.JM.XP += value; } remove { A.PP.JM.XP -= value; } }
        public event EventHandler<A.CS> ItemMoved { add { A.PP.JM.MJ += value; } remove { A.PP.JM.MJ -= value; } }
        public event EventHandler<A.CS> ItemRemoved { add { A.PP.JM.LP += (s, e) => value(s, new A.CS(0)); } remove { } }
        public event EventHandler<EventArgs> Loaded { add { A.PP.JM.RJ += value; } remove { A.PP.JM.RJ -= value; } }
        public event EventHandler<DataEventArgs> DataChanged { add { A.PP.JM.TJ += (s, e) => value(s, new DataEventArgs()); } remove { } }
        public event EventHandler<SettingsEventArgs> SettingsChanged { add { A.HD.Instance.DataChanged += (s, e) => value(s, new SettingsEventArgs()); } remove { } }
        /// <summary>The core raises no notice before saving or after an import; the panel writes each check at once.</summary>
        public event EventHandler<EventArgs> Saving { add { } remove { } }
        public event EventHandler<ImportEventArgs> ItemsImported { add { } remove { } }

        public OutputOptionsData OutputOptions { get { return new OutputOptionsData(); } }

        public A.KL GetItem(int id) { return A.PP.JM.XM(id); }
        public List<A.KL> GetChildren(int id) { return A.PP.JM.DM(id); }
        public A.W GetRoomSettings(int id) { return A.PP.JM.AM(id); }
        public A.UC GetScene(int id) { return A.PP.JM.KM(id); }
        public LuminaireSettings GetLuminaire(int id) { A.MJ luminaire = A.PP.JM.TM(id); return luminaire == null ? null : new LuminaireSettings(luminaire); }
        public A.RD GetControlGroup(int id) { return A.PP.JM.ZM(id); }

        /// <summary>The report's project-level parts (A.ZL's three options, in order).</summary>
        internal sealed class OutputOptionsData
        {
            public bool IncludeOverview { get { return A.PP.JM.IM.WP; } set { A.PP.JM.IM.WP = value; } }
            public bool IncludeDetails { get { return A.PP.JM.IM.QP; } set { A.PP.JM.IM.QP = value; } }
            public bool IncludeTimeline { get { return A.PP.JM.IM.HP; } set { A.PP.JM.IM.HP = value; } }
        }
    }

    /// <summary>A luminaire's output flag (A.MJ.SM).</summary>
    internal sealed class LuminaireSettings
    {
        private readonly A.MJ luminaire;

        public LuminaireSettings(A.MJ luminaire)
        {
            this.luminaire = luminaire;
        }

        public bool Output { get { return luminaire.SM; } set { luminaire.SM = value; } }
    }

    internal sealed class ImportEventArgs : EventArgs
    {
    }

    public partial class OutputPanel
    {
        /// <summary>The report needs at least one checked part (A.RL.TP).</summary>
        public int DJ { get { return CheckedNodeCount; } }

        /// <summary>The name the main form uses for relocalising the panel.</summary>
        public void EP() { RefreshTimelineTree(); }

        /// <summary>
        /// Fills a dynamic scene's output marks with six checked times spread over its run (from
        /// A.AI.WP for A.AI.QP), as DistributeTimes does for a room's timeline.
        /// </summary>
        public static void JJ(A.XS program)
        {
            program.U.Clear();
            TimeSpan current = program.W.WP;
            TimeSpan step = new TimeSpan(0, 0, (int)(program.W.QP.TotalSeconds / 5d));
            for (int i = 0; i < 6; i++)
            {
                TimeSpan time = i == 0 || i == 5 ? current : new TimeSpan(0, 0, (int)(900d * Math.Round(current.TotalSeconds / 900d)));
                program.U.Add(new A.XS.MS { F = time, P = true });
                current += step;
            }
        }
    }
}
