/*
 * Maps the names the general properties page uses onto the core's node tables (PP.JM).
 * ProjectModel looks nodes up by id, forwards edits and events to PP.JM, and wraps rooms,
 * luminaires and daylight steps in small view objects that read the core objects on each access.
 * Some page state has no place in the core: a room's artificial-lighting flag lives in a weak
 * table keyed by the room's settings object, and the time zone lives in ProjectSettings. A few
 * events pass subscriptions straight to PP.JM, three are raised only by ProjectModel itself, and
 * two drop their subscribers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    // The names the general properties page uses for the project, handed on to the node tables
    // (A.PP): nodes A.KL, rooms A.W (Room), scenes A.UC, luminaires A.MJ, daylight steps A.DI,
    // calculation planes A.LS, the project information A.ZL (the simulation date).

    /// <summary>A control that sets its texts again when the language changes.</summary>
    public interface IMultiLanguageControl
    {
        void reloadLanguage();
    }

    /// <summary>
    /// The single ProjectModel every caller shares, so its time zone and its locally raised events
    /// are common to the whole page.
    /// </summary>
    internal static class VividModel
    {
        public static readonly ProjectModel Project = new ProjectModel();
    }

    internal sealed class ProjectModel
    {
        public readonly ProjectSettings Settings = new ProjectSettings();

        public NodeType GetTypeOfNode(int id) { return PP.JM.LM(id); }
        public KL GetEdit(int id) { return PP.JM.XM(id); }
        /// <summary>
        /// The id is not used: any edit marks the whole project as changed.
        /// </summary>
        public void UpdateEdit(int id) { PP.JM.SetChanged(); }
        public void RenameNode(int id, string name) { PP.JM.RenameNode(id, name); }
        public int GetNodeIndex(int id, NodeType type) { return PP.JM.CM(id, type); }
        public UC GetScene(int id) { return PP.JM.KM(id); }
        public LS GetCalculationPlane(int id) { return PP.JM.NM(id); }
        public void ChangeIndicatorPlaneHeight(LS plane, int height) { PP.JM.RS(plane, height); }
        public void ShowIndicatorPlane(int id, bool visible) { PP.JM.AS(id, visible); }

        /// <summary>The luminaire of a scene member, or null when the member is no luminaire.</summary>
        public object GetChild(int id) { return PP.JM.TM(id) != null ? new Luminaire(id) : null; }

        /// <summary>
        /// Every call builds a new Room wrapper, so per-room state that must outlive one call is
        /// kept outside Room (see the options table below).
        /// </summary>
        public Room GetRoom(int id)
        {
            W settings = PP.JM.AM(id);
            return settings != null ? new Room(id, settings) : null;
        }

        /// <summary>
        /// The current room's id comes from PP.JM.OI; the result is null when that id has no room
        /// settings.
        /// </summary>
        public Room GetCurrentRoom() { return GetRoom(PP.JM.OI()); }

        public LuminaireGlobal GetLuminaireGlobal(int id)
        {
            // Looks the id up with TM first and falls back to QM only when TM gives null.
            MJ luminaire = PP.JM.TM(id) ?? PP.JM.QM(id);
            return luminaire != null ? new LuminaireGlobal(luminaire) : null;
        }

        /// <summary>
        /// Answers 0 for an id that TM does not resolve, which a caller cannot tell from a real
        /// zero illuminance.
        /// </summary>
        public float GetIlluminance(int id) { return PP.JM.TM(id) != null ? PP.JM.BC(id) : 0f; }

        public DaylightElement GetDaylightElement(int sequenceId, int elementId)
        {
            DI element = PP.JM.OM(sequenceId, elementId);
            return element != null ? new DaylightElement(element) : null;
        }

        public void ChangeDynamicObjectStartTime(int sequenceId, int elementId, TimeSpan time) { PP.JM.OD(sequenceId, elementId, time); }

        public void ChangeTimelineDefinition(int id, TimelineDefinition definition) { PP.JM.DC(id, definition); }
        public void ChangeTimelineDuration(int id, TimeSpan duration) { PP.JM.CC(id, duration); }
        public void ChangeTimelineStartTime(int id, TimeSpan time) { PP.JM.SC(id, time); }
        public void ChangeTimelineEndTime(int id, TimeSpan time) { PP.JM.IC(id, time); }
        public void ChangeTimelineStartDay(int id, CM day) { PP.JM.GA(id, day); }

        public void ChangeLightingValueEntry(int id, string key)
        {
            // Enum.Parse needs the exact, case-sensitive name of a LightingValueOption member and
            // throws ArgumentException otherwise; the keys built by
            // ValueLists.GetLightingValueEntries are such names.
            PP.JM.ZR(id, (LightingValueOption)Enum.Parse(typeof(LightingValueOption), key));
        }

        public void ShowArtificialLighting(bool show, int id)
        {
            Room room = GetRoom(id);
            // The event fires only on a real change: setting true twice in a row raises it once,
            // and an id without a room does nothing.
            if (room != null && room.ShowArtificialLighting != show)
            {
                room.ShowArtificialLighting = show;
                ShowArtificialLightingChanged?.Invoke(this, new CS(id));
            }
        }

        /// <summary>The time zone is kept with the panel: the project stores none.</summary>
        public void ChangeTimezone(string id) { Settings.Timezone.ID = id; }

        /// <summary>
        /// Both methods only raise their events; RetrieveIESUsage raises the hidden event.
        /// </summary>
        public void ShowAdvancedSimulationSettings() { AdvancedSimulationSettingsShown?.Invoke(this, EventArgs.Empty); }
        public void RetrieveIESUsage() { AdvancedSimulationSettingsHidden?.Invoke(this, EventArgs.Empty); }

        /// <summary>
        /// The reimport and activation-fee buttons sit in a panel that shows only on
        /// ModifiedChanged/ActivationChanged, which nothing raises here; these do nothing.
        /// </summary>
        public void ReimportOpenedIES() { }
        public void DownLoadActivationFee() { }

        /// <summary>
        /// These add and remove handlers directly on PP.JM's events, so removing a handler needs
        /// the same delegate instance that was added.
        /// </summary>
        public event EventHandler<CS> ElementOpenRequested { add { PP.JM.NodeRenamed += value; } remove { PP.JM.NodeRenamed -= value; } }
        public event EventHandler<CS> LuminaireValuesChanged { add { PP.JM.GP += value; } remove { PP.JM.GP -= value; } }
        public event EventHandler<CS> LuminaireOverrideChanged { add { PP.JM.KP += value; } remove { PP.JM.KP -= value; } }
        public event EventHandler<IS> DaylightElementChanged { add { PP.JM.DaylightElementChanged += value; } remove { PP.JM.DaylightElementChanged -= value; } }
        /// <summary>
        /// Handlers added to these two events are dropped, so they are never called.
        /// </summary>
        public event EventHandler<CS> ActivationChanged { add { } remove { } }
        public event EventHandler<CS> ModifiedChanged { add { } remove { } }
        /// <summary>
        /// These three are raised only by ShowArtificialLighting, ShowAdvancedSimulationSettings
        /// and RetrieveIESUsage above.
        /// </summary>
        public event EventHandler<CS> ShowArtificialLightingChanged;
        public event EventHandler<EventArgs> AdvancedSimulationSettingsShown;
        public event EventHandler<EventArgs> AdvancedSimulationSettingsHidden;
    }

    internal sealed class ProjectSettings
    {
        /// <summary>
        /// Starts as the local machine's time zone id and changes only through ChangeTimezone.
        /// </summary>
        public readonly TimeZoneSetting Timezone = new TimeZoneSetting();

        /// <summary>The project's date (A.ZL.PP).</summary>
        public DateTime SimulationDateTime
        {
            // Reads and writes the project information's date directly, so setting it changes the
            // project.
            get { return PP.JM.IM.PP; }
            set { PP.JM.IM.PP = value; }
        }

        internal sealed class TimeZoneSetting
        {
            public string ID = TimeZoneInfo.Local.Id;
        }
    }

    /// <summary>A luminaire's flux, its own-photometry flag (MJ.QJ) and its light images (MJ.NJ).</summary>
    internal sealed class LuminaireGlobal
    {
        /// <summary>
        /// Only the reference is kept; Override, LuminousFlux and LightDistributions read the
        /// luminaire anew on each access.
        /// </summary>
        private readonly MJ luminaire;

        public LuminaireGlobal(MJ luminaire)
        {
            this.luminaire = luminaire;
        }

        public bool Override { get { return luminaire.QJ; } }
        public double LuminousFlux { get { return luminaire.LM; } }

        public List<LightFile> LightDistributions
        {
            get
            {
                // Each call builds a new list. Two light images give two entries; zero images give
                // one entry with an empty path, so the page always has at least one row.
                List<LightFile> files = luminaire.NJ.ConvertAll(image => new LightFile(image.S));
                if (files.Count == 0) // no light image yet: the page shows an empty file name
                {
                    files.Add(new LightFile(string.Empty));
                }
                return files;
            }
        }
    }

    internal sealed class LightFile
    {
        public LightFile(string path)
        {
            // A null path becomes the empty string, so Path is never null.
            Path = path ?? string.Empty;
        }

        public string Path { get; private set; }
    }

    /// <summary>A step of a daylight sequence (A.DI): its time, images and description.</summary>
    internal sealed class DaylightElement
    {
        private readonly DI element;

        public DaylightElement(DI element)
        {
            this.element = element;
        }

        public TimeSpan TimeOfDay { get { return element.T; } }
        public string Description { get { return element.C; } set { element.C = value; } }
        /// <summary>
        /// Unlike LightDistributions, this adds no placeholder and may return an empty list.
        /// </summary>
        public List<LightFile> File { get { return element.S.ConvertAll(image => new LightFile(image.S)); } }
    }

    /// <summary>IESImporter.Instance.ImportFinished: a luminaire's photometry was applied (A.PP.GP).</summary>
    internal sealed class IESImporter
    {
        public static readonly IESImporter Instance = new IESImporter();

        /// <summary>
        /// Subscribes directly to PP.JM.GP, the same event as ProjectModel.LuminaireValuesChanged.
        /// </summary>
        public event EventHandler<CS> ImportFinished { add { PP.JM.GP += value; } remove { PP.JM.GP -= value; } }
    }

    internal static class VivaldiMain
    {
        public static bool IsDesignMode { get { return SelbeZo.BL.ControlHelper.IsDesignTime(); } }

        public static void InputControlActivated(object sender, EventArgs e) { F.J(sender, e); }
    }

    internal static class UserInterface
    {
        /// <summary>
        /// Falls back to the key itself when Localizer finds no text, for example "Foo" gives
        /// "Foo".
        /// </summary>
        public static string GetString(string key) { return Localizer.GetString(key) ?? key; }
    }

    internal static class LanguageChanger
    {
        public static void Initialize(Control control, Control content) { JS.LocalizeControl(control); }
    }

    internal static class ValueLists
    {
        public static Dictionary<string, string> GetTimezones()
        {
            Dictionary<string, string> zones = new Dictionary<string, string>();
            // The indexer assignment overwrites an id that is already present instead of throwing
            // as Add would.
            foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
            {
                zones[zone.Id] = zone.DisplayName;
            }
            return zones;
        }

        public static Dictionary<string, string> GetLightingValueEntries()
        {
            Dictionary<string, string> entries = new Dictionary<string, string>();
            foreach (string name in Enum.GetNames(typeof(LightingValueOption)))
            {
                // The key is the enum member's name, the value its localized text or the name
                // itself.
                entries[name] = UserInterface.GetString(name);
            }
            return entries;
        }
    }

    /// <summary>The room's lighting options as the general properties page reads them.</summary>
    internal sealed partial class Room
    {
        private sealed class Options
        {
            /// <summary>
            /// True until the page sets it, so a room nobody has touched shows artificial lighting.
            /// </summary>
            public bool ShowArtificialLighting = true;
        }

        /// <summary>
        /// Keyed by the W settings object rather than the Room wrapper, so every wrapper of the
        /// same room sees one flag; an entry lives only as long as its W object, and
        /// GetOrCreateValue makes one with the default on first read or write.
        /// </summary>
        private static readonly ConditionalWeakTable<W, Options> options = new ConditionalWeakTable<W, Options>();

        /// <summary>Kept beside the room's settings: the core stores no such flag.</summary>
        public bool ShowArtificialLighting
        {
            get { return options.GetOrCreateValue(Settings).ShowArtificialLighting; }
            set { options.GetOrCreateValue(Settings).ShowArtificialLighting = value; }
        }

        /// <summary>How lighting values are entered (A.W.CJ).</summary>
        public LightingValueOption LightingValueEntry { get { return Settings.CJ; } }

        public KeyValuePair<string, string> LightingValueEntryItem
        {
            get
            {
                // The key is the enum name, matching the keys of GetLightingValueEntries, so a
                // list bound to those entries can find this item.
                string key = Settings.CJ.ToString();
                return new KeyValuePair<string, string>(key, UserInterface.GetString(key));
            }
        }

        /// <summary>
        /// No room is treated as built in.
        /// </summary>
        public bool IsBuiltIn { get { return false; } }
    }
}

namespace SelbeZo.Documents
{
}

namespace A
{
    /// <summary>KnowledgeLevel: a node's name and description.</summary>
    public sealed partial class KL
    {
        /// <summary>
        /// Maps the node's description onto field K.
        /// </summary>
        public string Description { get { return K; } set { K = value; } }
    }

    /// <summary>DaylightElementEventArgs: the sequence (SecondaryID) and its step (NodeID).</summary>
    public sealed partial class IS
    {
        /// <summary>
        /// The sequence id comes from J and the step id from L.
        /// </summary>
        public int SecondaryID { get { return J; } }
        public int NodeID { get { return L; } }
    }

    /// <summary>Scene.IESFiles: the photometry files and light images of the scene's luminaires.</summary>
    public sealed partial class UC
    {
        public List<string> IESFiles
        {
            get
            {
                List<string> files = new List<string>();
                // For each member, the photometry entry's file (O) wins; only without an entry are
                // the luminaire's light image paths added, and a member with neither adds nothing.
                // For example, one member with an entry and one luminaire with two images give
                // three paths.
                foreach (PJ light in LP)
                {
                    RI entry = PP.JM.WM(light.QP);
                    MJ luminaire = PP.JM.TM(light.QP);
                    if (entry != null)
                    {
                        files.Add(entry.O);
                    }
                    else if (luminaire != null)
                    {
                        files.AddRange(luminaire.NJ.ConvertAll(image => image.S));
                    }
                }
                return files;
            }
        }
    }

    /// <summary>CalculationPlane: the plane's indicator map index and whether it is shown.</summary>
    public sealed partial class LS
    {
        /// <summary>
        /// Exposes the plane's indicator map index (PP) and its visibility flag (U) under the
        /// page's names.
        /// </summary>
        public int Indicator { get { return PP; } }
        public bool IsVisible { get { return U; } }
    }

    /// <summary>MultipleScrollBarController.</summary>
    public sealed partial class PM
    {
        /// <summary>
        /// The same backing property that MinWidth exposes in the evaluation panel's names.
        /// </summary>
        public int ControlMinimumWidth { get => FixedPanelWidth; set => FixedPanelWidth = value; }

        public void SetVerticalBarValue(int value, bool update)
        {
            // The value is set first; the container lays out again only when update is true, so
            // callers setting several values can pass false until the last one.
            VerticalScrollBar.Value = value;
            if (update)
            {
                Container.PerformLayout();
            }
        }
    }
}
