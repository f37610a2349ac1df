/*
 * Two-valued enumeration with F as 0 and P as 1.
 */
namespace A
{
    public enum HC
    {
        F = 0,
        P = 1
    }
}
