/*
 * Handles the invoice form's toolbar and editor buttons. These cover moving between saved
 * invoices, opening related account, stock, slip, payment and print forms, editing the line grid
 * GridViewFaturaKalem, and turning a general discount amount into a rate or back. Navigation opens
 * the shared Baglan connection, reads one FATFIS reference number, closes the reader and hands the
 * number to EskiFatura. When bekle is true, navigating, printing or starting a new invoice first
 * needs the user to answer OK. Discount edits and row copies end with Fatura_alttoplam so the
 * totals follow the changed values. Most handlers catch every exception and pass it to Msg.Hata,
 * so a failure shows a message instead of closing the form.
 */
#pragma warning disable CS0109
using Microsoft.VisualBasic.CompilerServices;
namespace PriveVio
{
    public partial class FrmFatura
    {
        /// <summary>
        /// Loads the next, previous, first or last invoice that has the same GCFLAG, IADEFLAG and
        /// TIPI as the invoice on screen. The direction comes from the clicked item's name.
        /// </summary>
        void btnGezinti_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // When bekle is set, the handler goes on only if the user answers OK to
                // Msg.AskAdd. Any other answer returns before the database is touched.
                if (bekle)
                    if (Msg.Sor(Msg.AskAdd) == System.Windows.Forms.DialogResult.OK)
                    {
                    }
                    else
                    {
                        return;
                    }

