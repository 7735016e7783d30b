/*
 * Builds HTML table markup as strings, one tag fragment per call. Callers join fragments in order:
 * Table, then each CreateRow, its CreateColumn cells and EndRow, then EndTable. Nothing checks
 * that opening and closing calls match. Row methods can wrap a row in a thead, tbody or tfoot
 * section through GetTableAttributes. GenerateTableFromDataTable runs this sequence over a
 * DataTable and adds a Delete cell to every row.
 */
using System.Linq;
using System.Data;
using System.Net;

namespace TableGenerator
{
    /// <summary>HTML Table Attributes that are needed to create a table
    /// </summary>
    public enum HtmlTableAttributes
    {
        None = 0,
        /// <summary>
        /// GetTableAttributes turns tfooter into a tfoot element, and None adds no section tag.
        /// </summary>
        tbody = 1,
        thead = 2,
        tfooter = 3
    }

    /// <summary>
    /// Chooses the align attribute that CreateColumn writes; None writes no attribute.
    /// </summary>
    public enum ColumnAlignment
    {
        None=0,
        Center=1,
        Left=2,
        Right=3
    }

    public class HtmlTableHelper
    {

        /// <summary>
        /// Generate the opening tag of the table
        /// </summary>
        /// <param name="border">Border Size of the table border</param>
        /// <param name="id">Id of this table</param>
        /// <param name="Cssclass">CSS class if this table is assigned with one</param>
        public static string Table(string border = "0", string id = "", string Cssclass = "")
        {
            // Arguments are placed by index, so border fills {2} even though it is the first
            // parameter; each value is HTML-encoded first.
            string html = string.Format("<table border=\"{2}\" id=\"{0}\" class=\"{1}\">", WebUtility.HtmlEncode(id), WebUtility.HtmlEncode(Cssclass), WebUtility.HtmlEncode(border));

            return html;
        }

        /// <summary>
        /// Generate the closing tag of the table
        /// </summary>
        public static string EndTable(string id = "", string Cssclass = "")
        {
            string html = "</table>";
            
            return html;
        }

        /// <summary>
        ///  FOR NORMAL USE
        /// </summary>
        public static string CreateRow(HtmlTableAttributes attr = HtmlTableAttributes.None, string id = "", string Cssclass = "")
        {
            // The section tag comes before the tr, so CreateRow(thead, "a", "b") yields <thead><tr
            // id="a" class="b">.
            string AttrRow=GetTableAttributes(attr,false);
            AttrRow += string.Format("<tr id=\"{0}\" class=\"{1}\">", WebUtility.HtmlEncode(id), WebUtility.HtmlEncode(Cssclass));
            return AttrRow;
        }

        public static string CreateRow(bool GenerateTbody, HtmlTableAttributes attr = HtmlTableAttributes.None, string id = "", string Cssclass = "")
        {
            // With GenerateTbody false the section tag is left out even when attr names one.
            string AttrRow = (GenerateTbody) ? GetTableAttributes(attr, false) : "";
            AttrRow += string.Format("<tr id=\"{0}\" class=\"{1}\">", WebUtility.HtmlEncode(id), WebUtility.HtmlEncode(Cssclass));
            return AttrRow;
        }


        public static string EndRow(HtmlTableAttributes attr = HtmlTableAttributes.None)
        {
            string html = "</tr>";
            // The closing section tag follows the tr, so EndRow(thead) yields </tr></thead>,
            // mirroring CreateRow.
            html+=GetTableAttributes(attr,true);
            return html;
        }

        public static string EndRow(bool GenerateTbody, HtmlTableAttributes attr = HtmlTableAttributes.None)
        {
            string html = "</tr>";
            html += (GenerateTbody)?GetTableAttributes(attr, true):"";
            return html;

        }


