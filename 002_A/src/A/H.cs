namespace A
{
    /// <summary>
    /// Explicit numbers fix the stored value of each mode.
    /// </summary>
    public enum H
    {
        StandAlone = 0,
        LxProject = 1,
        // Stand-alone projects keep their channel banks in the older, bare-value form.
        Legacy = StandAlone
    }
}
