/*
 * Reflection helpers over enums used by query lines: they pick the operator set for a query line
 * type, read display text from Display or Description attributes, and find an enum member by its
 * name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Pellanex.Core.Query
{
    public class EnumHelper
    {
        /// <summary>
        /// Returns every member of the operator enum that matches the line type; any other line
        /// type gives null.
        /// </summary>
        public static IEnumerable GetOperators(QueryLineType type)
        {
            switch (type)
            {
                case QueryLineType.Text:
                    return Enum.GetValues(typeof(StringOperators)).Cast<StringOperators>();
                case QueryLineType.Number:
                    return Enum.GetValues(typeof(IntOperators)).Cast<IntOperators>();
                case QueryLineType.DateTime:
                    return Enum.GetValues(typeof(DateOperators)).Cast<DateOperators>();
                case QueryLineType.Boolean:
                    return Enum.GetValues(typeof(BooleanOperators)).Cast<BooleanOperators>();
                case QueryLineType.List:
                    return Enum.GetValues(typeof(ComboOperators)).Cast<ComboOperators>();
            }

            return null;
        }

        /// <summary>
        /// Finds the enum field named by value.ToString() and returns the Name of its first
        /// DisplayAttribute, or the plain member name when the field has no such attribute.
        /// </summary>
        public static string GetDisplayValue(object value)
        {
            var fieldInfo = value.GetType().GetField(value.ToString());

            var attribs = fieldInfo.GetCustomAttributes(
              typeof(DisplayAttribute), false) as DisplayAttribute[];

            if (attribs != null)
            {
                return attribs.Length > 0 ? attribs[0].Name : value.ToString();
            }

            return fieldInfo.Name;
        }

        /// <summary>
        /// Performs the same lookup for DescriptionAttribute and falls back to the member name when
        /// none is present.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            var descriptionAttributes = value.GetType().
                                              GetField(value.ToString()).GetCustomAttributes(
                                                                                             typeof(DescriptionAttribute),
                                                                                             false) as
                                            DescriptionAttribute[];
            if (descriptionAttributes.Length > 0)
            {
                return descriptionAttributes[0].Description;
            }
            return value.ToString();
        }

        /// <summary>
        /// Compares each member name with string.CompareTo, which uses the current culture, and
        /// returns the first member that compares equal, or null when none does.
        /// </summary>
        public static Enum GetSqlValue(string enumName, Type enumType)
        {
            foreach (Enum v in Enum.GetValues(enumType))
            {
                if (v.ToString().CompareTo(enumName) == 0)
                {
                    return v;
                }
            }

            return null;
        }

        /// <summary>
        /// An unknown name makes the cast fail with an exception, because the null result cannot be
        /// converted to the enum.
        /// </summary>
        public static SqlOperators GetSqlOperatorByName(string enumname)
        {
            return (SqlOperators)GetSqlValue(enumname, typeof(SqlOperators));
        }
    }
}