        private static string GetTableAttributes(HtmlTableAttributes attr, bool IsClosing)
        {
            string Attr = "";
            switch (attr)
            {
                case HtmlTableAttributes.tbody: if (IsClosing) Attr = "</tbody>";
                    else Attr = "<tbody>";
                    break;
                case HtmlTableAttributes.thead: if (IsClosing) Attr = "</thead>";
                    else Attr = "<thead>";
                    break;
                case HtmlTableAttributes.tfooter: if (IsClosing) Attr = "</tfoot>";
                    else Attr = "<tfoot>";
                    break;
                // None and any value outside the enum give an empty string, so the row is not
                // wrapped.
                default: Attr = ""; break;
            }
            return Attr;
        }

        /// <summary>
        /// Creates a table td object
        /// </summary>
        public static string CreateColumn(string InnerValue,string colSpan="",string Cssclass="",string id="",ColumnAlignment align=ColumnAlignment.None)
        {
            string Calign = "";
            switch(align)
            {
            case ColumnAlignment.Center: Calign="align='center'";
                break;
            case ColumnAlignment.Left: Calign="align='left'";
                break;
            case ColumnAlignment.Right: Calign = "align='right'";
                break;
            default:
                Calign="";
                break;
            }
            // id, class and colspan are encoded but InnerValue goes in as is, so callers must
            // encode plain text themselves. An empty colSpan still writes colspan="".
            return string.Format("<td id=\"{0}\" class=\"{1}\" colspan=\"{2}\" {4}>{3}</td>",WebUtility.HtmlEncode(id),WebUtility.HtmlEncode(Cssclass),WebUtility.HtmlEncode(colSpan),InnerValue,Calign);

        }


        /// <summary>
        /// Generates a table from a datatable object with the rows and columns generated from the datatable
        /// </summary>
        public static string  GenerateTableFromDataTable(string Id,DataTable dt,bool IsTable=true,int Cols=0,bool AutoGeneratedHeaders=false,string CssClass="")
        {
            // WebUtility.HtmlEncode returns null for a null border, and string.Format writes that
            // as empty, giving border="". With IsTable false, only the rows are returned.
            string html = (IsTable) ? HtmlTableHelper.Table(null, Id, CssClass) : "";

            if(AutoGeneratedHeaders)
            {
                // The header row is wrapped in thead; body rows below use None and get no section
                // tag.
                html+=HtmlTableHelper.CreateRow(HtmlTableAttributes.thead,"","");                
                for(int i=0;i<Cols;i++)
                {
                    // Cols must not exceed dt.Columns.Count, or the indexer throws. Captions are
                    // encoded here because CreateColumn leaves cell content as given.
                    html+= HtmlTableHelper.CreateColumn(WebUtility.HtmlEncode(dt.Columns[i].Caption),"","","",ColumnAlignment.None);
                }
                // This extra header cell lines up with the Delete link cell added to each body
                // row, so every row has Cols + 1 cells.
                html += HtmlTableHelper.CreateColumn("Delete", "", "", "", ColumnAlignment.None);
                html+=HtmlTableHelper.EndRow(HtmlTableAttributes.thead);
            }
            


            for (int i = 0; i < dt.Rows.Count; i++)
            {
                html += HtmlTableHelper.CreateRow(HtmlTableAttributes.None, "", "");
                for (int j = 0; j < Cols; j++)
                {
                    html += HtmlTableHelper.CreateColumn(WebUtility.HtmlEncode(dt.Rows[i][j].ToString()), "", "", "", ColumnAlignment.None);
                }
                // Raw markup is passed unencoded so the link renders as a link.
                html += HtmlTableHelper.CreateColumn("<a href='#'>Delete</a>", "", "", "", ColumnAlignment.None);
                html += HtmlTableHelper.EndRow(HtmlTableAttributes.None);
            }

            // Closes the table only when Table opened it above.
            if (IsTable)
                html += HtmlTableHelper.EndTable("", "");

            return html;


        }

    }


}
