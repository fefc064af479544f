using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

namespace ObredexCommon.Obredex.Views
{
    /// <summary>The standard settings of the program's grids and the row moves of the line grid.</summary>
    public class Grid
    {
        readonly GridView view;

        public Grid(GridView view) { this.view = view; }

        // A list form hands its bar manager over too; the settings here need nothing from it.
        public Grid(GridView view, BarManager barManager) : this(view) { }

        /// <summary>A data-entry grid: cells editable, no group panel, columns at their own widths.</summary>
        public void EditSettings()
        {
            view.OptionsBehavior.Editable = true;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ColumnAutoWidth = false;
        }

        /// <summary>A data-entry grid's row indicator width (the form numbers its rows itself).</summary>
        public void VeriListeAyar(int indicatorWidth)
        {
            view.IndicatorWidth = indicatorWidth;
        }

        /// <summary>A list grid: row numbers in an indicator of the given width; read-only when asked.</summary>
        public void ListeAyar(int indicatorWidth, bool saltOkunur)
        {
            view.IndicatorWidth = indicatorWidth;
            view.OptionsBehavior.Editable = !saltOkunur;
            view.CustomDrawRowIndicator += (s, e) =>
            {
                if (e.Info.IsRowIndicator && e.RowHandle >= 0) e.Info.DisplayText = (e.RowHandle + 1).ToString();
            };
        }

        public void UpRow() => Tasi(-1);

        public void DownRow() => Tasi(1);

        // Swaps the focused row's values with its neighbour's and follows it.
        void Tasi(int yon)
        {
            int h = view.FocusedRowHandle, h2 = h + yon;
            if (h < 0 || h2 < 0 || h2 >= view.DataRowCount) return;
            DataRow a = view.GetDataRow(h), b = view.GetDataRow(h2);
            foreach (DataColumn c in a.Table.Columns)
                if (!c.ReadOnly) { object t = a[c]; a[c] = b[c]; b[c] = t; }
            view.FocusedRowHandle = h2;
        }

        /// <summary>Inserts a copy of the focused row right below it and focuses the copy.</summary>
        public static void CopyRow(GridView view)
        {
            DataRow dr = view.GetDataRow(view.FocusedRowHandle);
            if (dr == null) return;
            DataRow yeni = dr.Table.NewRow();
            foreach (DataColumn c in dr.Table.Columns)
                if (!c.ReadOnly && !c.AutoIncrement) yeni[c] = dr[c];
            dr.Table.Rows.InsertAt(yeni, dr.Table.Rows.IndexOf(dr) + 1);
            view.FocusedRowHandle = view.FocusedRowHandle + 1;
        }
    }
}
