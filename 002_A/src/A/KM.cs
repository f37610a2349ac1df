/*
 * Internal contract whose single method F takes one int value.
 */
namespace A
{
    internal interface KM
    {
        void F(int value);
    }
}
