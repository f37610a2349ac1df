/*
 * Three-valued enumeration numbered 0 to 2, with one-letter member names.
 */
namespace A
{
    public enum CJ
    {
        F = 0,
        P = 1,
        J = 2
    }
}
