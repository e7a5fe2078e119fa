/*
 * Tests helpers from Pellanex.Core: environment registration in ApplicationSettings, byte-size
 * text, delimited text from a table of strings, date-range names and the positive-only IdList. The
 * environment test uses its own IApplicationEnvironment, whose activation task can be made to
 * fail, to see how SetEnvironment reports each kind of failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Pellanex.Core.Query;
using Pellanex.Core.Settings;
using Xunit;

namespace Pellanex.Core.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// Test double for an environment. Activate records that it ran and returns Activation,
        /// which a test can swap for a faulted task.
        /// </summary>
        private class TestEnvironment : IApplicationEnvironment
        {
            public bool Activated { get; private set; }
            public Task Activation { get; set; } = Task.CompletedTask;
            public string EnvironmentName => "Test";
            public string CoreDbConnection => "core";
            public string ProjectDbConnection => "project";
            public string StorageConnection => "storage";

            public Task Activate()
            {
                Activated = true;
                return Activation;
            }
        }

        [Fact]
        public async Task SetEnvironment_ActivatesAndServesTheEnvironment()
        {
            var env = new TestEnvironment();

            // SetEnvironment calls Activate and awaits it; afterwards ApplicationSettings serves
            // this environment's connection strings.
            await ApplicationSettings.SetEnvironment(env);

            Assert.True(env.Activated);
            Assert.Equal("core", ApplicationSettings.CoreDbConnection);
            // A null environment, an EmptyEnvironment and a faulted activation each surface as
            // their own exception type. The TimeoutException comes through as thrown, not wrapped.
            await Assert.ThrowsAsync<ArgumentNullException>(() => ApplicationSettings.SetEnvironment(null));
            await Assert.ThrowsAsync<NotImplementedException>(() => ApplicationSettings.SetEnvironment(new EmptyEnvironment()));
            var failing = new TestEnvironment { Activation = Task.FromException(new TimeoutException()) };
            await Assert.ThrowsAsync<TimeoutException>(() => ApplicationSettings.SetEnvironment(failing));
        }

        /// <summary>
        /// Each case sits at a unit boundary. 1023 stays in bytes. 1536 is 1.5 KB and 0x180000 is
        /// 1.5 MB, both shown rounded to 2. 0x60000000 (1.5 GB) and 0x6000000000000 (1.5 PB) keep
        /// one decimal. 0x2000000000000000 is 2 to the 61st, which is 2 EB.
        /// </summary>
        [Theory]
        [InlineData(1023L, "1023 Bytes")]
        [InlineData(1536L, "2 KB")]
        [InlineData(0x180000L, "2 MB")]
        [InlineData(0x60000000L, "1.5 GB")]
        [InlineData(0x50000000000L, "5 TB")]
        [InlineData(0x6000000000000L, "1.5 PB")]
        [InlineData(0x2000000000000000L, "2 EB")]
        public void BytesToSize_PicksUnitByThreshold(long bytes, string expected)
        {
            // Invariant culture makes the decimal separator a dot, which the expected 1.5 strings
            // need.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal(expected, StringConvertors.BytesToSize(bytes));
        }

        [Fact]
        public void Table_ToSeparatedText_QuotesOnlyWhereNeeded()
        {
            IList<IList<string>> table = new List<IList<string>>
            {
                new List<string> { "plain", "a;b", "\"q\"", "in\"side" },
                new List<string> { "line\nbreak", null, "", "end" }
            };

            // Cells holding the separator or a line break are quoted, and "q", wrapped in quotes,
            // is quoted with its quotes doubled. in"side, with a quote only in the middle, is
            // written as it is. Null and empty cells become empty fields. Rows are joined by
            // Environment.NewLine, with none after the last row.
            var text = table.ToString(';');

            Assert.Equal("plain;\"a;b\";\"\"\"q\"\"\";in\"side" + Environment.NewLine + "\"line\nbreak\";;;end", text);
        }

        [Fact]
        public void Table_OneBlankCell_IsQuoted()
        {
            IList<IList<string>> table = new List<IList<string>> { new List<string> { null } };

            // A row whose only cell is null comes out as two quotes rather than an empty line.
            Assert.Equal("\"\"", table.ToString(','));
        }

        [Fact]
        public void DateList_RangeName_SpansFirstToLastDay()
        {
            var early = new DateTime(2024, 3, 1, 18, 0, 0);
            var late = new DateTime(2024, 3, 9);
            // The dates are out of order and early has a time of day. The range name still uses
            // the earliest and latest dates, in short date form.
            var list = new[] { late, early, new DateTime(2024, 3, 5) }.ToDateList();

            Assert.Equal(early.ToShortDateString() + " - " + late.ToShortDateString(), list.GetDateRangeName());
            Assert.Equal(late.ToShortDateString(), new DateList(late).GetDateRangeName());
            // A list with one date gives just that date, and an empty list gives an empty string.
            Assert.Equal(string.Empty, new DateList().GetDateRangeName());
        }

        [Fact]
        public void IdList_IgnoresIdsNotAboveZero()
        {
            // Both the 0 passed to the constructor and the -3 are dropped, leaving only 7.
            var ids = new IdList(0);
            ids.AddId(-3);
            ids.AddId(7);

            Assert.Equal(new[] { 7 }, ids);
        }
    }
}
