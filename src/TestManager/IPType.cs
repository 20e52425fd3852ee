/*
 * Value type codes: void, string, real, and vectors of reals or strings.
 */
namespace LORREVEX.Framework.TestManager
{
    public enum IPType
    {
        Void = 0,
        String = 1,
        Real = 2,
        RealVector = 3,
        StringVector = 4
    }
}
