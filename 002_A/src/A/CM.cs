/*
 * Days as bit values from Monday 1 to Sunday 64; All is 127, Weekend is 32 + 64 and Weekdays is 1
 * + 2 + 4 + 8 + 16.
 */
namespace A
{
    public enum CM
    {
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64,
        All = 127,
        Weekend = 96,
        Weekdays = 31
    }
}
