namespace FenleDor.Data
{
    public interface IUserStore
    {
        /// <summary>
        /// The signed-in user, null when nobody is signed in.
        /// </summary>
        User GetCurrentUser();

        System.Threading.Tasks.Task PersistUserAsync(User user);
    }
}
