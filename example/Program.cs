/*
 * Fills an in-memory two-column menu whose cells contain & and <, then prints the HTML table
 * generated from it with headers and every column.
 */
using System;
using System.Data;
using TableGenerator;

namespace Example
{
    class Program
    {
        static void Main()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Columns.Add("Price");
            dt.Rows.Add("Fish & Chips", "4.50");
            dt.Rows.Add("<Soup>", "2.00");

            Console.WriteLine(HtmlTableHelper.GenerateTableFromDataTable("menu", dt, true, dt.Columns.Count, true, "menu"));
        }
    }
}
