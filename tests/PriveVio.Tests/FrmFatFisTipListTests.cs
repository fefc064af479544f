/*
 * Drives the invoice type picker on the demo data. Typing in txtara refilters the grid, Enter or a
 * double-click closes it with OK and fills Result, and Escape closes it with Cancel.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriveVio.Tests
{
    public class FrmFatFisTipListTests
    {
        [Fact]
        public void SearchNarrowsTheApprovedTypesAndEnterPicksOne()
        {
            Demo.Ayarla();
            var frm = new FrmFatFisTipList();
            // Four approved types are listed before any search.
            Assert.Equal(4, frm.GridView1.DataRowCount);
            // "sat*fat" acts as a wildcard pattern and leaves only SF and SIF, in that order.
            frm.txtara.Text = "sat*fat";
            var satirlar = ((DataTable)frm.GridControl1.DataSource).Rows.Cast<DataRow>().Select(r => r["FATFTKOD"].ToString()).ToArray();
            Assert.Equal(new[] { "SF", "SIF" }, satirlar);
            Assert.Equal(DialogResult.OK, Demo.Tus(frm, frm.GridControl1, Keys.Enter));
            Assert.Equal(2, frm.Result[0].FisTipNo);
            Assert.Equal("SF", frm.Result[0].FisTipKod);
        }

        [Fact]
        public void ADoubleClickOnATypePicksItAndClosesThePickerWithoutTouchingItsDisposedGrid()
        {
            Demo.Ayarla();
            var frm = new FrmFatFisTipList();
            var dgv = frm.GridControl1.Controls.OfType<DataGridView>().Single();
            System.Exception hata = null;
            // BeginInvoke defers the click until the modal loop of ShowDialog is running, so the
            // form can close from inside it.
            frm.Shown += (s, e) => frm.BeginInvoke((System.Action)(() =>
            {
                frm.GridView1.FocusedRowHandle = 1;
                // An exception from the double-click is kept in hata instead of escaping the
                // message loop, and is checked after ShowDialog returns.
                try { Demo.Fare(dgv, "OnDoubleClick", System.EventArgs.Empty); } catch (System.Exception ex) { hata = ex.InnerException; }
            }));
            Assert.Equal(DialogResult.OK, frm.ShowDialog());
            Assert.Null(hata);
            // The grid is disposed once the dialog closes, yet Result must still hold the row that
            // was picked.
            Assert.True(dgv.IsDisposed);
            Assert.Equal("SF", frm.Result[0].FisTipKod);
        }

        [Fact]
        public void SearchMatchingNothingLeavesTheListEmpty()
        {
            Demo.Ayarla();
            var frm = new FrmFatFisTipList();
            frm.txtara.Text = "YOK BÖYLE";
            Assert.Equal(0, frm.GridView1.DataRowCount);
            Assert.Equal(DialogResult.Cancel, Demo.Tus(frm, frm.GridControl1, Keys.Escape));
            // Cancelling leaves Result empty, not null.
            Assert.Empty(frm.Result);
        }
    }
}
