/*
 * Fills the focused invoice line in GridViewFaturaKalem from SQL Server lookups on the shared
 * Baglan connection. StokGetir writes code, name and unit, plus VAT rate, price type or service
 * price where its branch sets them. It then loads dimensions and refreshes the UserStokBakiye1
 * balance panel. FiyatGetir writes price, currency and discount columns from a numbered price
 * list, then lets the customer price list's group discounts override them. Each query closes and
 * reopens Baglan first, so it always starts on a freshly opened connection. The RowDeleted handler
 * points the balance panel at the newly focused row and recalculates the invoice totals.
 */
using ObredexCommon;
using ObredexForms;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;
using ObredexCommon.Obredex.Enums.Eta;
using ObredexCommon.Obredex.Data.Editors;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using ObredexCommon.Obredex.Data.Eta;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Controls;
using ObredexStokForms;
using DevExpress.XtraBars.Ribbon;
using ObredexCommon.Obredex.Data.Editors.Models;
using ObredexComponents;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using ObredexResources;

namespace PriveVio
{
    public partial class FrmFatura
        : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        #region "FiyatGetir"
        public void FiyatGetir(string Fiyno, string Stkkod)
        {
            try
            {
                // Nothing is queried unless both the price number and the item code are present;
                // an empty one leaves the row unchanged with no message. The non-short-circuit &
                // evaluates both checks either way.
                if (!string.IsNullOrEmpty(Fiyno) & !string.IsNullOrEmpty(Stkkod))
                {
                    // Closing before opening resets Baglan whatever state an earlier call left it
                    // in, since many methods share this one connection.
                    if (Baglan.State == ConnectionState.Open)
                        Baglan.Close();
                    Baglan.Open();
                    var cmd = new SqlCommand();
                    cmd.Connection = Baglan;
                    // The subquery adds the item's group code to the price row, so a single reader
                    // supplies both the price and the key for the later customer discount lookup.
                    // The company database name is concatenated in, while the codes go in as
                    // parameters.
                    cmd.CommandText = "select TOP 1 STKFIYTUTAR,STKFIYDEPKOD,STKFIYISKYUZ1,STKFIYISKYUZ2,STKFIYISKYUZ3,STKFIYISKYUZ4,STKFIYISKYUZ5,STKFIYDOVKOD,STKFIYDOVTUR,\r\n(SELECT TOP 1 STKGRUPKOD FROM " + Islemler.SirketName + "..STKKART  WITH(NOLOCK) WHERE STKKOD=@Stkkod) AS STKGRUPKOD\r\nfrom " + Islemler.SirketName + "..STKFIYAT WITH(NOLOCK) WHERE STKFIYSTKKOD=@Stkkod AND STKFIYNO=@Fiyno";
                    cmd.Parameters.AddWithValue("@Stkkod", Stkkod);
                    cmd.Parameters.AddWithValue("@Fiyno", Fiyno);
                    var dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        string gDOVKOD = dr["STKFIYDOVKOD"].ToString().Trim();
                        string gDOVTUR = dr["STKFIYDOVTUR"].ToString().Trim();
                        string gDEPOKOD = dr["STKFIYDEPKOD"].ToString().Trim();
                        string gGRUPKOD = dr["STKGRUPKOD"].ToString().Trim();
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVKOD", gDOVKOD);
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDEPOKOD", gDEPOKOD);
                        // These five discounts come from the stock price list and act as defaults;
                        // the CARFIYAT lookup below can overwrite all five.
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ1", dr["STKFIYISKYUZ1"].ToString().Trim());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ2", dr["STKFIYISKYUZ2"].ToString().Trim());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ3", dr["STKFIYISKYUZ3"].ToString().Trim());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ4", dr["STKFIYISKYUZ4"].ToString().Trim());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ5", dr["STKFIYISKYUZ5"].ToString().Trim());
                        // A non-empty currency code means STKFIYTUTAR is a foreign-currency
                        // amount. It is stored as FATHARDOVFIYAT, and FATHARFIYAT gets its local
                        // equivalent.
                        if (!string.IsNullOrEmpty(gDOVKOD))
                        {
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVFIYAT", dr["STKFIYTUTAR"].ToString().Trim());
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVKOD", gDOVKOD);
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVTUR", gDOVTUR);
                            // The row's own rate wins unless it is "0" or blank, in which case the
                            // header rate txtFatFisDOVKUR is used. Example: the row rate is blank
                            // and the header is 30, so the rate is 30. Non-numeric header text
                            // would throw into the catch below.
                            decimal gDOVKUR = ((GridViewFaturaKalem.GetFocusedRowCellValue("FATHARDOVKUR").ToString().Trim() != "0") & !string.IsNullOrEmpty(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARDOVKUR").ToString().Trim())) ? Conversions.ToDecimal(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARDOVKUR")) : Conversions.ToDecimal(txtFatFisDOVKUR.Text.Trim());
                            // Operators.MultiplyObject multiplies the raw reader value by the
                            // rate; for example, 12.5 × 30 gives 375 in FATHARFIYAT.
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYAT", Operators.MultiplyObject(dr["STKFIYTUTAR"], gDOVKUR));
                        }
                        else
                        {
                            // Without a currency, the list amount is the line price directly. The
                            // currency columns are still written (as blanks) so values from a
                            // previous item do not linger.
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYAT", dr["STKFIYTUTAR"].ToString().Trim());
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVKOD", gDOVKOD);
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVTUR", gDOVTUR);
                        }
                        // The reader must be closed before cmd runs its second query on the same
                        // connection.
                        dr.Close();
                        // Customer discounts apply only when the item has a group code and the
                        // invoice has a customer price list code. CARFIYSTKTIP=2 restricts the
                        // match to rows keyed by group code rather than by item.
                        if (!string.IsNullOrEmpty(gGRUPKOD) & !string.IsNullOrEmpty(txtCarFiyList.Text.Trim()))
                        {
                            cmd.CommandText = "select TOP 1 CARFIYISKYUZ1,CARFIYISKYUZ2,CARFIYISKYUZ3,CARFIYISKYUZ4,CARFIYISKYUZ5 from " + Islemler.SirketName + "..CARFIYAT WITH(NOLOCK)\r\nwhere CARFIYKOD=@CarFiyKod AND CARFIYSTKTIP=2 AND CARFIYSTKKOD=@GrupKod";
                            // The earlier @Stkkod and @Fiyno parameters stay on cmd; these two are
                            // added alongside them for the second statement.
                            cmd.Parameters.AddWithValue("@CarFiyKod", txtCarFiyList.Text.Trim());
                            cmd.Parameters.AddWithValue("@GrupKod", gGRUPKOD);
                            dr = cmd.ExecuteReader();
                            if (dr.Read())
                            {
                                // A match replaces every one of the five stock-list discounts with
                                // the customer's group discounts.
                                GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ1", dr["CARFIYISKYUZ1"].ToString().Trim());
                                GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ2", dr["CARFIYISKYUZ2"].ToString().Trim());
                                GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ3", dr["CARFIYISKYUZ3"].ToString().Trim());
                                GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ4", dr["CARFIYISKYUZ4"].ToString().Trim());
                                GridViewFaturaKalem.SetFocusedRowCellValue("FATHARISKYUZ5", dr["CARFIYISKYUZ5"].ToString().Trim());
                                dr.Close();
                            }
                            else
                            {
                                dr.Close();
                            }
                        }
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                    }
                    else
                    {
                        dr.Close();
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        // The connection is closed before the message box so it is not held open
                        // while the user reads it.
                        Msg.Mesaj((Fiyno + " Nolu Fiyat Bulunamadı ..."), true);
                    }
                }
            }
            catch (Exception e)
            {
                // The VB project-error calls bracket Msg.Hata, which shows the exception to the
                // user instead of letting it propagate.
                ProjectData.SetProjectError(e);
                Msg.Hata(e);
                ProjectData.ClearProjectError();
            }
        }
        #endregion

        #region "StokGetir"
        /// <summary>
        /// Resolves the typed code to a stock item or a service and fills the focused row. When the
        /// code is not found in a stock or service branch, it opens a picker and restarts with the
        /// chosen code. It always ends with the dimension lookup and balance refresh unless the
        /// picker path returned early.
        /// </summary>
        public void StokGetir(string Stkkod)
        {
            try
            {
                // Declared up front so each branch and the shared dimension section below can
                // reuse the same reader variable.
                SqlDataReader dr = null;
                if (Baglan.State == ConnectionState.Open)
                    Baglan.Close();
                Baglan.Open();
                var cmd = new SqlCommand();
                cmd.Connection = Baglan;
                // A blank FATHARKODTIP is treated as 1, so a fresh row picks its branch as though
                // that type were set.
                KodTipi gFATHARKODTIP = (KodTipi)((Operators.CompareString(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "", false) != 0) ? Conversions.ToInteger(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP")) : 1);
                // In the Ekran application mode, TBLSTSABIT is read regardless of the row's code
                // type. Its columns are run through DBO.TRK and aliased to the STKKART names, so
                // the field reads below match the STKKART branch.
                if (Islemler.Uygulama == Uygulama.Ekran)
                {
                    cmd.CommandText = "select TOP 1\r\n                                        DBO.TRK(STOK_KODU) AS  STKKOD,\r\n                                        DBO.TRK(GRUP_KODU) AS  STKGRUPKOD,\r\n                                        DBO.TRK(STOK_ADI) AS  STKCINSI,\r\n                                        DBO.TRK(OLCU_BR1) AS  STKBIRIM,\r\n                                        DBO.TRK(SATIS_FIAT1) AS  STKOTOCIKFIY,\r\n                                        DBO.TRK(SATIS_FIAT2) AS  STKOTOCIKFIY2,\r\n                                        DBO.TRK(SATIS_FIAT3) AS  STKOTOCIKFIY3,\r\n                                        DBO.TRK(SATIS_FIAT4) AS  STKOTOCIKFIY4,\r\n                                        DBO.TRK(ALIS_FIAT1) AS  STKOTOGIRFIY,\r\n                                        DBO.TRK(ALIS_FIAT2) AS  STKOTOGIRFIY2,\r\n                                        DBO.TRK(ALIS_FIAT3) AS  STKOTOGIRFIY3,\r\n                                        DBO.TRK(ALIS_FIAT4) AS  STKOTOGIRFIY4,\r\n                                        DBO.TRK(ALIS_KDV_KODU) AS  STKGENKDVNO,\r\n                                        DBO.TRK(ALIS_FIAT1) AS  STKOTOGIRFIY\r\n from TBLSTSABIT WITH(NOLOCK)  WHERE DBO.TRK(STOK_KODU)=@Stkkod";
                    cmd.Parameters.AddWithValue("@Stkkod", Stkkod ?? string.Empty);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        // YanBekle is false while these cells are written and becomes true again
                        // afterwards, so any code reading the flag sees false during the writes.
                        YanBekle = false;
                        // Stkkod is replaced with the code as stored, so the dimension and balance
                        // lookups later in the method use the stored form, not the typed text.
                        Stkkod = dr["STKKOD"].ToString().Trim();
                        string gGRUPKOD = dr["STKGRUPKOD"].ToString().Trim();
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKKOD", Stkkod);
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKCINS", dr["STKCINSI"].ToString());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKBRM", dr["STKBIRIM"].ToString());
                        // The code type is forced to stock, so later reads of FATHARKODTIP on this
                        // row take the stock path.
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARKODTIP", KodTipi.Stok);
                        var genel = new Genel(cmd);
                        string SATIS_FIAT = dr["STKOTOCIKFIY"].ToString().Trim();
                        string GIRIS_FIAT = dr["STKOTOGIRFIY"].ToString().Trim();
                        // Conversions.ToInteger throws on a DBNull or non-numeric VAT number,
                        // which lands in the catch.
                        int gEKRANKDVNO = Conversions.ToInteger(dr["STKGENKDVNO"]);
                        dr.Close();
                        YanBekle = true;
                        // With no automatic price number on the customer, the price type comes
                        // from the item itself. When txtFatFisGCFLAG is "1" it uses the
                        // STKOTOGIRFIY value; otherwise it uses STKOTOCIKFIY.
                        if (string.IsNullOrEmpty(txtCarOtoCikFiyNo.Text.Trim()))
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYTIP", txtFatFisGCFLAG.Text.Trim() == "1" ? GIRIS_FIAT : SATIS_FIAT);
                        else
                        {
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYTIP", txtCarOtoCikFiyNo.Text.Trim());
                        }
                    }
                    else
                    {
                        dr.Close();
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                    }
                }
                else if (gFATHARKODTIP == KodTipi.Stok)
                {
                    // STKKART is read with SELECT *, so every column named below must exist in
                    // that table.
                    cmd.CommandText = "select TOP 1 * from " + Islemler.SirketName + "..STKKART WITH(NOLOCK) WHERE STKKOD=@Stkkod";
                    cmd.Parameters.AddWithValue("@Stkkod", Stkkod ?? string.Empty);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        YanBekle = false;
                        Stkkod = dr["STKKOD"].ToString().Trim();
                        string gGRUPKOD = dr["STKGRUPKOD"].ToString().Trim();
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKKOD", Stkkod);
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKCINS", dr["STKCINSI"].ToString());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKBRM", dr["STKBIRIM"].ToString());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARKODTIP", KodTipi.Stok);
                        // Genel receives cmd, and the VAT rate lookup runs only after dr.Close, so
                        // the connection has no open reader when Genel uses it.
                        var genel = new Genel(cmd);
                        string SATIS_FIAT = dr["STKOTOCIKFIY"].ToString().Trim();
                        string GIRIS_FIAT = dr["STKOTOGIRFIY"].ToString().Trim();
                        int gEKRANKDVNO = Conversions.ToInteger(dr["STKGENKDVNO"]);
                        dr.Close();
                        // The VAT number is translated into a rate using the master database name,
                        // and the rate is stored in FATHARKDVYUZ.
                        decimal gKDVORANI = genel.GetKdvOran(gEKRANKDVNO, Islemler.MasterName);
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARKDVYUZ", gKDVORANI);
                        YanBekle = true;
                        if (string.IsNullOrEmpty(txtCarOtoCikFiyNo.Text.Trim()))
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYTIP", txtFatFisGCFLAG.Text.Trim() == "1" ? GIRIS_FIAT : SATIS_FIAT);
                        else
                        {
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYTIP", txtCarOtoCikFiyNo.Text.Trim());
                        }
                    }
                    else
                    {
                        dr.Close();
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        // The picker returns only after the user chooses. The recursive call
                        // reruns the whole method, including the dimension lookup and balance
                        // refresh, so this outer call returns after it instead of repeating them
                        // for the original code.
                        var frm = new FrmListStk(true);
                        // If the user cancels the picker, execution falls through to the dimension
                        // lookup using the original, unmatched code.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            StokGetir(frm.Result[0].StkKod);
                            return;
                        }
                    }
                }
                else if (gFATHARKODTIP == KodTipi.Hizmet)
                {
                    // The service branch keys on HIZKOD but writes into the same grid columns as
                    // stock items, so a line can hold either kind.
                    cmd.CommandText = "select TOP 1 * FROM " + Islemler.SirketName + "..HIZMET WITH(NOLOCK) WHERE HIZKOD=@Stkkod";
                    cmd.Parameters.AddWithValue("@Stkkod", Stkkod ?? string.Empty);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        YanBekle = false;
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKKOD", Stkkod);
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKCINS", dr["HIZADI"].ToString());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKBRM", dr["HIZBIRIM"].ToString());
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVKOD", dr["HIZFIYDOVKOD"].ToString());
                        int gEKRANKDVNO = Conversions.ToInteger(dr["HIZGENKDVNO"]);
                        // The service unit price is kept in a local and written only after the VAT
                        // rate is set and the connection is closed.
                        decimal gHIZFIYAT = Conversions.ToDecimal(dr["HIZBRMFIYAT"].ToString());
                        dr.Close();
                        var genel = new Genel(cmd);
                        decimal gKDVORANI = genel.GetKdvOran(gEKRANKDVNO, Islemler.MasterName);
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARKDVYUZ", gKDVORANI);
                        YanBekle = true;
                        dr.Close();
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        // Services take their price straight from HIZBRMFIYAT. No price type is
                        // written here, unlike in the stock branches.
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYAT", gHIZFIYAT);
                    }
                    else
                    {
                        dr.Close();
                        if (Baglan.State == ConnectionState.Open)
                            Baglan.Close();
                        // Mirrors the stock picker: choosing a service restarts the lookup with
                        // its HIZKOD, and cancelling falls through.
                        var frm = new FrmListHizmet(true);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            StokGetir(frm.Result[0].HizKod);
                            return;
                        }
                    }
                }

                // Ebat hesapla
                if (Baglan.State == ConnectionState.Open)
                    Baglan.Close();
                // The branches above may have closed Baglan, so it is reopened for the dimension
                // query.
                Baglan.Open();
                // This query has no company database prefix, so EBATLAR is resolved in the
                // connection's current database. The literal filter values are used as given.
                cmd.CommandText = "SELECT EBATMIK1,EBATMIK2,EBATMIK3,EBATMIK4,EBATMIK5,EBATMIK6,EBATMIK7 FROM EBATLAR WITH(NOLOCK) WHERE EBATMODUL=1 AND EBATKONU=1 AND EBATKOD=@Stkkod AND EBATSIRANO=1";
                // cmd still carries the @Stkkod parameter from the branch query; clearing first
                // keeps the same name from being added twice.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@Stkkod", Stkkod ?? string.Empty);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    YanBekle = false;
                    // Each EBATMIK column is converted to decimal, and a DBNull value would throw
                    // into the catch. EBATMIK6 goes to FATHAREBTAGR; EBATMIK5 and EBATMIK7 are
                    // read but not used.
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTEN", Conversions.ToDecimal(dr["EBATMIK1"]));
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTBOY", Conversions.ToDecimal(dr["EBATMIK2"]));
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTYUK", Conversions.ToDecimal(dr["EBATMIK3"]));
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTHCM", Conversions.ToDecimal(dr["EBATMIK4"]));
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTAGR", Conversions.ToDecimal(dr["EBATMIK6"]));
                    YanBekle = true;
                    dr.Close();
                }
                else
                {
                    dr.Close();
                    YanBekle = false;
                    // An item with no dimension row gets zeros, so dimensions from the line's
                    // previous item are not carried over.
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTEN", 0);
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTBOY", 0);
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTYUK", 0);
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTHCM", 0);
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTAGR", 0);
                    YanBekle = true;
                }
                // The balance panel is refreshed for the resolved code even when the row is a
                // service or no branch matched.
                UserStokBakiye1.Getir(Stkkod);
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                // The connection is closed before the error is shown, so a failed lookup does not
                // leave Baglan open.
                if (Baglan.State == ConnectionState.Open)
                    Baglan.Close();
                Msg.Hata(e);
                ProjectData.ClearProjectError();
            }
        }
        #endregion

        #region "Radlar"
        /// <summary>
        /// After a deletion, focus moves to another row. The handler points the balance panel at
        /// that row's stock code, or clears it for services or when no row is focused, then
        /// recalculates.
        /// </summary>
        private void GridViewFaturaKalem_RowDeleted(object sender, RowDeletedEventArgs e)
        {
            try
            {
                // A negative handle means no data row has focus, for example when the grid is now
                // empty, so the panel is cleared instead.
                if (!(GridViewFaturaKalem.FocusedRowHandle < 0))
                {
                    // This uses the same default as StokGetir: a blank code type counts as 1.
                    var gFATHARKODTIP = (KodTipi)((Operators.CompareString(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "", false) != 0) ? Conversions.ToInteger(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP")) : 1);
                    if (gFATHARKODTIP == KodTipi.Stok)
                        UserStokBakiye1.Getir(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim());
                    else
                    {
                        UserStokBakiye1.Getir("");
                    }
                }
                else
                {
                    UserStokBakiye1.Getir("");
                }
                // Fatura_alttoplam runs after every deletion, whichever balance branch was taken.
                Fatura_alttoplam();
            }
            catch (Exception ex)
            {
                // Exceptions are cleared without any message, so a failure here never interrupts
                // the user's deletion.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }
        #endregion
    }
}
