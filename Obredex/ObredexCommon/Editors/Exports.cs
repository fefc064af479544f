/*
 * Shows a save dialog and, if the user confirms, copies the grid view's rows into an untyped
 * DataTable and writes it as one worksheet of an .xlsx file. Excel only drives the dialog. Yaz
 * does the work and can be called directly with a path. The format picks the columns and their
 * headers, and the title names the sheet.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using MiniExcelLibs;

namespace ObredexCommon.Obredex.Editors
{
    /// <summary>Writes a grid's rows to an .xlsx file that the user picks.</summary>
    public class Exports
    {
        /// <summary>View: the visible columns in their order under their captions; Grid: every column under its field name.</summary>
        public enum ExcelFormat { View, Grid }

        public void Excel(GridView view, string title, ExcelFormat format)
        {
            using (var dlg = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = title + ".xlsx", Title = title })
                if (dlg.ShowDialog() == DialogResult.OK)
                    Yaz(view, title, format, dlg.FileName);
        }

        internal static void Yaz(GridView view, string title, ExcelFormat format, string dosya)
        {
            // View takes only the visible columns, in display order. Grid takes all columns,
            // hidden ones included.
            var kolonlar = format == ExcelFormat.View
                ? view.VisibleColumns
                : view.Columns.ToList();
            var dt = new DataTable();
            foreach (var c in kolonlar)
            {
                string ad = format == ExcelFormat.View && !string.IsNullOrEmpty(c.Caption) ? c.Caption : c.FieldName, a = ad;
                // DataTable column names must be unique, so repeated headers get a number: a
                // second "Tutar" becomes "Tutar 2", a third "Tutar 3".
                for (int i = 2; dt.Columns.Contains(a); i++) a = ad + " " + i;
                dt.Columns.Add(a, typeof(object));
            }
            // Rows are read by handle from 0 to DataRowCount-1, and each cell is read by field
            // name. A null cell is stored as DBNull, an empty cell.
            for (int r = 0; r < view.DataRowCount; r++)
                dt.Rows.Add(kolonlar.Select(c => view.GetRowCellValue(r, c.FieldName) ?? DBNull.Value).ToArray());
            // Excel sheet names hold at most 31 characters, so a longer title is cut there.
            // overwriteFile lets an existing file chosen in the dialog be replaced.
            MiniExcel.SaveAs(dosya, dt, sheetName: title.Length > 31 ? title.Substring(0, 31) : title, overwriteFile: true);
        }
    }
}
