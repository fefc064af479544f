/*
 * Turns an incoming invoice model into a new invoice on the form and handles the form's e-invoice
 * parts. GibToObredex sets Gib, starts a blank invoice, finds the account for the model's tax
 * number with VknTcToCarKod, or opens FrmCariKart pre-filled so one can be created, and loads it
 * with CariGetir. It then copies every line into GridViewFaturaKalem and finally the header
 * fields. Two handlers decide whether the e-invoice tab is shown, both from the txtFatFisEFatFlag
 * text and Config[0].MdlEFatura. Further handlers send the saved invoice through SFatura and put a
 * chosen accounting code on the focused line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using ObredexCommon;
using ObredexCommon.Obredex.Data.Eta.Models;

namespace PriveVio
{
    public partial class FrmFatura : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// A single batch looks the value up in two places. It first tries CARKART.CARVERHESNO
        /// under the CariKisit filter. If that yields nothing, it falls back to
        /// KIMLIKLER.KIMMERNISNO with the ExistsSorgu filter on KIMKOD. ExecuteScalar returns the
        /// first column of the first row, or null when nothing matches.
        /// </summary>
        public string VknTcToCarKod(string VknTc)
        {
            try
            {
                if (Baglan.State == System.Data.ConnectionState.Open)
                    Baglan.Close();
                Baglan.Open();
                var cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = Baglan;
                // When several CARKART rows match, SELECT @CARKOD = keeps the value from the last
                // row processed. A match with an empty code is treated the same as no match.
                cmd.CommandText = @"
DECLARE @CARKOD VARCHAR(MAX)
DECLARE @CARVERHESNO VARCHAR(MAX)=@VKNTC

SELECT @CARKOD = CARKOD FROM CARKART WHERE 1=1 " + CariKisit.Sorgu() + @" AND CARVERHESNO = @CARVERHESNO

IF @CARKOD IS NULL OR @CARKOD=''
BEGIN
    SELECT KIMKOD FROM KIMLIKLER WHERE KIMMERNISNO = @CARVERHESNO" + CariKisit.ExistsSorgu("KIMLIKLER.KIMKOD") + @"
END
ELSE
BEGIN
    SELECT @CARKOD AS CARKOD
END";
                // A null argument is sent as an empty string, so the parameter always has a value.
                cmd.Parameters.AddWithValue("@VKNTC", VknTc ?? string.Empty);
                return Conversions.ToString(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Exceptions go back to the caller; GibToObredex catches them and shows them.
                throw ex;
            }
        }

        public void GibToObredex(int fistip, ModelFaturaGrup.FATFIS fatura)
        {
            try
            {
                // Gib is set before YeniFatura and the account steps run, so it is already true
                // during all of them.
                Gib = true;
                YeniFatura(fistip);
                var carkod = VknTcToCarKod(fatura.FATFISVERHESNO);
                // Operators.CompareString treats null as an empty string, so a null or empty
                // result both lead to creating an account. A found code still passes through
                // CariGetir's checks, which can refuse it.
                if (Operators.CompareString(carkod, "", false) != 0)
                    CariGetir(carkod);
                else
                {
                    // A new account form is opened with the model's title, identity number, tax
                    // number and tax office. If it is cancelled, no account is loaded, but the
                    // lines and header are still copied.
                    var frmCariKart = new ObredexCariForms.FrmCariKart(ObredexCommon.Obredex.Enums.Moduller.Fatura, ObredexCariForms.FrmCariKart.PotType.Fatura);
                    frmCariKart.Yeni_carkart();
                    frmCariKart.Gib = true;
                    frmCariKart.txtsatunvan.Text = fatura.FATFISCARUNVAN;
                    frmCariKart.txtsattcno.Text = fatura.FATFISTCKIMLIKNO;
                    frmCariKart.txtsatvergino.Text = fatura.FATFISVERHESNO;
                    frmCariKart.txtsatvergidaire.Text = fatura.FATFISVERDAIRE;
                    if (frmCariKart.ShowDialog() == DialogResult.OK)
                        CariGetir(frmCariKart.txtsatkod.Text.Trim());
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here explicitly.
                    frmCariKart.Dispose();
                }

                // Model line i is written to grid row handle i, so the grid order follows the
                // FATHAREKET list.
                for (int i = 0; i <= fatura.FATHAREKET.Count - 1; i++)
                {
                    // Every column except the quantities is written while YanBekle is false. The
                    // flag is set to true just before the five quantity columns, which are written
                    // last for each line.
                    YanBekle = false;
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSTKKOD", fatura.FATHAREKET[i].FATHARSTKKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARPARTINO", fatura.FATHAREKET[i].FATHARPARTINO);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARBENZERKOD", fatura.FATHAREKET[i].FATHARBENZERKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROZDESKOD", fatura.FATHAREKET[i].FATHAROZDESKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARBARKOD", fatura.FATHAREKET[i].FATHARBARKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARFIYTIP", fatura.FATHAREKET[i].FATHARFIYTIP);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARFIYAT", fatura.FATHAREKET[i].FATHARFIYAT);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTUTAR", fatura.FATHAREKET[i].FATHARTUTAR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVKOD", fatura.FATHAREKET[i].FATHARDOVKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVKUR", fatura.FATHAREKET[i].FATHARDOVKUR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVFIYAT", fatura.FATHAREKET[i].FATHARDOVFIYAT);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVTUTAR", fatura.FATHAREKET[i].FATHARDOVTUTAR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKODTIP", fatura.FATHAREKET[i].FATHARKODTIP);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSTKCINS", fatura.FATHAREKET[i].FATHARSTKCINS);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSTKBRM", fatura.FATHAREKET[i].FATHARSTKBRM);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDEPOKOD", fatura.FATHAREKET[i].FATHARDEPOKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVTUR", fatura.FATHAREKET[i].FATHARDOVTUR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROZKOD", fatura.FATHAREKET[i].FATHAROZKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARACIKLAMA", fatura.FATHAREKET[i].FATHARACIKLAMA);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKDVYUZ", fatura.FATHAREKET[i].FATHARKDVYUZ);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ1", fatura.FATHAREKET[i].FATHARISKYUZ1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ2", fatura.FATHAREKET[i].FATHARISKYUZ2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ3", fatura.FATHAREKET[i].FATHARISKYUZ3);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ4", fatura.FATHAREKET[i].FATHARISKYUZ4);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ5", fatura.FATHAREKET[i].FATHARISKYUZ5);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT1", fatura.FATHAREKET[i].FATHARISKYTUT1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT2", fatura.FATHAREKET[i].FATHARISKYTUT2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT3", fatura.FATHAREKET[i].FATHARISKYTUT3);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT4", fatura.FATHAREKET[i].FATHARISKYTUT4);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT5", fatura.FATHAREKET[i].FATHARISKYTUT5);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT1", fatura.FATHAREKET[i].FATHARISKGTUT1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT2", fatura.FATHAREKET[i].FATHARISKGTUT2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT3", fatura.FATHAREKET[i].FATHARISKGTUT3);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT4", fatura.FATHAREKET[i].FATHARISKGTUT4);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT5", fatura.FATHAREKET[i].FATHARISKGTUT5);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDIGERIND", fatura.FATHAREKET[i].FATHARDIGERIND);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTOPLAMIND", fatura.FATHAREKET[i].FATHARTOPLAMIND);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKDVMATRAH", fatura.FATHAREKET[i].FATHARKDVMATRAH);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKDVTUTAR", fatura.FATHAREKET[i].FATHARKDVTUTAR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTOPLAMTUT", fatura.FATHAREKET[i].FATHARTOPLAMTUT);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARVADETAR", fatura.FATHAREKET[i].FATHARVADETAR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARACIKLAMA1", fatura.FATHAREKET[i].FATHARACIKLAMA1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARACIKLAMA2", fatura.FATHAREKET[i].FATHARACIKLAMA2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARACIKLAMA3", fatura.FATHAREKET[i].FATHARACIKLAMA3);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMASMER", fatura.FATHAREKET[i].FATHARMASMER);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSERINO1", fatura.FATHAREKET[i].FATHARSERINO1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSERINO2", fatura.FATHAREKET[i].FATHARSERINO2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB1", fatura.FATHAREKET[i].FATHARRB1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB2", fatura.FATHAREKET[i].FATHARRB2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB3", fatura.FATHAREKET[i].FATHARRB3);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB4", fatura.FATHAREKET[i].FATHARRB4);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB5", fatura.FATHAREKET[i].FATHARRB5);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSATKOD", fatura.FATHAREKET[i].FATHARSATKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARODEMEKOD", fatura.FATHAREKET[i].FATHARODEMEKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTOPLAMMAS", fatura.FATHAREKET[i].FATHARTOPLAMMAS);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARNETTUTAR", fatura.FATHAREKET[i].FATHARNETTUTAR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARNETFIYAT", fatura.FATHAREKET[i].FATHARNETFIYAT);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMALIYET", fatura.FATHAREKET[i].FATHARMALIYET);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVMATRAH", fatura.FATHAREKET[i].FATHAROTVMATRAH);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVORAN", fatura.FATHAREKET[i].FATHAROTVORAN);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVFIYAT", fatura.FATHAREKET[i].FATHAROTVFIYAT);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTOPOTV", fatura.FATHAREKET[i].FATHARTOPOTV);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVTUTAR", fatura.FATHAREKET[i].FATHAROTVTUTAR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMUHKOD", fatura.FATHAREKET[i].FATHARMUHKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMUHYANIND", fatura.FATHAREKET[i].FATHARMUHYANIND);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMUHYANMAS", fatura.FATHAREKET[i].FATHARMUHYANMAS);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTEN", fatura.FATHAREKET[i].FATHAREBTEN);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTBOY", fatura.FATHAREKET[i].FATHAREBTBOY);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTYUK", fatura.FATHAREKET[i].FATHAREBTYUK);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTHCM", fatura.FATHAREKET[i].FATHAREBTHCM);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTAGR", fatura.FATHAREKET[i].FATHAREBTAGR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKCHAR1", fatura.FATHAREKET[i].FATHAREKCHAR1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKCHAR2", fatura.FATHAREKET[i].FATHAREKCHAR2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKINT1", fatura.FATHAREKET[i].FATHAREKINT1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKINT2", fatura.FATHAREKET[i].FATHAREKINT2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKDATE1", fatura.FATHAREKET[i].FATHAREKDATE1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKDATE2", fatura.FATHAREKET[i].FATHAREKDATE2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKTUT1", fatura.FATHAREKET[i].FATHAREKTUT1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKTUT2", fatura.FATHAREKET[i].FATHAREKTUT2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKMIK1", fatura.FATHAREKET[i].FATHAREKMIK1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKMIK2", fatura.FATHAREKET[i].FATHAREKMIK2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKDOVTUT1", fatura.FATHAREKET[i].FATHAREKDOVTUT1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKDOVTUT2", fatura.FATHAREKET[i].FATHAREKDOVTUT2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKORAN1", fatura.FATHAREKET[i].FATHAREKORAN1);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKORAN2", fatura.FATHAREKET[i].FATHAREKORAN2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREFATFLAG", fatura.FATHAREKET[i].FATHAREFATFLAG);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVVERKOD", fatura.FATHAREKET[i].FATHAROTVVERKOD);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKVERGI", fatura.FATHAREKET[i].FATHAREKVERGI);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDISTIP", fatura.FATHAREKET[i].FATHARDISTIP);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDISKOD", fatura.FATHAREKET[i].FATHARDISKOD);
                    YanBekle = true;
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR", fatura.FATHAREKET[i].FATHARMIKTAR);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR2", fatura.FATHAREKET[i].FATHARMIKTAR2);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR3", fatura.FATHAREKET[i].FATHARMIKTAR3);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR4", fatura.FATHAREKET[i].FATHARMIKTAR4);
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR5", fatura.FATHAREKET[i].FATHARMIKTAR5);
                }

                // Fatura Bigi girişleri
                txtSevkAdres.Text = fatura.FATFISADRES1;
                // The header fields are written after the lines. The first address line, postal
                // code, country, province and district replace what SevkAdresGetir filled from the
                // account; the other shipping fields keep the account's values.
                txtSevkPostaKodu.Text = fatura.FATFISPOSTAKOD;
                txtSevkUlke.Text = fatura.FATFISULKE;
                txtSevkIl.Text = fatura.FATFISIL;
                txtSevkIlce.Text = fatura.FATFISILCE;
                txtFatFisEvrakNo.Text = fatura.FATFISEVRAKNO1;
                txtFatFisSaat.EditValue = fatura.FATFISSAAT;
                txtFatFisDOVKOD.Text = fatura.FATFISDOVKOD;
                txtFatFisDOVTUR.Text = fatura.FATFISDOVTUR;
                // The invoice date is set last, after CariGetir has already computed the due date
                // from the earlier date, so the due date is not recalculated here.
                txtFatFisTAR.EditValue = fatura.FATFISTAR;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The numbers must match the CMBKONU values stored in CARMUHBILGI, because
        /// CariMuhasebeBilgiGetir casts CMBKONU straight to this enum. Renumbering them would
        /// change which field each row sets.
        /// </summary>
        public enum CariMuhasebeBilgi
        {
            OdemeGun = 1,
            OdemeSekli = 2,
            TeslimatSekli = 3
        }

        /// <summary>
        /// The e-invoice tab is visible only when the flag's display text is anything other than
        /// exactly "0- Normal" and MdlEFatura is true. The match is on text, not on the value.
        /// Exceptions here are cleared without a message.
        /// </summary>
        private void txtFatFisEFatFlag_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (Operators.CompareString(txtFatFisEFatFlag.Text, "0- Normal", false) != 0)
                {
                    if (ObredexCommon.Islemler.Config[0].MdlEFatura)
                        tabEFatura.PageVisible = true;
                    else
                    {
                        tabEFatura.PageVisible = false;
                    }
                }
                else
                {
                    tabEFatura.PageVisible = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// When the e-invoice page is selected and allowed, GroupControl2 is hidden and the tab
        /// control fills the form. In every other case the group is shown and the tab control docks
        /// to the top. The visibility rule is the same as in the flag handler.
        /// </summary>
        private void XtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            try
            {
                if (Operators.CompareString(e.Page.Name, tabEFatura.Name, false) == 0)
                {
                    if (Operators.CompareString(txtFatFisEFatFlag.Text, "0- Normal", false) != 0)
                    {
                        if (ObredexCommon.Islemler.Config[0].MdlEFatura)
                        {
                            tabEFatura.PageVisible = true;
                            GroupControl2.Visible = false;
                            XtraTabControl1.Dock = DockStyle.Fill;
                        }
                        else
                        {
                            tabEFatura.PageVisible = false;
                            GroupControl2.Visible = true;
                            XtraTabControl1.Dock = DockStyle.Top;
                        }
                    }
                    else
                    {
                        GroupControl2.Visible = true;
                        XtraTabControl1.Dock = DockStyle.Top;
                        tabEFatura.PageVisible = false;
                    }
                }
                else
                {
                    GroupControl2.Visible = true;
                    XtraTabControl1.Dock = DockStyle.Top;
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
        /// Sends only a saved invoice: FATREFNO must be non-empty and not "0", otherwise nothing
        /// happens. FaturaModelDoldur builds models from the reference list, and each model is sent
        /// in turn. The message reports the response of the last send. Non-numeric FATREFNO text
        /// throws and is shown through Msg.Hata.
        /// </summary>
        private void btnEfaturaGonder_Click(object sender, EventArgs e)
        {
            try
            {
                var response = new ObredexEntegratorUyumsoft.SFaturaUyumsoft.InvoiceIdentitiesResponse();
                var FATREFNOs = new List<int>();
                var Faturalar = new List<ModelFaturaGrup.FATFIS>();
                var SFat = new ObredexEntegratorUyumsoft.SFatura();
                if (Operators.CompareString(txtFatFisFATREFNO.Text.Trim(), "", false) != 0 & Operators.CompareString(txtFatFisFATREFNO.Text.Trim(), "0", false) != 0)
                {
                    FATREFNOs.Add(Conversions.ToInteger(txtFatFisFATREFNO.Text.Trim()));
                    Faturalar = SFat.FaturaModelDoldur(FATREFNOs);
                    if (Faturalar.Count > 0)
                    {
                        for (int i = 0; i <= Faturalar.Count - 1; i++)
                            response = SFat.FaturaGonder(Faturalar[i]);
                        if (response.IsSucceded)
                            Msg.Mesaj(txtFatFisEvrakNo.Text.Trim() + " Numaralı Fatura Gönderildi ...", false);
                        else
                        {
                            Msg.Mesaj(txtFatFisEvrakNo.Text.Trim() + " Numaralı Fatura Gönderilemedi ..." + Constants.vbNewLine + response.Message, true);
                        }
                    }
                    else
                    {
                        // An empty model list means no invoice was found for the reference; a
                        // message is shown and nothing is sent.
                        Msg.Mesaj("Fatura Bulunamadı ...", true);
                        return;
                    }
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
        /// Opens the accounting list and writes the first chosen HesKod into FATHARMUHKOD on the
        /// focused line. The dialog is disposed whether or not a choice was made.
        /// </summary>
        private void muhasebekod_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var frm = new ObredexMuhasebeForms.FrmListMuhasebe(true);
                if (frm.ShowDialog() == DialogResult.OK)
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHARMUHKOD", frm.Result[0].HesKod);
                frm.Dispose();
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
