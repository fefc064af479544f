/*
 * Opens FrmFatura in two ways: YeniFatura fills a blank invoice from a type's defaults, and
 * EskiFatura loads a saved invoice by its ref number. The second test writes FATFIS and FATHAR
 * rows straight into a fresh database through the shared connection. It then checks the header
 * boxes, the line grid and the computed grand total.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using ObredexCommon;
using Xunit;

namespace PriveVio.Tests
{
    public class FrmFaturaTests
    {
        [Fact]
        public void NewInvoiceOfATypeOpensWithItsDefaultsAndEmptyRows()
        {
            Demo.Ayarla();
            var frm = new FrmFatura();
            // Type 2 gives GC flag 2, no return flag, EFS and depot 01; the ref-number box stays
            // empty because nothing is saved yet.
            frm.YeniFatura(2);
            Assert.Equal(new[] { "2", "2", "0", "EFS", "01", "" },
                new[] { frm.txtFatFisTIPI.Text, frm.txtFatFisGCFLAG.Text, frm.txtFatFisIADEFLAG.Text, frm.txtFatFisEEVRAKTIPI.Text, frm.txtFatFisANADEPO.Text, frm.txtFatFisFATREFNO.Text });
            Assert.Equal(DateTime.Today, ((DateTime)frm.txtFatFisTAR.EditValue).Date);
            var gv = frm.GridViewFaturaKalem;
            // A new invoice starts with 51 blank line rows, none of which has a stock code.
            Assert.Equal(51, gv.DataRowCount);
            Assert.All(Enumerable.Range(0, gv.DataRowCount), i => Assert.Equal("", gv.GetRowCellValue(i, "FATHARSTKKOD").ToString()));
        }

        [Fact]
        public void SavedInvoiceReopensWithItsHeaderAndLines()
        {
            Demo.Ayarla(fresh: true);
            var c = new SqlCommand("INSERT INTO FATFIS (FATFISTIPI, FATFISGCFLAG, FATFISKAYONC, FATFISKAYNAK, FATFISTAR, FATFISCARKOD, FATFISCARUNVAN, FATFISEVRAKNO1, FATFISANADEPO) " +
                "VALUES (2, 2, 2, 3, @tar, '120.005', 'DENİZ ŞAHİN', 'SF000042', '02'); SELECT MAX(FATFISREFNO) FROM FATFIS", Islemler.Command.Connection);
            c.Parameters.AddWithValue("@tar", new DateTime(2026, 3, 2));
            int refNo = Convert.ToInt32(c.ExecuteScalar());
            c = new SqlCommand("INSERT INTO FATHAR (FATHARREFNO, FATHARKODTIP, FATHARSTKKOD, FATHARSTKCINS, FATHARSTKBRM, FATHARDEPOKOD, FATHARMIKTAR, FATHARFIYAT, FATHARTUTAR, FATHARKDVYUZ) " +
                "VALUES (@r, 1, 'STK001', 'SİYAH ÇAY 1 KG', 'ADET', '02', 3, 100, 300, 20), (@r, 2, 'HZM001', 'NAKLİYE HİZMETİ', 'ADET', '02', 1, 50, 50, 20)", Islemler.Command.Connection);
            c.Parameters.AddWithValue("@r", refNo);
            c.ExecuteNonQuery();

            var frm = new FrmFatura();
            frm.EskiFatura(refNo);
            Assert.Equal(new[] { refNo.ToString(), "120.005", "DENİZ ŞAHİN", "SF000042", "02" },
                new[] { frm.txtFatFisFATREFNO.Text, frm.txtFatFisCarKod.Text, frm.txtFatFisCarUnvan.Text, frm.txtFatFisEvrakNo.Text, frm.txtFatFisANADEPO.Text });
            Assert.Equal(new DateTime(2026, 3, 2), frm.txtFatFisTAR.EditValue);
            var gv = frm.GridViewFaturaKalem;
            // The third row is the first blank one after the two saved lines.
            Assert.Equal(new[] { "STK001", "HZM001", "" }, Enumerable.Range(0, 3).Select(i => gv.GetRowCellValue(i, "FATHARSTKKOD").ToString()).ToArray());
            Assert.Equal(3m, Convert.ToDecimal(gv.GetRowCellValue(0, "FATHARMIKTAR")));
            // 300 + 50 = 350 before tax, plus 20% KDV of 70, gives 420.
            Assert.Equal(420m, Convert.ToDecimal(frm.txtFatFisGENTOPLAM2.Text));
        }
    }
}
