/*
 * Decodes one byte into a GS kind and a value by testing bit patterns in a fixed order, or holds a
 * kind and value given directly.
 */
namespace A
{
  public sealed class YS
  {
    private GS kind;
    private byte value;

    public YS(byte code)
    {
      // This test comes first so that 254 and 255 both become D with 255; otherwise 254 would fall
      // through to the final branch and get 0.
      if ((code & 254) == 254)
      {
        this.kind = GS.D;
        this.value = byte.MaxValue;
      }
      else if ((code & 128) == 0)
      {
        this.kind = GS.F;
        // Drops bit 0 and keeps the next six bits; for example, 74 gives 37.
        this.value = (byte) ((int) code >> 1 & 63);
      }
      else if ((code & 224) == 128)
      {
        this.kind = GS.J;
        this.value = (byte) ((int) code >> 1 & 31);
      }
      else
      {
        this.kind = GS.D;
        this.value = (byte) 0;
      }
    }

    public YS(byte value, GS kind)
    {
      this.value = value;
      this.kind = kind;
    }

    public GS Kind
    {
      get { return this.kind; }
    }

    public byte Value
    {
      get { return this.value; }
    }
  }
}
