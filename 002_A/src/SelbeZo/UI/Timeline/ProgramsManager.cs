using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using A;

namespace SelbeZo.Program
{
  /// <summary>
  /// The step editor's names for the dynamic scenes of the project: a program is a dynamic scene's
  /// timeline set (A.XS, from A.PP), a node its track of one luminaire (A.MI), an entry one action
  /// (A.JJ). Edits go through the timeline engine (A.CC, see SelbeZo.Codemaker.ExhibitorManager).
  /// </summary>
  internal sealed class ProgramsManager
  {
    public static readonly ProgramsManager Instance = new ProgramsManager();

    private ProgramsManager()
    {
      A.CC.RP.JP += (s, e) => this.NodeChanged?.Invoke(this, new NodeChangedEventArgs(e.L));
    }

    public event EventHandler<NodeChangedEventArgs> NodeChanged;

    public ProgramData GetProgramData(int sceneId)
    {
      XS set = PP.JM.BM(sceneId);
      return set == null ? null : new ProgramData(set);
    }

    /// <summary>Generic luminaires are dimmable; the others are switched on or off only.</summary>
    public bool TestGenericLuminaire(int nodeId)
    {
      return PP.JM.LT(nodeId);
    }

    public SelbeZo.Data.NodeType GetNodeData(int nodeId)
    {
      return PP.JM.LM(nodeId);
    }

    public ProgramLuminaireData GetProgramLuminaireFromNodeData(int nodeId)
    {
      MJ luminaire = PP.JM.TM(nodeId);
      return luminaire == null ? null : new ProgramLuminaireData(luminaire);
    }

    public ProgramControlData GetProgramControlFromNodeData(int nodeId)
    {
      return PP.JM.XM(nodeId) == null ? null : new ProgramControlData { LuminaireType = PP.JM.GM(nodeId) };
    }
  }

  internal sealed class ProgramData
  {
    private readonly XS set;

    public ProgramData(XS set)
    {
      this.set = set;
    }

    public IEnumerable<NodeData> Children
    {
      get { return this.set.Q.Select(t => new NodeData(t)).ToList(); }
    }
  }

  internal sealed class NodeData
  {
    /// <summary>The step editor's pending new entry (defaults and time) of a track.</summary>
    private sealed class Pending
    {
      public float[] Defaults;
      public TimeSpan Time;
    }

    private static readonly ConditionalWeakTable<MI, Pending> pending = new ConditionalWeakTable<MI, Pending>();
    private readonly MI track;

    public NodeData(MI track)
    {
      this.track = track;
    }

    public int Id
    {
      get { return this.track.C; }
    }

    public List<EntryTime> EntryTime
    {
      get { return this.track.S.Select(a => new EntryTime(a)).ToList(); }
    }

    public float[] EntryDefaults
    {
      get { return pending.GetOrCreateValue(this.track).Defaults; }
      set { pending.GetOrCreateValue(this.track).Defaults = value; }
    }

    public TimeSpan DefaultEntryTime
    {
      get { return pending.GetOrCreateValue(this.track).Time; }
      set { pending.GetOrCreateValue(this.track).Time = value; }
    }
  }

  internal sealed class EntryTime
  {
    private readonly JJ action;

    public EntryTime(JJ action)
    {
      this.action = action;
    }

    public int Id { get { return this.action.QP; } }
    public TimeSpan Time { get { return this.action.EP; } }
    public float Dimmer { get { return this.action.IP; } }
    public float[] Colors { get { return this.action.CP; } }
    public bool UseOldValues { get { return this.action.GP; } }
  }

  internal sealed class ProgramLuminaireData
  {
    public ProgramLuminaireData(MJ luminaire)
    {
      this.PhysicalType = luminaire.WJ;
      this.Properties = new List<SelbeZo.UI.LuminaireDataProperties> { new SelbeZo.UI.LuminaireDataProperties(luminaire) };
    }

    public List<SelbeZo.UI.LuminaireDataProperties> Properties { get; private set; }
    public SelbeZo.Data.LuminaireType PhysicalType { get; private set; }
  }

  internal sealed class ProgramControlData
  {
    public SelbeZo.Data.LuminaireType LuminaireType { get; set; }
  }

  internal sealed class NodeChangedEventArgs : EventArgs
  {
    public NodeChangedEventArgs(int nodeId)
    {
      this.NodeId = nodeId;
    }

    public int NodeId { get; private set; }
  }
}

namespace SelbeZo.UI
{
  /// <summary>
  /// Value ranges of a luminaire's steps: dimmer and colour ranges of its channels (A.TS, XP lowest
  /// and LP highest level; SP/IP/AP red, green, blue). An empty set (control groups) allows 0 to 1.
  /// </summary>
  internal sealed class LuminaireDataProperties
  {
    public LuminaireDataProperties()
    {
      this.DimmerMax = this.Red = this.Green = this.Blue = this.RedMax = this.GreenMax = this.BlueMax = 1f;
    }

    public LuminaireDataProperties(MJ luminaire) : this()
    {
      List<TS> channels = luminaire.EJ;
      if (channels.Count > 0)
      {
        this.DimmerMin = channels[0].XP;
        this.DimmerMax = channels[0].LP;
        this.Red = channels[0].SP;
        this.Green = channels[0].IP;
        this.Blue = channels[0].AP;
      }
      if (channels.Count > 3)
      {
        this.RedMin = channels[1].XP;
        this.RedMax = channels[1].LP;
        this.GreenMin = channels[2].XP;
        this.GreenMax = channels[2].LP;
        this.BlueMin = channels[3].XP;
        this.BlueMax = channels[3].LP;
      }
    }

    public float DimmerMin { get; set; }
    public float DimmerMax { get; set; }
    public float Red { get; set; }
    public float Green { get; set; }
    public float Blue { get; set; }
    public float RedMin { get; set; }
    public float RedMax { get; set; }
    public float GreenMin { get; set; }
    public float GreenMax { get; set; }
    public float BlueMin { get; set; }
    public float BlueMax { get; set; }
  }

  /// <summary>Tells whether the program runs on Mono (SelbeZo.Program is the program model's namespace).</summary>
  internal static class Program
  {
    public static bool IsRunningOnMono()
    {
      return Type.GetType("Mono.Runtime") != null;
    }
  }
}
