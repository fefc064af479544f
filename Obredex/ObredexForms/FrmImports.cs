/*
 * The form opens an .xlsx file through MiniExcel, reads each row as a dictionary keyed by the
 * header texts, and copies the rows into the given grid view. Al maps each file header to a grid
 * column, first by field name and then by caption. Headers that match no column are ignored. File
 * rows whose matched cells are all empty are skipped. Every other row fills the next row whose
 * values are all empty, or a newly added row, and Cevir converts each value to the target column's
 * type before it is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MiniExcelLibs;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;

namespace ObredexForms
{
    // Reads lines from an .xlsx file (first row: headers) into a grid's blank rows, then new rows; a header matches a column by field name or caption.
    public class FrmImports : XtraForm
    {
        readonly Messages Msg = new Messages();
        readonly GridView view;
        readonly ButtonEdit txtDosya = new ButtonEdit { Name = "txtDosya", Location = new Point(12, 34), Size = new Size(400, 22) };

        public FrmImports(GridView view, Moduller modul)
        {
            this.view = view;
            Text = "Dışarıdan Al - " + modul;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(424, 110);
            txtDosya.ButtonClick += (s, e) =>
            {
                using (var d = new OpenFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", Title = Text })
                    if (d.ShowDialog(this) == DialogResult.OK) txtDosya.Text = d.FileName;
            };
            var btnAl = new SimpleButton { Name = "btnAl", Text = "İçe Aktar", Location = new Point(232, 72), Size = new Size(90, 26) };
            var btnKapat = new SimpleButton { Text = "Kapat", Location = new Point(328, 72), Size = new Size(84, 26), DialogResult = DialogResult.Cancel };
            btnAl.Click += (s, e) => Al();
            Controls.AddRange(new Control[] { new LabelControl { Text = "Dosya (ilk satır sütun adları):", Location = new Point(12, 12) }, txtDosya, btnAl, btnKapat });
            AcceptButton = btnAl;
            CancelButton = btnKapat;
        }

        void Al()
        {
            try
            {
                // useHeaderRow makes the first sheet row the dictionary keys, so every later row
                // is keyed by those header texts.
                var satirlar = MiniExcel.Query(txtDosya.Text.Trim(), useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
                // The headers come from the first data row's keys. With no data rows nothing is
                // mapped, and the empty list leads to the message below. A header that matches no
                // column by either name is dropped by the Where.
                var eslesme = satirlar.Count == 0 ? new List<(string, DevExpress.XtraGrid.Columns.GridColumn)>() : satirlar[0].Keys
                    .Select(k => (k, view.Columns.FirstOrDefault(c => Ayni(c.FieldName, k)) ?? view.Columns.FirstOrDefault(c => Ayni(c.Caption, k))))
                    .Where(x => x.Item2 != null).ToList();
                if (eslesme.Count == 0) { Msg.Mesaj("Dosyanın sütunları listenin hiçbir sütunuyla eşleşmedi.", true); return; }
                view.PostEditor();
                // h is the row handle being filled. The while loop below only moves it forward,
                // past rows that hold any non-empty value.
                int h = 0;
                foreach (var r in satirlar.Where(r => eslesme.Any(x => !Bos(r[x.Item1]))))
                {
                    // Into the next blank row, as a typed line goes; a new row once none is left.
                    while (h < view.DataRowCount && view.GetDataRow(h)?.ItemArray.All(Bos) != true) h++;
                    // A blank row found this way is focused and filled. Otherwise AddNewRow adds a
                    // row and focuses it, and the focused handle becomes h.
                    if (h < view.DataRowCount) view.FocusedRowHandle = h;
                    else { view.AddNewRow(); h = view.FocusedRowHandle; }
                    // An empty cell leaves the line's value as it is.
                    foreach (var (k, c) in eslesme.Where(x => !Bos(r[x.Item1])))
                    {
                        // The target type comes from the DataTable column behind the row when
                        // there is one, then from the cell's current value, and finally falls back
                        // to string. For example, a double read from the file is stored as a
                        // decimal in a decimal column.
                        var tip = view.GetDataRow(h)?.Table.Columns[c.FieldName]?.DataType ?? view.GetRowCellValue(h, c)?.GetType() ?? typeof(string);
                        view.SetRowCellValue(h, c, Cevir(r[k], tip));
                    }
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Null counts as empty text, and both sides are trimmed before a culture-aware,
        /// case-insensitive comparison.
        /// </summary>
        static bool Ayni(string a, string b) => string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// A value counts as empty when it is null, DBNull, or text made only of white space.
        /// Numbers such as 0 are not empty. The same test applied to a whole ItemArray decides
        /// whether a grid row is blank.
        /// </summary>
        static bool Bos(object v) => v == null || v is DBNull || v is string s && s.Trim() == "";

        // Excel keeps numbers as doubles and dates as serial numbers, which count a 29 February 1900: a date read
        // from one before March 1900 is a day early.
        static object Cevir(object v, Type tip)
        {
            // Text is left to Convert.ChangeType below, which parses it in the current culture.
            if (tip == typeof(DateTime) && !(v is string))
            {
                // A double is read as an OLE automation date serial. Any other non-text value must
                // already be a DateTime, or the cast throws.
                var t = v is double d ? DateTime.FromOADate(d) : (DateTime)v;
                return t < new DateTime(1900, 3, 1) ? t.AddDays(1) : t;
            }
            // A number in a bool column becomes true when it is non-zero: 1 or 2 gives true, and 0
            // gives false.
            if (tip == typeof(bool) && !(v is bool)) return Convert.ToDecimal(v, CultureInfo.CurrentCulture) != 0;
            // An object-typed column takes the value as read. A failed conversion throws, and Al
            // reports it through Msg.Hata after the earlier rows have already been written to the
            // grid.
            return tip == typeof(object) ? v : Convert.ChangeType(v, tip, CultureInfo.CurrentCulture);
        }
    }
}
