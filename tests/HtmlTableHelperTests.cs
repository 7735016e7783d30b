/*
 * xUnit tests that pin the exact HTML strings HtmlTableHelper returns. They cover table tags with
 * encoded attributes, rows wrapped in tbody, thead or tfoot sections, cells with alignment and
 * encoded attributes but raw inner content, and whole tables built from a DataTable. Td and Data
 * are shared helpers that build the expected cell markup and the sample input.
 */
using System;
using System.Data;
using Xunit;

namespace TableGenerator.Tests
{
    public class HtmlTableHelperTests
    {
        /// <summary>
        /// Builds the expected cell for empty id, class and colspan with no alignment; inner goes
        /// in untouched, so callers must pass text that is already encoded.
        /// </summary>
        private static string Td(string inner)
        {
            return "<td id=\"\" class=\"\" colspan=\"\" >" + inner + "</td>";
        }

        /// <summary>
        /// Both the header and the values hold &amp; and &lt;, so the generated table shows whether
        /// headers and cells are encoded.
        /// </summary>
        private static DataTable Data()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name & Id");
            dt.Columns.Add("Note");
            dt.Rows.Add("1", "x<y");
            dt.Rows.Add("2", "a&b");
            return dt;
        }

        [Fact]
        public void TableOpensWithEncodedAttributesAndCloses()
        {
            // The first argument becomes the border value, and id and class are encoded, with "
            // turned into &quot; and & into &amp;.
            Assert.Equal("<table border=\"1\" id=\"a&quot;b\" class=\"x&amp;y\">", HtmlTableHelper.Table("1", "a\"b", "x&y"));
            Assert.Equal("</table>", HtmlTableHelper.EndTable());
        }

        [Theory]
        [InlineData(HtmlTableAttributes.None, "", "")]
        [InlineData(HtmlTableAttributes.tbody, "<tbody>", "</tbody>")]
        [InlineData(HtmlTableAttributes.thead, "<thead>", "</thead>")]
        [InlineData(HtmlTableAttributes.tfooter, "<tfoot>", "</tfoot>")]
        public void RowIsWrappedInItsSection(HtmlTableAttributes attr, string open, string close)
        {
            // None adds no section tag, and tfooter maps to a tfoot element.
            Assert.Equal(open + "<tr id=\"r\" class=\"c\">", HtmlTableHelper.CreateRow(attr, "r", "c"));
            Assert.Equal("</tr>" + close, HtmlTableHelper.EndRow(attr));
        }

        [Theory]
        [InlineData(true, "<tbody>", "</tbody>")]
        [InlineData(false, "", "")]
        public void GenerateTbodyDecidesTheSectionTags(bool generateTbody, string open, string close)
        {
            // With generateTbody false, no tbody tags appear even though the tbody attribute is
            // passed.
            Assert.Equal(open + "<tr id=\"\" class=\"\">", HtmlTableHelper.CreateRow(generateTbody, HtmlTableAttributes.tbody));
            Assert.Equal("</tr>" + close, HtmlTableHelper.EndRow(generateTbody, HtmlTableAttributes.tbody));
        }

        [Theory]
        [InlineData(ColumnAlignment.None, "")]
        [InlineData(ColumnAlignment.Center, "align='center'")]
        [InlineData(ColumnAlignment.Left, "align='left'")]
        [InlineData(ColumnAlignment.Right, "align='right'")]
        public void ColumnWritesItsAlignment(ColumnAlignment align, string attribute)
        {
            // A space always follows colspan, so None leaves just that space before the closing >.
            Assert.Equal("<td id=\"i\" class=\"c\" colspan=\"2\" " + attribute + ">x</td>", HtmlTableHelper.CreateColumn("x", "2", "c", "i", align));
        }

        [Fact]
        public void ColumnEncodesAttributesButNotInnerValue()
        {
            // The inner value is written as given, so markup inside it stays live HTML.
            Assert.Equal("<td id=\"&lt;i&gt;\" class=\"a&amp;b\" colspan=\"&quot;2&quot;\" ><b>a&b</b></td>",
                HtmlTableHelper.CreateColumn("<b>a&b</b>", "\"2\"", "a&b", "<i>"));
        }

        [Fact]
        public void DataTableBecomesTableWithHeadersAndDeleteLinks()
        {
            // The header row uses td cells and gains a Delete header, while data rows get no tbody
            // wrapper and each ends with a Delete link.
            string expected = "<table border=\"\" id=\"t\" class=\"c\">"
                + "<thead><tr id=\"\" class=\"\">" + Td("Name &amp; Id") + Td("Note") + Td("Delete") + "</tr></thead>"
                + "<tr id=\"\" class=\"\">" + Td("1") + Td("x&lt;y") + Td("<a href='#'>Delete</a>") + "</tr>"
                + "<tr id=\"\" class=\"\">" + Td("2") + Td("a&amp;b") + Td("<a href='#'>Delete</a>") + "</tr>"
                + "</table>";
            Assert.Equal(expected, HtmlTableHelper.GenerateTableFromDataTable("t", Data(), true, 2, true, "c"));
        }

        [Fact]
        public void DataTableWithoutTableTagsOrHeadersWritesOnlyTheFirstColsColumns()
        {
            string expected = "<tr id=\"\" class=\"\">" + Td("1") + Td("<a href='#'>Delete</a>") + "</tr>"
                + "<tr id=\"\" class=\"\">" + Td("2") + Td("<a href='#'>Delete</a>") + "</tr>";
            // With cols 1, only the first data column is written, but the Delete cell still
            // follows; there are no table tags and no header row.
            Assert.Equal(expected, HtmlTableHelper.GenerateTableFromDataTable("t", Data(), false, 1));
        }

        [Fact]
        public void ColsAboveTheColumnCountThrows()
        {
            // Asking for three columns from a two-column table throws instead of being clamped.
            Assert.Throws<IndexOutOfRangeException>(() => HtmlTableHelper.GenerateTableFromDataTable("t", Data(), true, 3, true));
        }
    }
}
