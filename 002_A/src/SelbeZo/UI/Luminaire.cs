using System.Collections.Generic;
using System.Linq;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// A luminaire node (A.MJ in A.PP) as the panels read it: its type, colour option, dimming and
  /// channels (A.TS: XP lowest and LP highest level, SP/IP/AP red, green, blue as fractions).
  /// </summary>
  internal sealed partial class Luminaire
  {
    private readonly int id;

    public Luminaire(int id)
    {
      this.id = id;
    }

    private MJ Data { get { return PP.JM.TM(this.id); } }

    public int ID { get { return this.id; } }
    public LuminaireType LuminaireType { get { return this.Data.WJ; } }
    public LuminaireType Type { get { return this.Data.WJ; } }
    public LuminaireColorOption ColorOption { get { return this.Data.myLuminaireColorOption; } }
    public bool Dimmable { get { return PP.JM.LT(this.id); } }

    public List<Channel> Channels
    {
      get { return this.Data.EJ.Select(c => new Channel(c)).ToList(); }
    }

    internal sealed class Channel
    {
      private readonly TS color;

      public Channel(TS color)
      {
        this.color = color;
      }

      public LuminaireSpecification GetSpecification()
      {
        return new LuminaireSpecification(this.color);
      }
    }
  }

  /// <summary>A channel's ranges: dimming as fractions, colours as 0..255.</summary>
  internal sealed class LuminaireSpecification
  {
    public LuminaireSpecification(TS color)
    {
      this.MinDimming = color.XP;
      this.MaxDimming = color.LP;
      this.Red = ToByte(color.SP);
      this.Green = ToByte(color.IP);
      this.Blue = ToByte(color.AP);
      this.MaxRed = this.MaxGreen = this.MaxBlue = 255;
    }

    private static int ToByte(float value)
    {
      return (int)System.Math.Round(value * 255);
    }

    public float MinDimming { get; set; }
    public float MaxDimming { get; set; }
    public int Red { get; set; }
    public int Green { get; set; }
    public int Blue { get; set; }
    public int MinRed { get; set; }
    public int MaxRed { get; set; }
    public int MinGreen { get; set; }
    public int MaxGreen { get; set; }
    public int MinBlue { get; set; }
    public int MaxBlue { get; set; }
  }
}
