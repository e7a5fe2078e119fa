/*
 * Builds filters from query lines and turns a filter list into an expression-tree predicate over
 * T. CreateDbQuery groups the filters by property name and combines the filters within each
 * property through CreateColumnExpression. It then joins the property groups with AndAlso. Each
 * single filter becomes a comparison or a string method call on the property, with its value
 * parsed from text into the property's type. A separate helper maps arbitrary rows into combo
 * items by reading two properties via reflection.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;

namespace Pellanex.Core.Query
{
    public static class QueryFactory
    {

        /// <summary>
        /// Each line can yield up to two filters: its own filter when it has a search value, and a
        /// null-check filter when CheckForNull is set and the line accepts it. Both results are
        /// added to the list exactly as returned.
        /// </summary>
        public static FilterList CreateFilters(IEnumerable<QueryLine> queries)
        {
            var list = new FilterList();

            foreach (var query in queries)
            {
                /* add filter */
                if (!query.SearchValueIsNull)
                {
                    list.Add(query.CreateFilter());
                }

                if (query.CheckForNull && query.CheckForNullValid())
                {
                    list.Add(query.CreateNullFilter());
                }
            }

            return list;
        }

        /// <summary>
        /// Both properties are looked up on each row's runtime type, so mixed row types work. A
        /// missing property gives a null value or an empty display string rather than an exception,
        /// and a null display value also becomes an empty string.
        /// </summary>
        public static List<ComboQueryItem> CreateComboItems(IList list, string memberpath, string displaypath)
        {
            List<ComboQueryItem> items = new List<ComboQueryItem>();

            foreach (var row in list)
            {
                var rowvaluemember = row.GetType().GetProperty(memberpath);
                var rowdisplaymember = row.GetType().GetProperty(displaypath);

                var rowvalue = rowvaluemember?.GetValue(row);
                var rowdisplay = rowdisplaymember?.GetValue(row);
                var rowdisplaystring = rowdisplay == null ? string.Empty : rowdisplay.ToString();

                items.Add(new ComboQueryItem(rowvalue, rowdisplaystring));
            }

            return items;
        }

        /// <summary>
        /// Entity Framework Expression search function.
        /// This function will reconstitute the filters into an in memory lambda function.
        /// </summary>
        public static Expression<Func<T, bool>> CreateDbQuery<T>(IList<Filter> filters)
        {
            // With no filters the predicate accepts every row.
            if (filters == null || filters.Count == 0)
            {
                return x => true;
            }

            // One parameter instance is shared by every subexpression, because the lambda body
            // must refer to the same ParameterExpression that the lambda declares.
            ParameterExpression param = Expression.Parameter(typeof(T), "t");
            return Expression.Lambda<Func<T, bool>>(CreateFullExpression<T>(param, filters), param);
        }

        private static Expression CreateFullExpression<T>(ParameterExpression param, IList<Filter> filters)
        {
            Expression fullExpression = null;
            // A single filter needs no grouping and is used directly.
            if (filters.Count == 1)
            {
                fullExpression = CreateExpression<T>(param, filters[0]);
            }
            else
            {
                // Works on a copy, so removing processed filters does not change the caller's
                // list.
                filters = filters.ToList();
                // Groups are taken in order of first appearance. For example, A=1, B=2, A=3 give
                // (A=1 Or A=3) AndAlso (B=2).
                while (filters.Count > 0)
                {
                    var currentFilter = filters[0];
                    var sublist = filters.Where(f => f.PropertyName == currentFilter.PropertyName).ToList();
                    var subexpression = CreateColumnExpression<T>(param, sublist);

                    //combine with other criteria
                    if (fullExpression == null)
                    {
                        fullExpression = subexpression;
                    }
                    else
                    {
                        fullExpression = Expression.AndAlso(fullExpression, subexpression);
                    }

                    //remove sublist
                    foreach (var sub in sublist)
                    {
                        // All of the current property's filters leave the copy, so the next pass
                        // starts at the first filter on another property and the loop ends once
                        // every property has been handled.
                        filters.Remove(sub);
                    }
                }
            }

            return fullExpression;
        }

        private static Expression CreateColumnExpression<T>(ParameterExpression param, List<Filter> filters)
        {
            //apply OR to same property filters
            List<Expression> orcriteria = new List<Expression>();

            foreach (var detailFilter in filters)
            {
                orcriteria.Add(CreateExpression<T>(param, detailFilter));
            }

            Expression orexpression = null;
            // If the running expression has the same node type as the next criterion, or is
            // already an Or, the two are joined with Or; otherwise they are joined with AndAlso.
            // Example: Price >= 10 then Price <= 20 differ in node type and form a range joined by
            // AndAlso, while Name = "a" then Name = "b" are both Equal and are joined with Or.
            foreach (var criteria in orcriteria)
            {
                if (orexpression == null)
                {
                    orexpression = criteria;
                }
                else if (orexpression.NodeType == criteria.NodeType || orexpression.NodeType == ExpressionType.Or)
                {
                    orexpression = Expression.Or(orexpression, criteria);
                }
                else if (orexpression.NodeType != criteria.NodeType)
                {
                    orexpression = Expression.AndAlso(orexpression, criteria);
                }
            }

            return orexpression;
        }

        /// <summary>
        /// Create an individual property lambda expression.
        /// </summary>
        private static Expression CreateExpression<T>(ParameterExpression param, Filter filter)
        {
            //create property expression
            var member = Expression.Property(param, filter.PropertyName);

            // Both branches convert the constant to the member's exact type, because Expression
            // comparisons need operands of identical type, including nullable forms.
            UnaryExpression constant;

            //create constant expression
            if (filter.Value != null)
            {
                // The value is always turned into text and parsed back, so any typed value passes
                // through its ToString form first.
                constant = GetMemberTypeExpression(member.Type, filter.Value.ToString());
            }
            else
            {
                // A null value becomes a typed null constant, for example so that Equals tests the
                // property for null.
                constant = GetNullTypeExpression(member.Type);
            }

            return CreateFinalExpression(filter.Operation, member, constant);
        }

        private static UnaryExpression GetNullTypeExpression(Type t)
        {
            return Expression.Convert(Expression.Constant(null), t);
        }

        /// <summary>
        /// Parses the text with the Parse method of each listed type, which throws on text it
        /// cannot read. Any other member type receives the raw string converted to it, which suits
        /// string properties.
        /// </summary>
        private static UnaryExpression GetMemberTypeExpression(Type t, string filtervalue)
        {
            if (t == typeof(int) || t == typeof(int?))
            {
                return (Expression.Convert(Expression.Constant(int.Parse(filtervalue)), t));
            }

            if (t == typeof(DateTime) || t == typeof(DateTime?))
            {
                return (Expression.Convert(Expression.Constant(DateTime.Parse(filtervalue)), t));
            }

            if (t == typeof(Guid) || t == typeof(Guid?))
            {
                return (Expression.Convert(Expression.Constant(Guid.Parse(filtervalue)), t));
            }

            if (t == typeof(bool) || t == typeof(bool?))
            {
                return (Expression.Convert(Expression.Constant(bool.Parse(filtervalue)), t));
            }

            if (t == typeof(decimal) || t == typeof(decimal?))
            {
                return (Expression.Convert(Expression.Constant(decimal.Parse(filtervalue)), t));
            }

            if (t == typeof(double) || t == typeof(double?))
            {
                return (Expression.Convert(Expression.Constant(double.Parse(filtervalue)), t));
            }

            return (Expression.Convert(Expression.Constant(filtervalue), t));
        }

        /// <summary>
        /// Maps the operator to a binary comparison or, for the text operators, to a string method
        /// call on the member, with NotContains wrapping Contains in Not. Any other operator,
        /// DEFAULT included, yields null.
        /// </summary>
        private static Expression CreateFinalExpression(SqlOperators operation, MemberExpression member,
          UnaryExpression constant)
        {
            switch (operation)
            {
                case SqlOperators.Equals:
                    return Expression.Equal(member, constant);
                case SqlOperators.Greater:
                    return Expression.GreaterThan(member, constant);
                case SqlOperators.GreaterEqual:
                    return Expression.GreaterThanOrEqual(member, constant);
                case SqlOperators.Lesser:
                    return Expression.LessThan(member, constant);
                case SqlOperators.LessEqual:
                    return Expression.LessThanOrEqual(member, constant);
                case SqlOperators.Contains:
                    return Expression.Call(member, containsMethod, constant);
                case SqlOperators.NotContains:
                    var notContainsExpression = Expression.Call(member, containsMethod, constant);
                    return Expression.Not(notContainsExpression);
                case SqlOperators.Starts:
                    return Expression.Call(member, startsWithMethod, constant);
                case SqlOperators.Ends:
                    return Expression.Call(member, endsWithMethod, constant);
                case SqlOperators.NotEqual:
                    return Expression.NotEqual(member, constant);
            }

            return null;
        }

        /// <summary>
        /// Method handles for the single-string-argument overloads, resolved once. They can only be
        /// called on a member whose type is string.
        /// </summary>
        static readonly MethodInfo containsMethod = typeof(string).GetMethod("Contains", new[] { typeof(string) });
        static readonly MethodInfo startsWithMethod = typeof(string).GetMethod("StartsWith", new[] { typeof(string) });
        static readonly MethodInfo endsWithMethod = typeof(string).GetMethod("EndsWith", new[] { typeof(string) });
    }
}