                // Calling Open on a SqlConnection that is already open throws
                // InvalidOperationException, so the connection is closed first and then reopened.
                if (Baglan.State == System.Data.ConnectionState.Open)
                    Baglan.Close();
                Baglan.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = Baglan;
                // The four header fields are trimmed and bound as parameters, so " 57 " is sent as
                // "57". Only the next and previous queries use @REFNO.
                cmd.Parameters.AddWithValue("@REFNO", txtFatFisFATREFNO.Text.Trim());
                cmd.Parameters.AddWithValue("@GCFLAG", txtFatFisGCFLAG.Text.Trim());
                cmd.Parameters.AddWithValue("@IADEFLAG", txtFatFisIADEFLAG.Text.Trim());
                cmd.Parameters.AddWithValue("@TIPI", txtFatFisTIPI.Text.Trim());
                System.Data.SqlClient.SqlDataReader dr;
                // Each query is picked by comparing this name with a button's Name. If no button
                // matches, CommandText stays empty, ExecuteReader throws, and the catch block
                // reports the error.
                string sName = e.Item.Name.Trim();
                // WHERE 1=1 lets the CariKisit.ExistsSorgu text and each later condition start
                // with AND. Next takes the lowest number above the current one (ascending, TOP 1),
                // and previous uses < with DESC to take the highest number below it. With 10, 12
                // and 15 on file and 12 on screen, next gives 15 and previous gives 10.
                if (sName == btnSonra.Name)
                    cmd.CommandText = "select TOP 1 FATFISREFNO FROM " + ObredexCommon.Islemler.SirketName + "..FATFIS WITH(NOLOCK) WHERE 1=1 " + CariKisit.ExistsSorgu("FATFISCARKOD") + " AND FATFISREFNO>@REFNO AND FATFISGCFLAG=@GCFLAG AND FATFISIADEFLAG=@IADEFLAG AND FATFISTIPI=@TIPI ORDER BY FATFISREFNO ASC";
                else if (sName == btnOnce.Name)
                    cmd.CommandText = "select TOP 1 FATFISREFNO FROM " + ObredexCommon.Islemler.SirketName + "..FATFIS WITH(NOLOCK) WHERE 1=1 " + CariKisit.ExistsSorgu("FATFISCARKOD") + " AND FATFISREFNO<@REFNO AND FATFISGCFLAG=@GCFLAG AND FATFISIADEFLAG=@IADEFLAG AND FATFISTIPI=@TIPI ORDER BY FATFISREFNO DESC";
                else if (sName == btnIlkFatura.Name)
                    cmd.CommandText = "select TOP 1 FATFISREFNO FROM " + ObredexCommon.Islemler.SirketName + "..FATFIS WITH(NOLOCK) WHERE 1=1 " + CariKisit.ExistsSorgu("FATFISCARKOD") + " AND FATFISGCFLAG=@GCFLAG AND FATFISIADEFLAG=@IADEFLAG AND FATFISTIPI=@TIPI ORDER BY FATFISREFNO ASC";
                else if (sName == btnSonFatura.Name)
                    cmd.CommandText = "select TOP 1 FATFISREFNO FROM " + ObredexCommon.Islemler.SirketName + "..FATFIS WITH(NOLOCK) WHERE 1=1 " + CariKisit.ExistsSorgu("FATFISCARKOD") + " AND FATFISGCFLAG=@GCFLAG AND FATFISIADEFLAG=@IADEFLAG AND FATFISTIPI=@TIPI ORDER BY FATFISREFNO DESC";
                dr = cmd.ExecuteReader();
                // Read returns false when no row matched, which leads to the "not found" branch.
                if (dr.Read())
                {
                    // The value goes through its string form and Conversions.ToInteger, so a value
                    // that is not a number throws into the catch.
                    int iFATFISREFNO = Conversions.ToInteger(dr["FATFISREFNO"].ToString().Trim());
                    // The reader is closed before EskiFatura runs, so no open reader is left on
                    // Baglan while the invoice loads.
                    dr.Close();
                    EskiFatura(iFATFISREFNO);
                    // After loading, the slip-information tab is brought to the front so the
                    // loaded header is visible.
                    XtraTabControl1.SelectedTabPage = XtraTabFisBilgileri;
                    if (Baglan.State == System.Data.ConnectionState.Open)
                        Baglan.Close();
                }
                else
                {
                    dr.Close();
                    if (Baglan.State == System.Data.ConnectionState.Open)
                        Baglan.Close();
                    // When nothing matches, the current invoice stays on screen and only a message
                    // is shown.
                    Msg.Mesaj("Kayıt Bulunamadı ...");
                }
            }
            catch (System.Exception ex)
            {
                // Whatever step failed, the connection is closed if it is still open before the
                // error is reported.
                if (Baglan.State == System.Data.ConnectionState.Open)
                    Baglan.Close();
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Opens the account statement for the current account code, but only after Yetki.Cari
        /// allows the teklif permission. A blank code does nothing.
        /// </summary>
        private void btnCariEkstre_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtFatFisCarKod.Text.Trim() != "")
                {
                    if (Yetki.Cari(ObredexCommon.Obredex.Yetki.Cari.teklif) == false)
                        return;
                    var frmCarEkstre = new ObredexCariForms.FrmRprCarEkstre();
                    frmCarEkstre.Yeni();
                    frmCarEkstre.TekCariGetir(txtFatFisCarKod.Text.Trim());
                    frmCarEkstre.Show();
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Opens the existing account card for the current code as a modal dialog under the
        /// Teklifler module. A blank code does nothing.
        /// </summary>
        private void btnSeciliCariKarti_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtFatFisCarKod.Text.Trim() != "")
                {
                    var frmCarKart = new ObredexCariForms.FrmCariKart(ObredexCommon.Obredex.Enums.Moduller.Teklifler, ObredexCariForms.FrmCariKart.PotType.Cari);
                    frmCarKart.Eski_carkart(txtFatFisCarKod.Text.Trim());
                    frmCarKart.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Opens an empty account card as a modal dialog for entering a new account.
        /// </summary>
        private void btnYeniCariKarti_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var frmCarKart = new ObredexCariForms.FrmCariKart(ObredexCommon.Obredex.Enums.Moduller.Teklifler, ObredexCariForms.FrmCariKart.PotType.Cari);
                frmCarKart.Yeni_carkart();
                frmCarKart.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
    
        /// <summary>
        /// Opens an empty stock card as a modal dialog.
        /// </summary>
        private void btnYeniStokKarti_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var frm = new ObredexStokForms.FrmStkKart();
                frm.Yeni_stok();
                frm.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Opens the print design list for this invoice. Yetki.Fatura must allow yazdirma, and when
        /// bekle is set the user must confirm continuing without saving.
        /// </summary>
        private void btnYazdir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (Yetki.Fatura(ObredexCommon.Obredex.Yetki.Fatura.yazdirma) == false)
                    return;
                if (bekle)
                    if (Msg.Sor("Ekrandaki Bilgi Kayıt Edilmemiş" + "\r\n" + "Yinede Devam Etmek İster Misiniz ...") == System.Windows.Forms.DialogResult.OK)
                    {
                    }
                    else
                    {
                        return;
                    }

                // The trimmed invoice reference number selects the record for the FaturaMaster
                // design list.
                var frmList = new ObredexForms.FrmListDizaynTip(ObredexCommon.Obredex.Enums.Design.Moduller.FaturaMaster, txtFatFisFATREFNO.Text.Trim(), "", "0");
                frmList.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        private void BarButtonItem19_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Fatura fiş tipi seçiminde kullanılıyor.
            try
            {
                // Unlike btnYeniFatura, this path checks neither permission nor bekle. Only the
                // first selected type, Result[0], is passed to YeniFatura.
                var frmtip = new FrmFatFisTipList();
                if (frmtip.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    YeniFatura(frmtip.Result[0].FisTipNo);
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Opens the stock slip linked to this invoice, or that slip's print designs, depending on
        /// which editor button was pressed.
        /// </summary>
        private void txtFatFisSTKREFNO_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // A blank or "0" reference means no linked slip, so a message is shown and nothing
                // opens.
                if (txtFatFisSTKREFNO.Text.Trim() == "" | txtFatFisSTKREFNO.Text.Trim() == "0")
                {
                    Msg.Mesaj("Ürün Fiş Bağlantısı Bulunamadı ...");
                    return;
                }

                // Button index 0 opens the slip itself. Any other button opens the StokMaster
                // print design list for the same reference.
                if (e.Button.Index == 0)
                {
                    var frm = new ObredexStokForms.FrmStkFis();
                    // The text is converted with Conversions.ToInteger, so a value that is not a
                    // number ends in the catch.
                    frm.EskiStkFis(Conversions.ToInteger(txtFatFisSTKREFNO.Text.Trim()));
                    frm.ShowDialog();
                }
                else
                {
                    var frm = new ObredexForms.FrmListDizaynTip(ObredexCommon.Obredex.Enums.Design.Moduller.StokMaster, txtFatFisSTKREFNO.Text.Trim(), "", "");
                    frm.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Does the same for the linked account slip: index 0 opens the slip and other buttons open
        /// the CariMaster design list. A blank or "0" reference stops with a message.
        /// </summary>
        private void txtFatFiscarREFNO_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                if (txtFatFiscarREFNO.Text.Trim() == "" | txtFatFiscarREFNO.Text.Trim() == "0")
                {
                    Msg.Mesaj("Fatura Bağlantısı Bulunamadı ...");
                    return;
                }

                if (e.Button.Index == 0)
                {
                    var frm = new ObredexCariForms.FrmCarFis();
                    frm.EskiCariFis(Conversions.ToInteger(txtFatFiscarREFNO.Text.Trim()));
                    frm.ShowDialog();
                }
                else
                {
                    var frm = new ObredexForms.FrmListDizaynTip(ObredexCommon.Obredex.Enums.Design.Moduller.CariMaster, txtFatFiscarREFNO.Text.Trim(), "", "");
                    frm.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// The payment button is enabled only while the closing check box holds true.
        /// </summary>
        private void txtFatFisKAPFLAG_CheckedChanged(object sender, System.EventArgs e)
        {
            btnTahsilat.Enabled = Conversions.ToBoolean(txtFatFisKapFlag.EditValue);
        }
        /// <summary>
        /// Opens the shared FormTahsilat with the invoice's account, date, totals and currency
        /// already filled in. There is no try/catch here, so a failed conversion is not caught in
        /// this handler.
        /// </summary>
        private void btnTahsilat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Conversions.ToBoolean(txtFatFisKapFlag.EditValue))
            {
                FormTahsilat.txtCariKod.Text = txtFatFisCarKod.Text;
                FormTahsilat.txtCariUnvan.Text = txtFatFisCarUnvan.Text;
                FormTahsilat.txtFaturaTarihi.EditValue = txtFatFisTAR.EditValue;
                FormTahsilat.txtFaturaToplami.EditValue = txtFatFisGENTOPLAM2.EditValue;
                FormTahsilat.txtDovKod.Text = txtFatFisDOVKOD.Text;
                FormTahsilat.txtDovTur.Text = txtFatFisDOVTUR.Text;
                FormTahsilat.txtDovizTutari.EditValue = txtFatFisGENTOPLAM2Dov.EditValue;
                // An empty account reference is passed as -1; otherwise the text is converted, so
                // "345" becomes 345.
                FormTahsilat.FaturaRefNo = txtFatFiscarREFNO.Text.Trim().Length == 0 ? -1 : Conversions.ToInteger(txtFatFiscarREFNO.Text);
                FormTahsilat.ShowDialog();
                // Clear empties the collection currently held before the field is pointed at the
                // collection FormTahsilat returns.
                FaturafisToplam.Clear();
                FaturafisToplam = FormTahsilat.FatFisToplam;
            }
        }
        /// <summary>
        /// Exports the invoice lines to Excel in View format under the title "Fatura Kalem
        /// Listesi".
        /// </summary>
        private void GroupControl2_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            try
            {
                var frmExport = new ObredexCommon.Obredex.Editors.Exports();
                frmExport.Excel(GridViewFaturaKalem, "Fatura Kalem Listesi", ObredexCommon.Obredex.Editors.Exports.ExcelFormat.View);
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Moves the focused invoice line one position up through the Grid wrapper around
        /// GridViewFaturaKalem.
        /// </summary>
        private void btnYukari_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var grid = new ObredexCommon.Obredex.Views.Grid(GridViewFaturaKalem);
                grid.UpRow();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Moves the focused invoice line one position down through the same Grid wrapper.
        /// </summary>
        private void btnAsagi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var grid = new ObredexCommon.Obredex.Views.Grid(GridViewFaturaKalem);
                grid.DownRow();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Fills the focused line's price and currency from a last-price picker for the current
        /// account and stock.
        /// </summary>
        private void SecFiyatTipi_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // DevExpress uses negative handles for rows that are not data rows, so the code
                // runs only when a data row has focus.
                if (GridViewFaturaKalem.FocusedRowHandle >= 0)
                {
                    string sCarKod = txtFatFisCarKod.Text.Trim();
                    // A DBNull cell becomes an empty string through ToString, so a line without a
                    // stock code reaches the check below.
                    string sStkKod = GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim();
                    string sStkCins = GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKCINS").ToString().Trim();
                    if (sStkKod == "")
                    {
                        Msg.Mesaj("Lütfen Önce Ürün Seçimi Yapınız ...");
                        return;
                    }

                    // When the application is Hal, nothing is done here.
                    if (ObredexCommon.Islemler.Uygulama == ObredexCommon.Obredex.Enums.Uygulama.Hal)
                    {
                    }
                    else
                    {
                        // An empty GCFLAG text defaults to 1; otherwise the editor value is
                        // converted and passed to the picker.
                        int iFisGC = txtFatFisGCFLAG.Text.Length == 0 ? 1 : Conversions.ToInteger(txtFatFisGCFLAG.EditValue);
                        var frm = new ObredexStokForms.FrmStkSonFiyat(iFisGC, sCarKod, sStkKod);
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // Only the first selected result is used, and it is written into
                            // FATHARFIYAT and FATHARDOVKOD.
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYAT", frm.IResult[0].STKHARFIYAT);
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVKOD", frm.IResult[0].STKHARDOVKOD);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Chooses a detail code for the focused column from the stock's detail list and writes it
        /// back into that same column.
        /// </summary>
        private void benzer_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string sFieldName;
            string sStkKod;
            ObredexCommon.Obredex.Enums.Eta.StokDetayTip stdTip = default;
            try
            {
                sFieldName = GridViewFaturaKalem.FocusedColumn.FieldName;
                sStkKod = GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim();
                // FATHAROZDESKOD asks for ÖzelKod details and FATHARBENZERKOD for Benzerkodlar.
                // Any other column leaves stdTip at its default.
                if (sFieldName == "FATHAROZDESKOD")
                    stdTip = ObredexCommon.Obredex.Enums.Eta.StokDetayTip.ÖzelKod;
                else if (sFieldName == "FATHARBENZERKOD")
                    stdTip = ObredexCommon.Obredex.Enums.Eta.StokDetayTip.Benzerkodlar;
                var frmDet = new ObredexStokForms.FrmListStkDet(sStkKod, stdTip, true);
                if (frmDet.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    GridViewFaturaKalem.SetFocusedRowCellValue(sFieldName, frmDet.Result[0].DetayKod);
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Turns a general discount amount into a rate of the base, where the base is MALTOP minus
        /// KALINDYTOP. With MALTOP 1000, KALINDYTOP 200 and an amount of 80, the base is 800 and
        /// the rate is 10.
        /// </summary>
        private void txtGenelIndirimTutari_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // A blank editor counts as a zero discount.
                decimal G_INDTUTAR = Conversions.ToDecimal(txtGenelIndirimTutari.Text.Trim().Length == 0 ? 0 : txtGenelIndirimTutari.EditValue);
                decimal ALTTUTAR = Conversions.ToDecimal(txtFatFisMALTOP.EditValue) - Conversions.ToDecimal(txtFatFisKALINDYTOP.EditValue);
                // A zero base would make the decimal division throw DivideByZeroException, so in
                // that case the rate and totals are left unchanged.
                if (ALTTUTAR != 0)
                {
                    txtGenelIndirimOrani.EditValue = G_INDTUTAR / ALTTUTAR * 100;
                    Fatura_alttoplam();
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Does the reverse and turns a rate into an amount of the same base. With a base of 800
        /// and a rate of 10, the amount is 800 * 10 / 100 = 80.
        /// </summary>
        private void txtGenelIndirimOrani_Leave(object sender, System.EventArgs e)
        {
            try
            {
                decimal G_INDORAN = Conversions.ToDecimal(txtGenelIndirimOrani.Text.Trim().Length == 0 ? 0 : txtGenelIndirimOrani.EditValue);
                decimal ALTTUTAR = Conversions.ToDecimal(txtFatFisMALTOP.EditValue) - Conversions.ToDecimal(txtFatFisKALINDYTOP.EditValue);
                // The zero-base check keeps both discount fields consistent: neither is changed
                // when there is nothing to discount.
                if (ALTTUTAR != 0)
                {
                    txtGenelIndirimTutari.EditValue = ALTTUTAR * G_INDORAN / 100;
                    Fatura_alttoplam();
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Closes the invoice form.
        /// </summary>
        private void btnKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Keeps the focused row's values in KopyaSatir, copies the row in the grid and recomputes
        /// the totals. The null-conditional leaves KopyaSatir null when no data row has focus.
        /// </summary>
        private void btnKopyala_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                KopyaSatir = GridViewFaturaKalem.GetDataRow(GridViewFaturaKalem.FocusedRowHandle)?.ItemArray;
                ObredexCommon.Obredex.Views.Grid.CopyRow(GridViewFaturaKalem);
                Fatura_alttoplam();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Opens the import dialog for the Fatura module, which works on the invoice line grid.
        /// </summary>
        private void btnDisardanAl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var frmImport = new ObredexForms.FrmImports(GridViewFaturaKalem, ObredexCommon.Obredex.Enums.Moduller.Fatura);
                frmImport.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Opens the export dialog for the invoice lines under the title "Fatura Kalem Listesi".
        /// </summary>
        private void btnDisaVer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var frmExport = new ObredexForms.FrmExport(GridViewFaturaKalem, "Fatura Kalem Listesi");
                frmExport.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Opens the grid's column chooser so the user can show or hide line columns.
        /// </summary>
        private void btnSutunSecimi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                GridViewFaturaKalem.ColumnsCustomization();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Starts a new invoice. Yetki.Fatura must allow ekleme, the user must confirm Msg.AskNew
        /// when bekle is set, and a slip type must be chosen.
        /// </summary>
        private void btnYeniFatura_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (Yetki.Fatura(ObredexCommon.Obredex.Yetki.Fatura.ekleme) == false)
                    return;
                if (bekle)
                    if (Msg.Sor(Msg.AskNew) == System.Windows.Forms.DialogResult.OK)
                    {
                    }
                    else
                    {
                        return;
                    }

                var frmtip = new FrmFatFisTipList();
                if (frmtip.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // YeniFatura receives the type number of the first selected entry.
                    YeniFatura(frmtip.Result[0].FisTipNo);
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        /// <summary>
        /// Inserts a blank line. An empty grid gets the grid's own new row; otherwise the new row
        /// goes above the focused one.
        /// </summary>
        private void btnSatirEkle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (GridViewFaturaKalem.DataRowCount == 0)
                    GridViewFaturaKalem.AddNewRow();
                else
                {
                    // The grid's data source is cast to DataTable, and the new row is inserted
                    // into the table at the focused row's index. If the focused row is at index 2,
                    // the new row takes index 2 and the old one moves to 3.
                    var dtableMaster = (System.Data.DataTable)GridControl1.DataSource;
                    var NewRow = dtableMaster.NewRow();
                    dtableMaster.Rows.InsertAt(NewRow, dtableMaster.Rows.IndexOf(GridViewFaturaKalem.GetDataRow(GridViewFaturaKalem.FocusedRowHandle)));
                    // The same table is assigned back to DataSource so the grid binds to it again
                    // and shows the inserted row.
                    GridControl1.DataSource = dtableMaster;
                }
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        private void btnSatirSil_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Deletes the focused line from the grid.
                GridViewFaturaKalem.DeleteRow(GridViewFaturaKalem.FocusedRowHandle);
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
        private void btnOtoGenislik_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Resizes every line column to fit its content.
                GridViewFaturaKalem.BestFitColumns();
            }
            catch (System.Exception ex)
            {
                Msg.Hata(ex);
            }
        }
    }
}
