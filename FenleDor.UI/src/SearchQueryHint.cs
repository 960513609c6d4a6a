/*
 * An app start hint that also carries the text of a search query.
 */
namespace FenleDor.UI
{
    public class SearchQueryHint : AppStartHint
    {
        public SearchQueryHint(AppStartMode mode, string queryText) : base(mode)
        {
            QueryText = queryText;
        }

        public string QueryText { get; }
    }
}
