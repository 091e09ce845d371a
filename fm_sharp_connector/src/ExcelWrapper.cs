/*
 * Writes a DataTable into a new one-sheet Excel workbook and saves it to a file using ClosedXML.
 */
using ClosedXML.Excel;
using System;
using System.Data;

namespace fm_sharp_connector
{ 
    public static class ExcelWrapper
    {
        // save a DataTable as a sheet.
        public static void SaveDataTable(DataTable dt, String Filename, String TableName="Table")
        {
            // The using block disposes the workbook after saving, even if adding the sheet or
            // saving throws.
            using (var wb = new XLWorkbook())
            {
                wb.Worksheets.Add(dt, TableName);
                wb.SaveAs(Filename);
            }
        }
    }
}
