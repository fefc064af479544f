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
            Assert.Equal(4, frm.GridView1.DataRowCount);
            frm.txtara.Text = "sat*fat";
            var satirlar = ((DataTable)frm.GridControl1.DataSource).Rows.Cast<DataRow>().Select(r => r["FATFTKOD"].ToString()).ToArray();
            Assert.Equal(new[] { "SF", "SIF" }, satirlar);
            Assert.Equal(DialogResult.OK, Demo.Tus(frm, frm.GridControl1, Keys.Enter));
            Assert.Equal(2, frm.Result[0].FisTipNo);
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
            Assert.Empty(frm.Result);
        }
    }
}
