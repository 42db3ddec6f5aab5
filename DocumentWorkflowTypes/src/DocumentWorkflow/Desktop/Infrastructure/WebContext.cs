/*
 * Holds the signed-in user for the whole process; only code in the same assembly can replace it,
 * through SetUser.
 */
using DocumentWorkflow.Desktop.Model;

namespace DocumentWorkflow.Desktop.Infrastructure
{
    public static class WebContext
    {
        public static UserData CurrentUser { get; private set; }

        internal static void SetUser(UserData user)
        {
            CurrentUser = user;
        }
    }
}
