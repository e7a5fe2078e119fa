/*
 * Turns a nullable boolean search value into a filter whose operator depends on whether that value
 * is true or false, while the filter always compares against the value fixed at construction.
 */
namespace Pellanex.Core.Query
{
    public class ConditionalQueryLine : QueryLine
    {
        private readonly bool? conditionalValue;
        private readonly SqlOperators trueOperator;
        private readonly SqlOperators falseOperator;

        public ConditionalQueryLine(bool? value, SqlOperators trueoperator, SqlOperators falseoperator)
        {
            conditionalValue = value;
            trueOperator = trueoperator;
            falseOperator = falseoperator;
        }

        public override Filter CreateFilter()
        {
            // No filter is produced when no search value is set or the chosen operator is DEFAULT.
            if (SearchValue != null && GetLambdaOperator() != SqlOperators.DEFAULT)
            {
                return new Filter(FieldName, GetLambdaOperator(), conditionalValue);
            }

            return null;
        }

        /// <summary>
        /// Null gives DEFAULT, false gives the false operator and true the true operator; unboxing
        /// to bool throws if SearchValue holds anything other than a bool.
        /// </summary>
        private SqlOperators GetLambdaOperator()
        {
            if (SearchValue == null)
            {
                return SqlOperators.DEFAULT;
            }

            if ((bool)SearchValue == false)
            {
                return falseOperator;
            }
            return trueOperator;
        }

        /// <summary>
        /// This line type never contributes a null-check filter.
        /// </summary>
        public override Filter CreateNullFilter()
        {
            return null;
        }
    }
}
