namespace Pellanex.Core.Query
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;


    /// <summary>
    /// Represents one line on the search param grid.
    /// </summary>
    public class QueryLine : INotifyPropertyChanged
    {
        #region Constants
        /// <summary>
        /// Null like item.
        /// </summary>
        public const string ALL_TEXT = "All";
        #endregion

        #region Private Members
        private SqlOperators _selectedOperator;
        private string _title;
        private object _searchValue;
        /// <summary>
        /// Starts empty, and CreateOperators appends to it rather than replacing it, so calling
        /// that method twice lists every operator twice.
        /// </summary>
        private List<ComboQueryItem> _operators = new List<ComboQueryItem>();
        private IList _items;
        #endregion

        #region Properties
        /// <summary>
        /// A unique key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The name of the field in the database.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// The title of the field in the user interface.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                NotifyPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Default Value that is used  when the query is restored to default state.
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// Indicates if the Query Line is active.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// The Operator that is used in the Field Query.
        /// </summary>
        public List<ComboQueryItem> Operators
        {
            get
            {
                return _operators;
            }
            set
            {
                _operators = value;
                NotifyPropertyChanged("Operators");
            }
        }

        /// <summary>
        /// The Selected Operator by the user.
        /// </summary>
        public SqlOperators SelectedOperator
        {
            get { return _selectedOperator; }
            set
            {
                _selectedOperator = value;
                NotifyPropertyChanged("SelectedOperator");
            }
        }

        /// <summary>
        /// The Default Selected Operator.
        /// </summary>
        public SqlOperators DefaultOperator { get; set; }

        /// <summary>
        /// Indicates that Null value is valid.
        /// </summary>
        public bool CheckForNull { get; set; }

        /// <summary>
        /// Items that are used in the combo box.
        /// </summary>
        public IList Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                NotifyPropertyChanged("Items");
            }
        }

        /// <summary>
        /// The Display path of the combo items.
        /// </summary>
        public string DisplayPath { get; set; }

        /// <summary>
        /// The member path of the combo items.
        /// </summary>
        public string MemberPath { get; set; }

        /// <summary>
        /// The Search Control Template type.
        /// </summary>
        public QueryLineType TemplateType { get; set; }

        /// <summary>
        /// The value that is searched for.
        /// </summary>
        public object SearchValue
        {
            get { return _searchValue; }
            set
            {
                _searchValue = value;
                NotifyPropertyChanged("SearchValue");
            }
        }
        #endregion

        #region Default Constructor
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public QueryLine()
        {

        }
        #endregion

        #region General Helper Functions
        /// <summary>
        /// Creates a default operator list.
        /// </summary>
        public void CreateOperators()
        {
            // The operator set depends on TemplateType, so TemplateType must be set before this is
            // called.
            var list = EnumHelper.GetOperators(TemplateType);

            foreach (Enum enm in list)
            {
                string description = EnumHelper.GetEnumDescription(enm);
                // Operators are matched by member name, so each name in the returned list must
                // also exist in SqlOperators.
                SqlOperators sqlOp = EnumHelper.GetSqlOperatorByName(enm.ToString());
                Operators.Add(new ComboQueryItem(sqlOp, description));
            }

            SetDefaultOperator();
        }

        private void SetDefaultOperator()
        {
            // An explicit DefaultOperator is kept, and only the DEFAULT placeholder is replaced by
            // the first listed operator. With no operators it stays DEFAULT.
            if (Operators != null &&
                Operators.Count > 0 &&
                DefaultOperator == SqlOperators.DEFAULT)
            {
                DefaultOperator = (SqlOperators)Operators[0].Select;
            }

            // Any operator the user had already selected is overwritten here.
            SelectedOperator = DefaultOperator;
        }

        /// <summary>
        /// Clears the value in the Search Line.
        /// </summary>
        public void Clear()
        {
            SelectedOperator = DefaultOperator;
            SearchValue = DefaultValue;
        }

        /// <summary>
        /// Refresh search value and the operator.
        /// </summary>
        public void Refresh()
        {
            // Raises change notifications without changing any value, so bindings re-read values
            // that were altered in place.
            NotifyPropertyChanged("SearchValue");
            NotifyPropertyChanged("SelectedOperator");
        }
        #endregion 

        #region Create Filter Functions
        /// <summary>
        /// Creates a Data Filter that is used in the SQL Data Search.
        /// </summary>
        /// <returns>A Filter Parameter</returns>
        public virtual Filter CreateFilter()
        {
            return new Filter(FieldName, SelectedOperator, SearchValue);
        }

        /// <summary>
        /// Checks for valid null value.
        /// </summary>
        /// <returns>Returns true if the filter has valid null value.</returns>
        public bool CheckForNullValid()
        {
            // What counts as null depends on the template: Number accepts 0, Boolean accepts false
            // but not null, and the others accept null, empty text or, for List, the All entry.
            // For Boolean, SearchValue must be null or a bool, or the cast throws.
            if (TemplateType == QueryLineType.Number )
                return IntValueIsZero();
            else if (TemplateType == QueryLineType.Boolean)
                return SearchValue != null && !(bool)SearchValue;
            else
                return SearchValueIsNull;
        }

        /// <summary>
        /// Checks that the SearchValue is null, or it is string then empty or 'All'.
        /// </summary>
        public bool SearchValueIsNull 
        {
            get { return SearchValueIsEmpty() || SearchValueAllSelected(); } 
        }

        /// <summary>
        /// Checks that the SearchValue is null, or it is a string value then empty.
        /// </summary>
        /// <returns>True if the value is null or empty.</returns>
        private bool SearchValueIsEmpty()
        {
            // Uses the text form, so a value whose ToString is empty counts as empty, while a
            // string of spaces does not.
            return string.IsNullOrEmpty(SearchValue?.ToString());
        }

        /// <summary>
        /// Checks whether the Search Value is validly selected as All.
        /// </summary>
        /// <returns>True if all are selected.</returns>
        private bool SearchValueAllSelected()
        {
            if (TemplateType != QueryLineType.List)
                return false;

            // On a list, both the All text and an item value of 0 mean no selection.
            return StringValueIsAll() || IntValueIsZero();
        }

        /// <summary>
        /// Checks that the SearchValue is a value 0.
        /// </summary>
        /// <returns>True if the value is 0.</returns>
        private bool IntValueIsZero()
        {
            int retVal;

            // TryParse allows surrounding spaces, a sign and leading zeros, so " 0", "-0" and "00"
            // all count as zero, and a double 0.0 formats as "0" and counts too. "0.5" does not
            // parse.
            return Int32.TryParse(SearchValue?.ToString(), out retVal) &&
                    retVal == 0;
        }

        /// <summary>
        /// Checks that the value is a string with a value 'All'.
        /// </summary>
        /// <returns>True if the value is a string and its value is 'All'.</returns>
        private bool StringValueIsAll()
        {
            // Only a string can match, and the comparison is case-sensitive, so "all" does not
            // match.
            return (SearchValue as string) == ALL_TEXT;
        }

        /// <summary>
        /// Creates a Filter parameter that has a null type value, for the purposes of certain SQL Queries.
        /// </summary>
        /// <returns>A Null Filter.</returns>
        public virtual Filter CreateNullFilter()
        {
            // Keeps the field and the selected operator but drops SearchValue.
            return new Filter(FieldName, SelectedOperator, null);
        }
        #endregion 

        #region INotifyPropertyChanged Implementation
        /// <summary>
        /// Property Changed Event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Internal, so only code in this assembly can raise PropertyChanged for a line.
        /// </summary>
        internal void NotifyPropertyChanged(string propertyname)
        {
            PropertyChanged?.Invoke(
              this,
              new PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
