/*
 * Five-valued enumeration numbered 0 to 4, with one-letter member names.
 */
namespace A
{
    public enum GS
    {
        F = 0,
        P = 1,
        J = 2,
        L = 3,
        D = 4
    }
}
