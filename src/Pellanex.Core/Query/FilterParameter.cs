/*
 * Provides two forms of one filter request. The generic form names the field with a lambda over C,
 * and the other form names it with a string. Both carry an operator and a search value, and the
 * private parameterless constructors mean outside code can only build them through the
 * three-argument constructors.
 */
using System;
using System.Linq.Expressions;

namespace Pellanex.Core.Query
{
    public class FilterParameter<C>
    {
        public Expression<Func<C, object>> Field { get; set; }
        public SqlOperators Operator { get; set; }
        public object SearchValue { get; set; }

        private FilterParameter()
        {
        }

        public FilterParameter(Expression<Func<C, object>> field, SqlOperators op, object searchvalue)
        {
            Field = field;
            Operator = op;
            SearchValue = searchvalue;
        }
    }

    public class FilterParameter
    {
        public string FieldName { get; set; }
        public SqlOperators Operator { get; set; }
        public object SearchValue { get; set; }

        private FilterParameter()
        {
        }

        public FilterParameter(string fieldname, SqlOperators op, object searchvalue)
        {
            FieldName = fieldname;
            Operator = op;
            SearchValue = searchvalue;
        }
    }
}
