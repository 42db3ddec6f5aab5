/*
 * Which scroll bars to show; Both, 3, equals Horizontal plus Vertical numerically.
 */
namespace DocumentWorkflow.Types
{
    public enum ScrollBarsType
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Both = 3,
    }
}
