/*
 * Connected ERP system; Standalone is 255, apart from the 0 to 3 systems.
 */
namespace DocumentWorkflow.Types
{
    public enum ErpSystem
    {
        XL = 0,
        Optima = 1,
        Altum = 2,
        CEE = 3,
        Standalone = 255
    }
}
