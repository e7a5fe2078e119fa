namespace Pellanex.Core.Query
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.ComponentModel;

    /// <summary>
    /// The Query Search User Interface Manager.
    /// </summary>
    public class QueryViewModel : INotifyPropertyChanged
    {
        #region  INotifyPropertyChanged Implementation
        /// <summary>
        /// Property Changed Event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyname)
        {
          this.PropertyChanged?.Invoke(
            this,
            new PropertyChangedEventArgs(propertyname));
        }
        #endregion 

        #region Properties
        /// <summary>
        /// The query lines that make up the search.
        /// </summary>
        public ObservableCollection<QueryLine> _queryLines = new ObservableCollection<QueryLine>();

        /// <summary>
        /// The query lines that make up the search.
        /// </summary>
        public ObservableCollection<QueryLine> QueryLines
        {
            get { return _queryLines; }
            private set
            {
                // Replacing the collection raises QueryLines so bindings move to the new instance.
                this._queryLines = value;
                this.NotifyPropertyChanged("QueryLines");
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Adds a new Query 
        /// </summary>
        /// <param name="builder">The builder that creates the Query Line.</param>
        public void AddQueryLine(IQueryLineBuilder builder)
        {
            // Keys are not checked for uniqueness. With duplicate keys, only the first such line
            // is reachable through FindQueryLine.
            _queryLines.Add(builder.GetResult());
        }

        /// <summary>
        /// Updates a query to a specific value.
        /// </summary>
        /// <param name="key">A Query Line Key.</param>
        /// <param name="searchop">An Operator.</param>
        /// <param name="value">A Query Value.</param>
        /// <returns>True if the Query Line was found and updated.</returns>
        public bool UpdateQueryLine(string key, SqlOperators searchop, object value)
        {
            QueryLine qline = FindQueryLine(key);

            if (qline != null)
            {
                // Operator and value are set one after the other, so listeners get two
                // notifications and can see the new operator with the old value in between.
                qline.SelectedOperator = searchop;
                qline.SearchValue = value;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds A Query Line.
        /// </summary>
        /// <param name="key">Query Line Key.</param>
        /// <returns>The Query Line or null.</returns>
        public QueryLine FindQueryLine(string key)
        {
            // Exact, case-sensitive match on Key. Returns null when no line matches.
            return this._queryLines.Where(q => q.Key == key).FirstOrDefault();
        }


        /// <summary>
        /// Clears all the queries.
        /// </summary>
        public void ClearQueries()
        {
            // Resets each line to its default operator and value. No line is removed.
            foreach (var queryLine in this._queryLines)
                queryLine.Clear();
        }
        #endregion

    }
}
