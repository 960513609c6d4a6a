namespace FenleDor.Globalization
{
    /// <summary>
    /// Translates the app's messages (gettext style: the English message is the key).
    /// </summary>
    public interface ICatalog
    {
        string GetString(string text);

        string GetString(string text, params object[] args);

        string GetPluralString(string text, string pluralText, long n);
    }
}
