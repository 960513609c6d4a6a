using FenleDor.Data;

namespace FenleDor.UI
{
    public partial class AppState
    {
        public User User { get; private set; }

        /// <summary>
        /// Also makes the user the current one for code that reads User.Current.
        /// </summary>
        public void SetUser(User user)
        {
            User = user;
            User.Current = user;
        }
    }
}
