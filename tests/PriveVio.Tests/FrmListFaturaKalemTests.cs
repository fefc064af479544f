/*
 * Covers the invoice line list. Each FATHAR row is shown with its stock code and invoice type
 * name, cancelled lines get the danger colour, F5 rereads the database, and in dialog mode Enter
 * returns the focused line. Fatura writes one sales invoice and its lines directly to the
 * database, and Kodlar reads back the table the grid is bound to. Most checks run in Shown
 * handlers so they see the form open. The key passed to Demo.Tus is then expected to act on that
 * state, as the F5 test shows by counting three rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ObredexCommon;
using Xunit;

namespace PriveVio.Tests
{
    public class FrmListFaturaKalemTests
    {
        /// <summary>
        /// Each tuple is a stock code and a cancel flag, and every line gets quantity 2 and the
        /// header's date. Returns the new header's ref number, taken as the largest in FATFIS,
        /// which relies on a fresh database.
        /// </summary>
        static int Fatura(params (string Kod, int Iptal)[] satirlar)
        {
            var c = new SqlCommand("INSERT INTO FATFIS (FATFISTIPI, FATFISGCFLAG, FATFISKAYNAK, FATFISTAR, FATFISCARKOD, FATFISCARUNVAN, FATFISEVRAKNO1) " +
                "VALUES (2, 2, 3, @t, '120.001', 'ANADOLU GIDA TİC. LTD. ŞTİ.', 'SF000009'); SELECT MAX(FATFISREFNO) FROM FATFIS", Islemler.Command.Connection);
            c.Parameters.AddWithValue("@t", new DateTime(2026, 3, 2));
            int refNo = Convert.ToInt32(c.ExecuteScalar());
            foreach (var (kod, iptal) in satirlar)
            {
                c = new SqlCommand("INSERT INTO FATHAR (FATHARREFNO, FATHARTIPI, FATHARTAR, FATHARKODTIP, FATHARGCFLAG, FATHARSTKKOD, FATHARMIKTAR, FATHARIPTALFLAG) " +
                    "VALUES (@r, 2, @t, 1, 2, @k, 2, @i)", Islemler.Command.Connection);
                c.Parameters.AddWithValue("@r", refNo); c.Parameters.AddWithValue("@t", new DateTime(2026, 3, 2));
                c.Parameters.AddWithValue("@k", kod); c.Parameters.AddWithValue("@i", iptal);
                c.ExecuteNonQuery();
            }
            return refNo;
        }

        /// <summary>
        /// Each entry is "code type", e.g. "STK001 Satış Faturası".
        /// </summary>
        static string[] Kodlar(FrmListFaturaKalem frm) =>
            ((DataTable)frm.GridControl2.DataSource).Rows.Cast<DataRow>().Select(r => r["FATHARSTKKOD"] + " " + r["FATTIP"]).ToArray();

        [Fact]
        public void EveryLineIsListedWithItsTypeCancelledOnesInRedAndF5Refreshes()
        {
            Demo.Ayarla(fresh: true);
            Fatura(("STK001", 0), ("STK002", 1));
            var frm = new FrmListFaturaKalem(false);
            frm.Shown += (s, e) =>
            {
                Assert.Equal(new[] { "STK001 Satış Faturası", "STK002 Satış Faturası" }, Kodlar(frm));
                // The colour the form's RowStyle handler gives each row as the grid paints it.
                var renkler = new System.Collections.Generic.Dictionary<int, System.Drawing.Color>();
                // The handler is added only now, so it records only the paints caused by the
                // Refresh below, keyed by row handle.
                frm.GridViewKalemListesi.RowStyle += (o, r) => renkler[r.RowHandle] = r.Appearance.BackColor;
                frm.GridControl2.Refresh();
                // DoEvents lets the pending paint run before the dictionary is read.
                Application.DoEvents();
                // Row 1 is STK002, the line saved with cancel flag 1.
                Assert.Equal(DevExpress.LookAndFeel.DXSkinColors.FillColors.Danger, renkler[1]);
                Assert.NotEqual(DevExpress.LookAndFeel.DXSkinColors.FillColors.Danger, renkler[0]);
                // Added while the form is open, so only a reread of the database can bring it into
                // the list.
                Fatura(("STK003", 0));
            };
            Demo.Tus(frm, frm.GridControl2, Keys.F5);
            // Three rows after F5 show that the list was reloaded rather than kept from the first
            // load.
            Assert.Equal(3, Kodlar(frm).Length);
        }

        [Fact]
        public void InDialogModeADoubleClickReturnsTheLine()
        {
            Demo.Ayarla(fresh: true);
            int refNo = Fatura(("STK001", 0), ("STK002", 0));
            var frm = new FrmListFaturaKalem(true);
            // Row 1 is STK002, so the returned line must be that one.
            frm.Shown += (s, e) => frm.GridViewKalemListesi.FocusedRowHandle = 1;
            Assert.Equal(DialogResult.OK, Demo.Tus(frm, frm.GridControl2, Keys.Enter));
            // The quantity 2 comes from the helper, which writes 2 on every line.
            Assert.Equal((refNo, "STK002", 2m), (frm.Result[0].FatRefNo, frm.Result[0].StkKod, frm.Result[0].Miktar));
        }

        [Fact]
        public void DisaVerWritesTheListedLinesToTheChosenFile()
        {
            Demo.Ayarla(fresh: true);
            Fatura(("STK001", 0), ("STK002", 0));
            // A random name in the temp folder keeps separate runs from reading each other's file.
            string dosya = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            // Registered before the list opens, so the handler acts on the export form when it
            // appears: it gives the form the path and starts the export.
            Demo.Acilinca<ObredexForms.FrmExport>(f =>
            {
                f.Controls.Find("txtDosya", true).Single().Text = dosya;
                ((Button)f.Controls.Find("btnAktar", true).Single()).PerformClick();
            });
            var frm = new FrmListFaturaKalem(false);
            frm.Shown += (s, e) => Demo.Tikla(frm, "Dışa Ver");
            // Keys.None only shows the form; the Shown handler's click starts the export.
            Demo.Tus(frm, frm.GridControl2, Keys.None);
            var satirlar = MiniExcelLibs.MiniExcel.Query(dosya, useHeaderRow: true).Cast<System.Collections.Generic.IDictionary<string, object>>().ToList();
            // Deleted before the assertion, so a failed check still leaves no file behind.
            System.IO.File.Delete(dosya);
            Assert.Equal(new object[] { "STK001", "STK002" }, satirlar.Select(r => r["Ürün Kodu"]));
        }

        [Fact]
        public void NewMakesAnInvoiceThatTheListShowsAndADoubleClickOpens()
        {
            Demo.Ayarla(fresh: true);
            // Three OK answers are queued for the questions the save will ask.
            var sorular = Demo.Cevapla(DialogResult.OK, DialogResult.OK, DialogResult.OK);
            // The picker handler chooses type SF and the invoice handler fills and saves the
            // invoice; both run when their forms open from the "Yeni" click.
            Demo.Acilinca<FrmFatFisTipList>(f => { f.txtara.Text = "SF"; Demo.Bas(f.GridControl1, Keys.Enter); });
            string evrakNo = null;
            Demo.Acilinca<FrmFatura>(f =>
            {
                f.txtFatFisCarKod.Text = "120.001";
                Demo.Bas(f.txtFatFisCarKod, Keys.Enter);
                f.GridViewFaturaKalem.FocusedRowHandle = 0;
                f.GridViewFaturaKalem.SetRowCellValue(0, "FATHARSTKKOD", "STK001");
                f.GridViewFaturaKalem.SetRowCellValue(0, "FATHARMIKTAR", 3m);
                Demo.Tikla(f, "Kaydet");
                // The number is read after saving, once the form has assigned it.
                evrakNo = f.txtFatFisEvrakNo.Text;
                f.Close();
            });
            var frm = new FrmListFaturaKalem(false);
            frm.Shown += (s, e) => Demo.Tikla(frm, "Yeni");
            Demo.Tus(frm, frm.GridControl2, Keys.F5);
            // Only the first question's text is checked.
            Assert.Equal("Kayıt yapılsın mı?", sorular.FirstOrDefault());
            Assert.Equal(new[] { "STK001 Satış Faturası" }, Kodlar(frm));
            // The first number given on a fresh database is SF000002.
            Assert.Equal("SF000002", evrakNo);

            frm = new FrmListFaturaKalem(false);
            Demo.Tus(frm, frm.GridControl2, Keys.Enter);
            // Enter on a non-dialog list opens the invoice as a separate form, which is found
            // through Application.OpenForms.
            var acilan = Application.OpenForms.OfType<FrmFatura>().Single();
            Assert.Equal("120.001", acilan.txtFatFisCarKod.Text);
            Assert.Equal("STK001", acilan.GridViewFaturaKalem.GetRowCellValue(0, "FATHARSTKKOD"));
            // Closed so the open form does not carry over into later tests.
            acilan.Close();
        }
    }
}
