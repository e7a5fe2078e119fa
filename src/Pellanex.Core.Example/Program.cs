/*
 * Prints an encryption round trip, a salted hash and a SQL query built from a customer search.
 * CustomerSearch declares four query lines, each under a key. Main passes the same keys to
 * UpdateFilter to set an operator and a value on each line, then appends the collected filters to
 * a SELECT as its WHERE clause.
 */
using System;
using Pellanex.Core.Query;
using Pellanex.Core.Security;

namespace Pellanex.Core.Example
{
    /// <summary>
    /// A search panel with a few lines, as an application would declare it.
    /// </summary>
    public class CustomerSearch : SearchControlBase
    {
        /// <summary>
        /// The third argument of each QueryBuilderInfo is a column under the alias c, so the query
        /// these lines filter must name Customers as c, as Main's SELECT does.
        /// </summary>
        protected override void AddQueryLines()
        {
            QueryModel.AddQueryLine(new TextQueryLineBuilder(new QueryBuilderInfo("name", "Name", "c.Name")));
            QueryModel.AddQueryLine(new NumericQueryLineBuilder(new QueryBuilderInfo("orders", "Orders", "c.OrderCount")));
            QueryModel.AddQueryLine(new BooleanQueryLineBuilder(new QueryBuilderInfo("active", "Active", "c.IsActive"), true));
            QueryModel.AddQueryLine(new DateQueryLineBuilder(new QueryBuilderInfo("since", "Customer since", "c.Created")));
        }
    }

    public static class Program
    {
        public static void Main()
        {
            // The default provider takes its key from the PKey setting of App.config.
            var crypto = new CryptoServiceProvider();
            const string text = "Meet at O'Brien's, 10:30";
            var encrypted = crypto.Encrypt(text);
            var decrypted = crypto.Decrypt(encrypted);
            Console.WriteLine("Plain text: " + text);
            Console.WriteLine("Encrypted:  " + encrypted);
            // Plain string equality is used here, so any character the round trip changes prints
            // MISMATCH.
            Console.WriteLine("Decrypted:  " + decrypted + (decrypted == text ? " (matches)" : " (MISMATCH)"));

            var salt = crypto.CreateSalt();
            Console.WriteLine("Salt:       " + salt);
            Console.WriteLine("Hash:       " + crypto.CreateSaltedHash("s3cret", salt));

            var search = new CustomerSearch();
            search.UpdateFilter("name", SqlOperators.Starts, "O'B");
            search.UpdateFilter("orders", SqlOperators.GreaterEqual, 3);
            search.UpdateFilter("active", SqlOperators.Equals, true);
            // This DateTime has Kind Unspecified and stands for midnight at the start of that day.
            search.UpdateFilter("since", SqlOperators.Greater, new DateTime(2024, 1, 1));
            var sql = SqlQueryFactory.AppendWhereClause("SELECT c.Id FROM Customers c", search.GetFilters());
            Console.WriteLine("Query:      " + sql);
        }
    }
}
