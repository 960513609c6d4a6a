// Stands in for Android.App.SearchManager (Mono.Android): the extra that carries a search intent's query text.
namespace Android.App
{
    public class SearchManager
    {
        public const string Query = "query";
    }
}
