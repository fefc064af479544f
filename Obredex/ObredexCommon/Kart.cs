/*
 * Helpers the forms use to query the company database and to build simple DevExpress screens in
 * code. Alanlar binds a card's editors to table columns for loading and saving. Queries open a
 * short-lived connection from the shared Command's connection string, so Islemler.Ayarla must have
 * run first. Duzen builds a two-column label/editor panel, Alan adds a row to it and Izgara adds a
 * grid; Fis combines them into a read-only slip. Alanlar keeps its editors in the order they were
 * added, and that order drives both the column lists and the parameters of the SQL it writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCommon.Obredex.Data;

namespace ObredexCommon
{
    // Shared by the cards, slips, statement and components in ObredexCariForms, ObredexStokForms and ObredexComponents: queries on a connection of their own,
    // caption-editor layouts, grids and the editors of a card bound to its table's columns.
    internal static class Kart
    {
        /// <summary>
        /// The prefix for table names qualified by database: a SirketName of X gives X..STKKART.
        /// </summary>
        internal static string Db => Islemler.SirketName + "..";

        internal static DataTable Tablo(string sql, params object[] p)
        {
            using (var con = new SqlConnection(Islemler.Command.Connection.ConnectionString))
            {
                con.Open();
                // The connection closes when the using block ends, after the table has been
                // filled.
                return DataFill.Datatable(Sql.Komut(con, null, sql, p));
            }
        }

        /// <summary>
        /// Null and DBNull both count as zero, so an empty SUM reads as 0.
        /// </summary>
        internal static decimal Sayi(object v) => v == null || v is DBNull ? 0m : System.Convert.ToDecimal(v);

        internal static TableLayoutPanel Duzen(Control parent, DockStyle dock = DockStyle.Top)
        {
            // AutoSize lets the panel grow with its rows. Labels take a fixed 130 pixels and
            // editors take the rest.
            var t = new TableLayoutPanel { Dock = dock, ColumnCount = 2, AutoSize = true, Padding = new Padding(6) };
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            parent.Controls.Add(t);
            return t;
        }

        internal static T Alan<T>(TableLayoutPanel t, string baslik, T edit) where T : Control
        {
            // The panel has two columns, so the label falls in the first and the editor in the
            // second. Calls must always add controls in pairs.
            t.Controls.Add(new LabelControl { Text = baslik, Anchor = AnchorStyles.Left });
            edit.Dock = DockStyle.Fill;
            t.Controls.Add(edit);
            return edit;
        }

        // A grid filling the rest of parent, one column per "FIELD:Caption" or "FIELD:Caption:format" (n2 numbers with a footer sum, N2 without, d dates).
        internal static GridView Izgara(Control parent, bool duzenlenir, params string[] kolonlar)
        {
            var g = new GridControl { Dock = DockStyle.Fill };
            var v = new GridView();
            g.MainView = v;
            v.OptionsBehavior.Editable = duzenlenir;
            // Each spec needs at least a field and a caption, because p[1] is read. For example,
            // "TUTAR:Tutar:n2" gives column TUTAR, captioned Tutar, with format n2 and a footer
            // sum.
            foreach (var p in kolonlar.Select(k => k.Split(':')))
            {
                var c = new GridColumn { FieldName = p[0], Caption = p[1], Visible = true };
                if (p.Length > 2)
                {
                    c.DisplayFormat.FormatType = FormatType.Custom;
                    c.DisplayFormat.FormatString = p[2];
                    // Only exactly n2 gets a sum. The comparison is case-sensitive, so N2 gives
                    // the same format but no footer.
                    if (p[2] == "n2") { c.Summary.Add(new GridColumnSummaryItem(SummaryItemType.Sum, p[0], "{0:n2}")); v.OptionsView.ShowFooter = true; }
                }
                v.Columns.Add(c);
            }
            parent.Controls.Add(g);
            // The grid is brought to the front so its Fill docking takes only the space left after
            // controls docked earlier, such as the top panel from Duzen.
            g.BringToFront();
            return v;
        }

        // A saved slip on form f: its header row as read-only fields above its lines.
        internal static void Fis(Form f, string baslik, DataTable fis, string[] alanlar, DataTable satirlar, params string[] kolonlar)
        {
            // A missing slip stops with the slip title in the message, before the form is changed.
            if (fis.Rows.Count == 0) throw new InvalidOperationException(baslik + " bulunamadı.");
            f.Text = baslik;
            f.Size = new System.Drawing.Size(900, 560);
            f.StartPosition = FormStartPosition.CenterParent;
            // Clears any earlier content so the same form can be filled again.
            f.Controls.Clear();
            var t = Duzen(f);
            foreach (var p in alanlar.Select(a => a.Split(':')))
            {
                var v = fis.Rows[0][p[0]];
                // Dates show as short date text. Other values go through Convert.ToString, and
                // DBNull gives empty text.
                Alan(t, p[1], new TextEdit { Text = v is DateTime d ? d.ToString("d") : System.Convert.ToString(v) }).Properties.ReadOnly = true;
            }
            Izgara(f, false, kolonlar).GridControl.DataSource = satirlar;
        }
    }

    // The editors of a card, each bound to a column of its table.
    internal class Alanlar
    {
        /// <summary>
        /// Kolon is the table column, and Sayi marks columns saved as integers.
        /// </summary>
        readonly List<(string Kolon, BaseEdit Edit, bool Sayi)> l = new List<(string, BaseEdit, bool)>();

        internal T Ekle<T>(TableLayoutPanel t, string kolon, string baslik, T e, bool sayi = false) where T : BaseEdit
        {
            Kart.Alan(t, baslik, e);
            l.Add((kolon, e, sayi));
            return e;
        }

        internal void Yukle(DataRow r)
        {
            // A null row sets every editor to null, which clears the card.
            foreach (var a in l) a.Edit.EditValue = r?[a.Kolon];
        }

        internal string Kolonlar(string format, string ayrac) => string.Join(ayrac, l.Select(a => string.Format(format, a.Kolon)));

        /// <summary>
        /// Flat name/value pairs in the same order as Kolonlar, the form Sql.Komut takes.
        /// </summary>
        internal object[] Parametreler() => l.SelectMany(a => new object[] { "@" + a.Kolon, Deger(a) }).ToArray();

        static object Deger((string Kolon, BaseEdit Edit, bool Sayi) a)
        {
            // Check boxes are stored as 1 or 0.
            if (a.Edit is CheckEdit c) return c.Checked ? 1 : 0;
            // Lookup editors give their key value. Other editors give their trimmed text.
            var v = a.Edit is LookUpEdit ? a.Edit.EditValue : a.Edit.Text.Trim();
            // A null value becomes empty text. Number columns parse the text as an int, so "12"
            // gives 12 while "" or "1,5" gives 0.
            return !a.Sayi ? v ?? "" : int.TryParse(System.Convert.ToString(v), out var n) ? n : 0;
        }

        /// <summary>
        /// An insert lists every bound column. An update sets all of them and matches the row on
        /// anahtar. Only Parametreler supplies values, so anahtar must itself be one of the bound
        /// columns. The command runs in the caller's transaction.
        /// </summary>
        internal void Yaz(SqlConnection con, SqlTransaction tr, string tablo, string anahtar, bool yeni) =>
            Sql.Komut(con, tr, yeni
                ? "INSERT INTO " + Kart.Db + tablo + " (" + Kolonlar("{0}", ", ") + ") VALUES (" + Kolonlar("@{0}", ", ") + ")"
                : "UPDATE " + Kart.Db + tablo + " SET " + Kolonlar("{0}=@{0}", ", ") + " WHERE " + anahtar + "=@" + anahtar, Parametreler()).ExecuteNonQuery();
    }
}
