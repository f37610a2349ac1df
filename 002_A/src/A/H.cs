namespace A
{
    /// <summary>
    /// Explicit numbers fix the stored value of each mode.
    /// </summary>
    public enum H
    {
        StandAlone = 0,
        LxProject = 1
    }
}
