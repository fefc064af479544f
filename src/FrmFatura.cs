/*
 * Sets up a ribbon form for entering an invoice header and its item lines. The constructor
 * subscribes to the load and closing events, creates one SQL connection from the shared command's
 * connection string, and creates empty lists for header, line and total records. It then fills the
 * address lookups and sets the decimal places for each grid column, and last calls SabitlerGetir
 * and BaslikGetir to load the user's defaults and the field captions. The picker button handlers
 * each open a list dialog and, on OK, copy the first selected row's code into the matching editor.
 * Each query method closes the shared connection if it is open and reopens it, so they do not
 * depend on one another's connection state.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObredexCariForms;
using ObredexCommon;
using ObredexCommon.Obredex.Data;
using ObredexCommon.Obredex.Data.Eta;
using ObredexCommon.Obredex.Data.Eta.Models;
using ObredexCommon.Obredex.Data.Eta.Repository;
using ObredexCommon.Obredex.Data.TTech.Repository;
using static ObredexCommon.Obredex.Editors.HaneBoy;
using ObredexCommon.Obredex.Enums;
using ObredexCommon.Obredex.Enums.Eta;
using ObredexCommon.Obredex.Views;
using ObredexEntegratorUyumsoft;
using ObredexForms;
using ObredexKasaForms;
using ObredexStokForms;
using Editors = ObredexCommon.Obredex.Editors;
using MdlFisTip = ObredexCommon.Obredex.Data.Eta.Models.MdlFisTip;

namespace
PriveVio
{
    public partial class FrmFatura : RibbonForm
    {
        /// <summary>
        /// Fields are assigned first and InitializeComponent runs before any designer control is
        /// used, because every step after it reads or configures those controls.
        /// </summary>
        public FrmFatura()
        {
            Load += FrmFatura_Load;
            FormClosing += FrmFatura_FormClosing;
            indicatorIcon = true;
            bekle = false;
            YanBekle = true;
            // Baglan is a separate SqlConnection built from the shared command's connection
            // string, so the queries in this form run on their own connection rather than on
            // Islemler.Command's.
            Baglan = new SqlConnection(Islemler.Command.Connection.ConnectionString);
            Msg = new ObredexCommon.Obredex.Editors.Messages();
            // Saved layouts are scoped by Islemler.LayoutPath and the current user code; below,
            // the KDV detail grid is registered with it under this form's Name.
            Lay = new ObredexCommon.Obredex.Editors.SaveRestore(Islemler.LayoutPath, Islemler.KulKod);
            Cevir = new ObredexCommon.Obredex.Convert();
            Fis = new List<ModelFaturaGrup.FATFIS>();
            Hareket = new List<ModelFaturaGrup.FATHAR>();
            FaturafisToplam = new List<ModelFaturaGrup.FATFISTOPLAM>();
            FormTahsilat = new FrmTahsilatGiris();
            faturaFistip = 1;
            Yetki = new ObredexCommon.Obredex.Yetki.Controls(Islemler.KulInfo.KULYETKIKOD, Islemler.Command);
            IrsaliyedenGeliyor = false;
            Gib = false;
            TipGenel = new MdlFisTip.FaturaGenel();
            AdrBekle = false;
            InitializeComponent();
            // TeslimatTip is given the shared command together with the txtteslimatsekli editor.
            ObredexCommon.Obredex.Data.TTech.Repository.TeslimatTip Teslimat = new ObredexCommon.Obredex.Data.TTech.Repository.TeslimatTip(Islemler.Command, txtteslimatsekli);
            // Two Grid wrappers over the same item view apply separate settings: EditSettings here
            // and VeriListeAyar with 50 further down.
            ObredexCommon.Obredex.Views.Grid GV = new ObredexCommon.Obredex.Views.Grid(GridViewFaturaKalem);
            GV.EditSettings();
            Lay.EventObject(GridViewKdvDetayları, Name);
            // The header tab is focused and the date editor gets tab index 0, so keyboard entry
            // starts at the invoice date.
            XtraTabFisBilgileri.Focus();
            txtFatFisTAR.TabIndex = 0;
            txtFatFisTAR.Focus();
            ObredexCommon.Obredex.Views.Grid grid = new ObredexCommon.Obredex.Views.Grid(GridViewFaturaKalem);
            grid.VeriListeAyar(50);
            // SqlConnection.Open throws InvalidOperationException when the connection is not
            // closed, so an open connection is closed first.
            if (Baglan.State == ConnectionState.Open) Baglan.Close();
            Baglan.Open();
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = Baglan;
            // The database name comes from Islemler.SirketName, and each row is shown as number
            // and code joined by a dash; for example BASITEMNO 3 with BASKOD 'X' displays as
            // '3-X'. Ordering by BASITEMNO keeps the list in item-number order.
            cmd.CommandText = "SELECT BASITEMNO,CAST(BASITEMNO AS VARCHAR) +'-'+ BASKOD AS BASKOD\r\n                            FROM " + Islemler.SirketName + "..BASLIKTAN WITH(NOLOCK) WHERE BASMODUL='" + Conversions.ToString(2) + "' AND BASKONU=41 ORDER BY BASITEMNO";
            cmd.ExecuteNonQuery();
            // The adapter runs the same SELECT again to fill the table; because the connection is
            // already open, Fill leaves it open afterward.
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            da.Fill(dt);
            // One DataTable backs both the shipping and the invoice address lookups, so both show
            // the same list and store BASITEMNO as the selected value.
            txtSevkAdresNo.Properties.ValueMember = "BASITEMNO";
            txtSevkAdresNo.Properties.DisplayMember = "BASKOD";
            txtSevkAdresNo.Properties.DataSource = dt;
            txtFatAdresNo.Properties.ValueMember = "BASITEMNO";
            txtFatAdresNo.Properties.DisplayMember = "BASKOD";
            txtFatAdresNo.Properties.DataSource = dt;
            // Each numeric column takes its decimal places from Islemler.HaneBoy by kind:
            // quantities use Miktar, foreign-currency columns use DovizTutar, DovizFiyat or
            // DovizKur, and prices use Fiyat; the KDVYUZ, ISKYUZ and EBT columns reuse the Fiyat
            // setting, and only FATHARTUTAR uses Tutar.
            Editors.HaneBoy.Column(colFATHARMIKTAR, Islemler.HaneBoy.Miktar, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARMIKTAR2, Islemler.HaneBoy.Miktar, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARMIKTAR3, Islemler.HaneBoy.Miktar, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARMIKTAR4, Islemler.HaneBoy.Miktar, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARMIKTAR5, Islemler.HaneBoy.Miktar, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colDovTutar, Islemler.HaneBoy.DovizTutar, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARDOVFIYAT, Islemler.HaneBoy.DovizFiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colDovkur, Islemler.HaneBoy.DovizKur, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARDOVKUR, Islemler.HaneBoy.DovizKur, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARDOVTUTAR, Islemler.HaneBoy.DovizTutar, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARDOVFIYAT, Islemler.HaneBoy.DovizFiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARFIYAT, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARNETFIYAT, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARKDVYUZ, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARTUTAR, Islemler.HaneBoy.Tutar, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARISKYUZ1, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARISKYUZ2, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARISKYUZ3, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARISKYUZ4, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHARISKYUZ5, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHAREBTEN, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHAREBTBOY, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHAREBTAGR, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHAREBTHCM, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            Editors.HaneBoy.Column(colFATHAREBTYUK, Islemler.HaneBoy.Fiyat, ButtonType.HaneBoy);
            // Defaults and captions are loaded last, once every control they write to has been
            // created and configured.
            SabitlerGetir();
            BaslikGetir();
        }
        /// <summary>
        /// Selects the header tab when the form loads; any exception is shown by Msg.Hata instead
        /// of leaving the event.
        /// </summary>
        private void FrmFatura_Load(object sender, EventArgs e)
        {
            try
            {
                XtraTabControl1.SelectedTabPage = XtraTabFisBilgileri;
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception in the Visual Basic Err object before it
                // is shown, and ClearProjectError resets it afterward; every handler here ends
                // with the same three calls.
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// On OK only the first selected row's CarKod is handed to CariGetir; cancelling the dialog
        /// leaves the form unchanged.
        /// </summary>
        private void txtFatFisCarKod_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ObredexCariForms.FrmListCarKart FormCarListe = new ObredexCariForms.FrmListCarKart(true);
                if (FormCarListe.ShowDialog() == DialogResult.OK) CariGetir(FormCarListe.Result[0].CarKod);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
         

        /// <summary>
        /// Button index 0 picks a code from the warehouse list dialog, index 1 passes the editor to
        /// Degistir, and any other button does nothing.
        /// </summary>
        private void txtFatFisANADEPO_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                if (e.Button.Index == 0)
                {
                    ObredexForms.FrmListDepo FormLDepo = new ObredexForms.FrmListDepo();
                    if (FormLDepo.ShowDialog() == DialogResult.OK) txtFatFisANADEPO.Text = FormLDepo.Result[0].DepKod;
                }
                else if (e.Button.Index == 1)
                    Degistir(sender);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// On OK the first result's SatKod replaces the editor text; cancelling keeps the current
        /// value.
        /// </summary>
        private void txtFatFisSATKOD_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListSatici FormSatici = new ObredexForms.FrmListSatici();
                if (FormSatici.ShowDialog() == DialogResult.OK) txtFatFisSATKOD.Text = FormSatici.Result[0].SatKod;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// On OK the first result's PartiKod replaces the editor text; cancelling keeps the current
        /// value.
        /// </summary>
        private void txtFatFisPARTIKOD_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ObredexStokForms.FrmListParti FormParti = new ObredexStokForms.FrmListParti(true);
                if (FormParti.ShowDialog() == DialogResult.OK) txtFatFisPARTIKOD.Text = FormParti.Result[0].PartiKod;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// On OK the first result's MasMerKod replaces the editor text; cancelling keeps the
        /// current value.
        /// </summary>
        private void txtFatFisMASMER_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListMasMer FormMasrafMer = new ObredexForms.FrmListMasMer();
                if (FormMasrafMer.ShowDialog() == DialogResult.OK) txtFatFisMASMER.Text = FormMasrafMer.Result[0].MasMerKod;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Gets the row-level captions for the Eta module through Titles and writes Saha1 to Saha3
        /// to lblozkod1 to lblozkod3; if the call fails, the labels keep their designer text.
        /// </summary>
        public void BaslikGetir()
        {
            try
            {
                Titles editor = new Titles(Islemler.Command, Moduller.Eta);
                Titles.IResult Veri = editor.Islem(Titles.Type.Satir);
                {
                    lblozkod1.Text = Veri.Saha1;
                    lblozkod2.Text = Veri.Saha2;
                    lblozkod3.Text = Veri.Saha3;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Reads the user's saved defaults in one single-row query and then fills the unit list. It
        /// also builds the code-type lookup, the EFaturaTipi and GonderiSekliTipi lookups and the
        /// source-module lookup, and last asks the collection form to load its payment types.
        /// </summary>
        public void SabitlerGetir()
        {
            try
            {
                if (Baglan.State == ConnectionState.Open) Baglan.Close();
                Baglan.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = Baglan;
                // A null user code is sent as an empty string, so the subqueries match settings
                // stored under an empty SABITKULKOD; a NULL parameter would make every equality
                // test false.
                cmd.Parameters.Add("@KULKOD", SqlDbType.VarChar, 40).Value = Islemler.KulKod ?? "";
                // Every column is a scalar subquery wrapped in ISNULL, and the SELECT has no FROM,
                // so it returns exactly one row and a missing setting comes back as 0 or an empty
                // string. KDVKISNO holds the KDVKISORAN of the master-database row whose number is
                // the user's stored SABITDBL cast to an integer; for example, a stored 2.0 looks
                // up KDVKISNO 2.
                cmd.CommandText = "SELECT ISNULL((SELECT KDVKISORAN FROM " + Islemler.MasterName + "..KDVKISIM WHERE KDVKISNO=CAST(ISNULL((SELECT SABITDBL FROM SABITLER WITH(NOLOCK) WHERE SABITKULKOD=@KULKOD AND SABITMODUL=3 AND SABITKONU=1001),0) AS INT)),0)  AS KDVKISNO,\r\nISNULL((select SABITSTR from " + Islemler.SirketName + "..SABITLER WITH(NOLOCK) WHERE SABITKULKOD=@KULKOD AND SABITMODUL=15 AND SABITKONU=1001),'')AS DEPO,\r\nISNULL((select SABITSTR from " + Islemler.SirketName + "..SABITLER WITH(NOLOCK) WHERE SABITKULKOD=@KULKOD AND SABITMODUL=15 AND SABITKONU=1013),'')AS MASMER,\r\nISNULL((select SABITSTR from " + Islemler.SirketName + "..SABITLER WITH(NOLOCK) WHERE SABITKULKOD=@KULKOD AND SABITMODUL=15 AND SABITKONU=1009),'')AS SATKOD,\r\nISNULL((select SABITSTR from " + Islemler.SirketName + "..SABITLER WITH(NOLOCK) WHERE SABITKULKOD=@KULKOD AND SABITMODUL=15 AND SABITKONU=1010),'')AS HAZKOD,\r\nISNULL((select SABITSTR from " + Islemler.SirketName + "..SABITLER WITH(NOLOCK) WHERE SABITKULKOD=@KULKOD AND SABITMODUL=15 AND SABITKONU=1011),'')AS KONTKOD,\r\nISNULL((select SABITSTR from " + Islemler.SirketName + "..SABITLER WITH(NOLOCK) WHERE SABITKULKOD=@KULKOD AND SABITMODUL=15 AND SABITKONU=1012),'')AS ONAYKOD,\r\nISNULL((select SABITSTR from " + Islemler.SirketName + "..SABITLER WITH(NOLOCK) WHERE SABITKULKOD=@KULKOD AND SABITMODUL=15 AND SABITKONU=1026),'')AS ISYERI";
                SqlDataReader dr = cmd.ExecuteReader();
                // Because the query has no FROM, Read finds its single row. Both branches close
                // the reader, which must happen before the command is reused, since the connection
                // allows one open reader.
                if (dr.Read())
                {
                    txtFatFisMASMER.Text = dr["MASMER"].ToString().Trim();
                    txtFatFisSATKOD.Text = dr["SATKOD"].ToString().Trim();
                    txtFatFisHAZKOD.Text = dr["HAZKOD"].ToString().Trim();
                    txtFatFisKONTKOD.Text = dr["KONTKOD"].ToString().Trim();
                    txtFatFisONAYKOD.Text = dr["ONAYKOD"].ToString().Trim();
                    // The rate goes through Decimal and N0 formatting, so a stored 18.00 shows as
                    // 18 and a missing rate shows as 0.
                    txtFatFisKDVORANI.Text = Conversions.ToDecimal(dr["KDVKISNO"].ToString().Trim()).ToString("N0"); 
                    dr.Close();
                }
                else
                {
                    dr.Close();
                }
                // The same command and its @KULKOD parameter are reused; the unit query does not
                // refer to the parameter.
                cmd.CommandText = "SELECT STKBIRIMKOD FROM " + Islemler.SirketName + "..STKBIRIM WITH(NOLOCK) ORDER BY STKBIRIMKOD";
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dtB = new DataTable();
                da.Fill(dtB);
                // With an empty unit table Count - 1 is -1, so the loop body never runs.
                for (int i = 0; i <= dtB.Rows.Count - 1; i++)
                    secbirim.Items.Add(dtB.Rows[i][0].ToString().Trim());
                // The connection is closed after the unit load; the lookups built below are
                // in-memory tables and need no database.
                if (Baglan.State == ConnectionState.Open) Baglan.Close();

                DataTable dt = new DataTable();
                dt.Columns.Add("id", typeof(int));
                dt.Columns.Add("name", typeof(string));
                // Row Ekle
                dt.Rows.Add(1, "1-Ürün Kartı");
                dt.Rows.Add(2, "2-Hizmet Kartı");
                dt.Rows.Add(3, "3-Açıklama");

                // LookUp Edit bileşenini yapılandır
                seckodtip.ValueMember = "id";
                seckodtip.DisplayMember = "name";
                seckodtip.DataSource = dt;

                // DinamikLookUpEdit is given each editor together with the enum type that supplies
                // its values.
                var efatTipi = new DinamikLookUpEdit(txtFatFisEFatFlag, typeof(EFaturaTipi));
                var gonderiSekli = new DinamikLookUpEdit(txtGonderimSekli, typeof(GonderiSekliTipi));

                // The source lookup lists the Moduller enum as an ID and NAME table and starts on
                // Moduller.Eta.
                txtFatFisKAYNAK.Properties.DataSource = Cevir.EnumToDatatable(typeof(Moduller));
                txtFatFisKAYNAK.Properties.ValueMember = "ID";
                txtFatFisKAYNAK.Properties.DisplayMember = "NAME";
                txtFatFisKAYNAK.EditValue = Moduller.Eta;
                // FormTahsilat was created in the constructor before this method runs, so it
                // exists when its payment types are loaded.
                FormTahsilat.OdemeTurleriniGetir();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
    }
}
