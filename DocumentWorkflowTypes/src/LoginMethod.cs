/*
 * Ways to log in, grouped per ERP system with most having a domain variant, plus the native pair.
 */
namespace DocumentWorkflow.Types
{
    public enum LoginMethod
    {
        XL = 0,
        XLDomain = 1,
        Native = 2,
        NativeDomain = 3,
        Optima = 4,
        OptimaDomain = 5,
        Altum = 6,
        AltumDomain = 7,
        AltumExternal = 8,
        CEE = 9
    }
}
