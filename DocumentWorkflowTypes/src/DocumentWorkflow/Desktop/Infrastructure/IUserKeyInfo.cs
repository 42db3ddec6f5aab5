/*
 * Exposes a settable user key string for objects that carry one.
 */
namespace DocumentWorkflow.Desktop.Infrastructure
{
    public interface IUserKeyInfo
    {
        string UserKey { get; set; }
    }
}
