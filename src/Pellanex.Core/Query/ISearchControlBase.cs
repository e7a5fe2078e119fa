/*
 * Contract for a search control: it exposes its QueryViewModel, changes filters by field, operator
 * and value or by FilterParameter, returns them, clears, toggles and refreshes a named cache.
 */
namespace Pellanex.Core.Query
{
    public interface ISearchControlBase
    {
        QueryViewModel QueryModel { get; }

        bool UpdateFilter(string fieldname, SqlOperators searchop, object value);
        bool UpdateFilter(FilterParameter parameter);
        FilterList GetFilters();

        void Clear();

        void ToggleSearch();

        void RefreshCache(string cachename);
    }
}
