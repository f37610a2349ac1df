namespace A
{
    /// <summary>
    /// Values run 0 to 20 without gaps; explicit numbers keep stored values stable when members are
    /// added or reordered.
    /// </summary>
    public enum LJ
    {
        F = 0,
        P = 1,
        J = 2,
        L = 3,
        D = 4,
        C = 5,
        S = 6,
        T = 7,
        W = 8,
        Q = 9,
        H = 10,
        O = 11,
        K = 12,
        N = 13,
        U = 14,
        FP = 15,
        PP = 16,
        JP = 17,
        MP = 18,
        XP = 19,
        LP = 20,
        // Outside the numbered range: a change event that carries no result.
        IGNORE = -1
    }
}
