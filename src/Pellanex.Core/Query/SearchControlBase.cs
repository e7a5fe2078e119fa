using System.ComponentModel;
using System.Linq;

namespace Pellanex.Core.Query
{
    /// <summary>
    /// The base for search controls.
    /// </summary>
    public abstract class SearchControlBase : ISearchControlBase, INotifyPropertyChanged
    {
        protected abstract void AddQueryLines();

        #region  INotifyPropertyChanged Implementation
        /// <summary>
        /// Property Changed Event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyname)
        {
            PropertyChanged?.Invoke(
              this,
              new PropertyChangedEventArgs(propertyname));
        }
        #endregion 

        /// <summary>
        /// The Query Logic. This is the datacontext for the Search Control.
        /// </summary>
        private QueryViewModel _queryModel = new QueryViewModel();

        public QueryViewModel QueryModel
        {
            get { return _queryModel; }
            private set
            {
                this._queryModel = value;
                this.NotifyPropertyChanged("QueryModel");
            }
        }

        /// <summary>
        /// The search panel starts switched on.
        /// </summary>
        private bool _searchActive = true;
        public bool SearchActive
        {
            get { return _searchActive; }
            set
            {
                _searchActive = value;
                NotifyPropertyChanged("SearchActive");
            }
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public SearchControlBase()
        {
            // This is a virtual call from the base constructor. The override runs after the field
            // initializers of both classes, so QueryModel is ready, but before the derived
            // constructor body, so nothing that body sets is available yet.
            AddQueryLines();
        }

        #region Search Parameter Functions

        /// <summary>
        /// Updates the dashboard query
        /// </summary>
        /// <param name="key">A Query Key</param>
        /// <param name="searchop">An Operator</param>
        /// <param name="value">A Query Value</param>
        /// <returns>Returns true if the filter was valid and was updated; otherwise false.</returns>
        public bool UpdateFilter(string key, SqlOperators searchop, object value)
        {
            return QueryModel.UpdateQueryLine(key, searchop, value);
        }
        /// <summary>
        /// Updates the dashboard query
        /// </summary>
        /// <param name="parameter">The query parameter that is to be updated.</param>
        /// <returns>Returns true if the filter was valid and was updated; otherwise false.</returns>
        public bool UpdateFilter(FilterParameter parameter)
        {
            // The field name is passed as the lookup key, so this only finds a line whose Key
            // equals the parameter's FieldName.
            return UpdateFilter(parameter.FieldName, parameter.Operator, parameter.SearchValue);
        }

        /// <summary>
        /// Gets all the valid filters.
        /// </summary>
        /// <returns>The List of Search Parameters.</returns>
        public FilterList GetFilters()
        {
            // Passes a copy of the collection as it stands now. The lines themselves are shared,
            // not copied.
            return QueryFactory.CreateFilters(QueryModel.QueryLines
                                                             .ToList());
        }

        /// <summary>
        /// Clears all the queries.
        /// </summary>
        public void Clear()
        {
            QueryModel.ClearQueries();
        }

        /// <summary>
        /// Toggles the Query View On or Off.
        /// </summary>
        public void ToggleSearch()
        {
            // Goes through the setter so that the change of SearchActive is announced.
            SearchActive = !_searchActive;
        }
        #endregion

        #region Cache Refresh
        /// <summary>
        /// Refreshes the Specific Cache.
        /// </summary>
        /// <param name="cachename">The Cache</param>
        public virtual void RefreshCache(string cachename)
        { }
        #endregion

    }
}
