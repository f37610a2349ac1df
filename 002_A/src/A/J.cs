/*
 * Contract whose implementers supply one parameterless void method, PJP.
 */
namespace A
{
    public interface J
    {
        void PJP();
    }
}
