namespace SelbeZo.Output.Data
{
    /// <summary>
    /// A holds control information that can be applied to a luminaire or a group
    /// Multiple inheritance not supported in c#.. this was made a class that gets inherited
    /// </summary>
    public class ControllableData
    {
    }
}
