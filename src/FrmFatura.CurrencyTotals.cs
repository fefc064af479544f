/*
 * Recomputes an invoice's foreign-currency totals from the line grid GridViewFaturaKalem and
 * handles several of the form's grid, button and editor events. Fatura_alttoplamDovizli makes two
 * passes over the grid rows. The first pass applies chained line discounts, optional ÖTV and VAT,
 * and writes formatted totals into the *Dov text boxes. The second pass gathers each row's
 * quantity, currency price, rate and currency code into a list that Toplamlar.CalculateDoviz turns
 * into the data source of GridControl5. The event handlers read the focused grid row to open
 * picker or detail dialogs, load the stock balance, or write a chosen value back into the row.
 * Every method catches its own exceptions and reports them through Msg.Hata.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObredexCommon.Obredex.Calculate;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;
using ObredexComponents;
using ObredexStokForms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PriveVio
{
    public partial class FrmFatura : RibbonForm
    {
        /// <summary>
        /// Needs no arguments and returns nothing; its results are the EditValue of the *Dov text
        /// boxes and the GridControl5 data source. A non-numeric cell, or a non-numeric
        /// txtFatFisKDVORANI when it is needed, throws inside the loop, so none of the totals are
        /// written.
        /// </summary>
        public void Fatura_alttoplamDovizli()
        {
            try
            {
                decimal malToplam = 0.0M;
                decimal otvToplam = 0.0M;
                decimal iskontoToplam = 0.0M;
                decimal kdvToplam = 0.0M;
                decimal netToplam = 0.0M;
                // DataRowCount - 1 is the last data row index. On an empty grid the loop does not
                // run, and every total is written as 0.00.
                int sonSatir = GridViewFaturaKalem.DataRowCount - 1;
                for (int index = 0; index <= sonSatir; ++index)
                {
                    // Calling ToString throws on a null cell. That lands in the outer catch, so one
                    // null code-type cell halts the whole recalculation.
                    string kodTip = GridViewFaturaKalem.GetRowCellValue(index, "FATHARKODTIP").ToString().Trim();
                    // Only rows whose code type is "1", empty or "2" count toward these totals.
                    // Rows of any other type are left out of goods, discount, VAT and net.
                    if (Operators.CompareString(kodTip, "1", false) == 0 | Operators.CompareString(kodTip, "", false) == 0 | Operators.CompareString(kodTip, "2", false) == 0)
                    {
                        decimal dovTutar = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVTUTAR").ToString().Trim(), "", false) == 0 ? 0.0M : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVTUTAR").ToString().Trim());
                        // Rates are stored as percentages and divided by 100, so an ÖTV cell of 10
                        // becomes 0.10. An empty cell means no ÖTV.
                        decimal otvOran = decimal.Divide(Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(index, "FATHAROTVORAN").ToString().Trim(), "", false) == 0 ? 0.0M : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHAROTVORAN").ToString().Trim()), 100M);
                        // An empty line VAT cell falls back to the invoice-level rate in
                        // txtFatFisKDVORANI, so a line without its own rate still gets VAT.
                        decimal kdvOran = decimal.Divide(Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(index, "FATHARKDVYUZ").ToString().Trim(), "", false) == 0 ? Conversions.ToDecimal(txtFatFisKDVORANI.Text.Trim()) : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARKDVYUZ").ToString().Trim()), 100M);
                        decimal otvTutar = 0.0M;
                        decimal satirKdv = 0.0M;
                        decimal satirNet = 0.0M;
                        decimal isk1 = 0.0M;
                        decimal isk2 = 0.0M;
                        decimal isk3 = 0.0M;
                        decimal isk4 = 0.0M;
                        decimal isk5 = 0.0M;
                        // Each discount percentage becomes a fraction, for example 10 becomes
                        // 0.10. An empty cell gives 0, and that discount step is then skipped.
                        decimal iskYuz1 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ1").ToString().Trim(), "", false) == 0 ? 0.0M : decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ1").ToString().Trim()), 100M);
                        decimal iskYuz2 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ2").ToString().Trim(), "", false) == 0 ? 0.0M : decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ2").ToString().Trim()), 100M);
                        decimal iskYuz3 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ3").ToString().Trim(), "", false) == 0 ? 0.0M : decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ3").ToString().Trim()), 100M);
                        decimal iskYuz4 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ4").ToString().Trim(), "", false) == 0 ? 0.0M : decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ4").ToString().Trim()), 100M);
                        decimal iskYuz5 = Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ5").ToString().Trim(), "", false) == 0 ? 0.0M : decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARISKYUZ5").ToString().Trim()), 100M);
                        // The discounts cascade: each one applies to what is left after the
                        // earlier ones, and each is rounded to 2 decimals away from zero. Take
                        // 1000 with 10%, 5% and 2%: 100, then 900 × 0.05 = 45, then 855 × 0.02 =
                        // 17.10, for 162.10 in total.
                        if (iskYuz1 != 0.0M)
                            isk1 = Math.Round(decimal.Multiply(dovTutar, iskYuz1), 2, MidpointRounding.AwayFromZero);
                        if (iskYuz2 != 0.0M)
                            isk2 = decimal.Compare(isk1, 0.0M) != 0 ? Math.Round(decimal.Multiply(dovTutar - isk1, iskYuz2), 2, MidpointRounding.AwayFromZero) : Math.Round(decimal.Multiply(dovTutar, iskYuz2), 2, MidpointRounding.AwayFromZero);
                        if (iskYuz3 != 0.0M)
                        {
                            decimal kalan3 = dovTutar - (isk1 + isk2);
                            isk3 = Math.Round(decimal.Multiply(kalan3, iskYuz3), 2, MidpointRounding.AwayFromZero);
                        }

                        if (iskYuz4 != 0.0M)
                        {
                            decimal kalan4 = dovTutar - (isk1 + isk2 + isk3);
                            isk4 = Math.Round(decimal.Multiply(kalan4, iskYuz4), 2, MidpointRounding.AwayFromZero);
                        }

                        if (iskYuz5 != 0.0M)
                        {
                            decimal kalan5 = dovTutar - (isk1 + isk2 + isk3 + isk4);
                            isk5 = Math.Round(decimal.Multiply(kalan5, iskYuz5), 2, MidpointRounding.AwayFromZero);
                        }

                        iskontoToplam += isk1 + isk2 + isk3 + isk4 + isk5;
                        // With the ÖTV flag set, ÖTV is charged on the discounted amount and added
                        // to the line net before VAT is applied. Net 837.90 with 10% ÖTV gives
                        // 83.79, so the net becomes 921.69, and 18% VAT on that is 165.9042, which
                        // is left unrounded.
                        if (txtFatFisOTVFLAG.Checked)
                        {
                            satirNet = dovTutar - (isk1 + isk2 + isk3 + isk4 + isk5) + otvTutar;
                            otvTutar = Math.Round(decimal.Multiply(dovTutar - (isk1 + isk2 + isk3 + isk4 + isk5), otvOran), 2, MidpointRounding.AwayFromZero);
                            otvToplam += otvTutar;
                            satirNet += otvTutar;
                            satirKdv = decimal.Multiply(satirNet, kdvOran);
                            netToplam += satirNet;
                        }
                        else
                        {
                            otvToplam = 0.0M;
                            // Without ÖTV, the line net is simply the amount minus its discounts.
                            // For example, 1000 - 162.10 = 837.90.
                            satirNet = dovTutar - (isk1 + isk2 + isk3 + isk4 + isk5);
                            satirKdv = decimal.Multiply(satirNet, kdvOran);
                            netToplam += satirNet;
                            YanBekle = false;
                            YanBekle = true;
                        }

                        YanBekle = false;
                        YanBekle = true;
                        if (Conversions.ToBoolean(txtFatFisKdvDahilFlag.EditValue))
                        {
                            // In the VAT-included mode the line VAT is taken out of the line net.
                            kdvToplam = decimal.Add(kdvToplam, satirNet - decimal.Divide(satirNet, kdvOran + 1.0M));
                            // The goods total always adds the undiscounted currency amount,
                            // whichever VAT mode is in use.
                            malToplam = decimal.Add(malToplam, dovTutar);
                        }
                        else
                        {
                            malToplam = decimal.Add(malToplam, dovTutar);
                            kdvToplam = decimal.Add(kdvToplam, satirKdv);
                        }
                    }
                }

                // The totals are stored as culture-formatted strings with two decimals. The
                // subtotal is goods minus discounts, and the grand total is net plus VAT.
                txtFatFisMALTOP2Dov.EditValue = malToplam.ToString("N2");
                txtFatFisINDTOPDov.EditValue = iskontoToplam.ToString("N2");
                txtFatFisARATOPLAM2Dov.EditValue = decimal.Subtract(malToplam, iskontoToplam).ToString("n2");
                txtFatFisKDVTUTARI2Dov.EditValue = kdvToplam.ToString("N2");
                txtFatFisGENTOPLAM2Dov.EditValue = decimal.Add(netToplam, kdvToplam).ToString("n2");
                // GENDOVTOP mirrors the grand total box. It is copied again after the VAT-included
                // override so that both boxes stay equal.
                txtFatFisGENDOVTOP.EditValue = txtFatFisGENTOPLAM2Dov.EditValue;
                // In VAT-included mode the grand total is netToplam alone, without kdvToplam
                // added on top.
                if (Conversions.ToBoolean(txtFatFisKdvDahilFlag.EditValue))
                {
                    txtFatFisKDVTUTARI2Dov.EditValue = kdvToplam.ToString("n2");
                    txtFatFisGENTOPLAM2Dov.EditValue = netToplam.ToString("n2");
                    txtFatFisGENDOVTOP.EditValue = txtFatFisGENTOPLAM2Dov.EditValue;
                }

                // The second pass runs over every row, whatever its code type. This differs from
                // the first pass, which filters rows by type.
                var calculation = new Toplamlar();
                var dovValuesList = new List<Toplamlar.DovValues>();
                decimal tutarToplam = 0.0M;
                decimal araToplam = 0.0M;
                decimal kdvTutarToplam = 0.0M;
                decimal dovTutarToplam = 0.0M;
                decimal dovAraToplam = 0.0M;
                decimal dovKdvToplam = 0.0M;
                int sonSatir2 = GridViewFaturaKalem.DataRowCount - 1;
                for (int index = 0; index <= sonSatir2; ++index)
                {
                    tutarToplam = decimal.Add(tutarToplam, StringType.StrCmp(GridViewFaturaKalem.GetRowCellValue(index, "FATHARTUTAR").ToString().Trim(), "", false) == 0 ? 0.0M : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARTUTAR").ToString().Trim()));
                    kdvTutarToplam = decimal.Add(kdvTutarToplam, StringType.StrCmp(GridViewFaturaKalem.GetRowCellValue(index, "FATHARKDVTUTAR").ToString().Trim(), "", false) == 0 ? 0.0M : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARKDVTUTAR").ToString().Trim()));
                    decimal kur = StringType.StrCmp(GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVKUR").ToString().Trim(), "", false) == 0 ? 0.0M : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVKUR").ToString().Trim());
                    dovTutarToplam = decimal.Add(dovTutarToplam, StringType.StrCmp(GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVTUTAR").ToString().Trim(), "", false) == 0 ? 0.0M : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVTUTAR").ToString().Trim()));
                    decimal miktar = StringType.StrCmp(GridViewFaturaKalem.GetRowCellValue(index, "FATHARMIKTAR").ToString().Trim(), "", false) == 0 ? 0.0M : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARMIKTAR").ToString().Trim());
                    decimal dovFiyat = StringType.StrCmp(GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVFIYAT").ToString().Trim(), "", false) == 0 ? 0.0M : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVFIYAT").ToString().Trim());
                    // A zero or empty rate skips the divisions, so no division by zero happens.
                    // The row is still added to the list below with DovKur 0.
                    if (kur != 0.0M)
                    {
                        dovAraToplam = decimal.Add(dovAraToplam, araToplam != 0.0M ? decimal.Divide(araToplam, kur) : 0.0M);
                        dovKdvToplam = decimal.Add(dovKdvToplam, kdvTutarToplam != 0.0M ? decimal.Divide(kdvTutarToplam, kur) : 0.0M);
                    }

                    // One DovValues entry is added for each grid row, in grid order, with the
                    // trimmed currency code. A null currency code cell throws here.
                    dovValuesList.Add(new Toplamlar.DovValues()
                    {
                        Miktar = miktar,
                        DovFiyat = dovFiyat,
                        DovKur = kur,
                        DovKod = GridViewFaturaKalem.GetRowCellValue(index, "FATHARDOVKOD").ToString().Trim()
                    });
                }

                // Doviz hesabı yapılacak
                GridControl5.DataSource = calculation.CalculateDoviz(dovValuesList,
                    new Toplamlar.DovFieldName()
                    {
                        DovKodFielName = colDovKod.FieldName,
                        DovKurFielName = colDovkur.FieldName,
                        DovTutarFielName = colDovTutar.FieldName
                    });
            }
            catch (Exception ex)
            {
                // This is the VB runtime error pattern. SetProjectError records the exception in
                // the Err state, Msg.Hata reports it to the user, and ClearProjectError resets the
                // Err state. The same sequence appears in every handler below.
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Keeps the stock balance control in step with the focused row. When there is no data row,
        /// a row that is not a stock row, or a failed read, it is called with an empty code.
        /// </summary>
        private void GridViewFaturaKalem_FocusedRowObjectChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventArgs e)
        {
            try
            {
                if (GridViewFaturaKalem.FocusedRowHandle >= 0)
                {
                    // An empty code type is replaced by 1, so it counts as a stock line. Otherwise
                    // the raw cell is compared with 1 using VB late-bound equality, which converts
                    // the text "1" to a number before comparing.
                    if (Operators.ConditionalCompareObjectEqual(StringType.StrCmp(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "", false) == 0 ? 1 : GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP"), 1, false))
                        UserStokBakiye1.Getir(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim());
                    else
                        UserStokBakiye1.Getir("");
                }
                else
                    UserStokBakiye1.Getir("");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Opens the barcode list for the focused row's stock code, but only for code type "1" or
        /// empty. Other types do nothing.
        /// </summary>
        private void barkod_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                string stkKod = GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim();
                string barkodKod = GridViewFaturaKalem.GetFocusedRowCellValue("FATHARBARKOD").ToString().Trim();
                if (StringType.StrCmp(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "1", false) == 0 || StringType.StrCmp(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "", false) == 0)
                {
                    FrmListStkBarkod frmListStkBarkod = new FrmListStkBarkod(stkKod, true);
                    // The dialog's search box starts with the current barcode in upper case, so
                    // the list opens already narrowed to it.
                    frmListStkBarkod.txtAra.Text = barkodKod.ToUpper().Trim();
                    // On OK, the first selected row's barcode is written into the focused cell.
                    // Cancel leaves the cell unchanged.
                    if (frmListStkBarkod.ShowDialog() == DialogResult.OK)
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARBARKOD", frmListStkBarkod.Result[0].BarkodKod);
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
        /// Lets the user pick a price type for the focused line. It needs a stock-type row (type
        /// "1" or empty) with a non-empty stock code; otherwise it shows the product-selection
        /// prompt.
        /// </summary>
        private void secfiyat_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                string stkKod = GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim();
                string kodTip = GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim();
                if ((StringType.StrCmp(kodTip, "1", false) == 0 || StringType.StrCmp(kodTip, "", false) == 0) && StringType.StrCmp(stkKod, "", false) != 0)
                {
                    ObredexForms.FrmListStkFiyat frmListStkFiyat = new ObredexForms.FrmListStkFiyat(stkKod);
                    if (frmListStkFiyat.ShowDialog() == DialogResult.OK)
                        GridViewFaturaKalem.SetFocusedRowCellValue("FATHARFIYTIP", frmListStkFiyat.Result[0].StkFiyNo);
                }
                else
                {
                    Msg.Mesaj("Lütfen Ürün Seçimi Yapınız ...", true);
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
        /// Whenever the ÖTV total text changes, ÖTV plus VAT is written to both the additional-tax
        /// box and the tax-payable box. For example, 50 + 180 becomes "230.00", formatted by
        /// culture. Non-numeric text in either box raises the error message instead.
        /// </summary>
        private void txtFatFisTOPOTV_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtFatFisEKVERGITOP.Text = (Conversions.ToDecimal(txtFatFisTOPOTV.Text.Trim()) + Conversions.ToDecimal(txtFatFisKDVTUTARI.Text.Trim())).ToString("n2");
                txtodenecekvergi.Text = (Conversions.ToDecimal(txtFatFisTOPOTV.Text.Trim()) + Conversions.ToDecimal(txtFatFisKDVTUTARI.Text.Trim())).ToString("n2");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void txtFatFisKDVDAHILFLAG_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling VAT-included re-runs the totals through Fatura_alttoplam, not through
                // Fatura_alttoplamDovizli.
                Fatura_alttoplam();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void BarButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Opens the stock list in the mode selected by its true argument. On OK, the first
                // chosen stock code, trimmed, is passed to StokGetir.
                FrmListStk frmListStk = new FrmListStk(true);
                if (frmListStk.ShowDialog() == DialogResult.OK)
                    StokGetir(frmListStk.Result[0].StkKod.Trim());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Opens the product card for the focused row's stock code, whatever its code type. Without
        /// a data row it does nothing.
        /// </summary>
        private void btnurunkarti_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (GridViewFaturaKalem.FocusedRowHandle >= 0)
                {
                    if (StringType.StrCmp(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim(), "", false) != 0)
                    {
                        FrmDetayStk frmDetayStk = new FrmDetayStk(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim());
                        frmDetayStk.ShowDialog();
                    }
                    else
                    {
                        // An empty stock code shows the prompt and moves focus to the stock code
                        // column, so the user can fill it in straight away.
                        Msg.Mesaj("Lütfen Ürün Seçimi Yapınız ...", true);
                        GridViewFaturaKalem.FocusedColumn = GridViewFaturaKalem.Columns["FATHARSTKKOD"];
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
        /// Like btnurunkarti_ItemClick, except that it does not check FocusedRowHandle and it also
        /// requires code type empty or "1". It does not move the column focus on failure.
        /// </summary>
        private void BarButtonItem18_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (StringType.StrCmp(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim(), "", false) != 0 && (StringType.StrCmp(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "", false) == 0 || StringType.StrCmp(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "1", false) == 0))
                {
                    var frmDetayStk = new FrmDetayStk(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim());
                    frmDetayStk.ShowDialog();
                }
                else
                {
                    Msg.Mesaj("Lütfen Ürün Seçimi Yapınız ...", true);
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
        /// The seven record buttons (details, first, last, next, previous, cancel, print) are all
        /// turned on or off together. An empty or "0" reference number turns them off; any other
        /// value turns them on.
        /// </summary>
        private void txtFatFisFATREFNO_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (StringType.StrCmp(txtFatFisFATREFNO.Text.Trim(), "", false) == 0 || StringType.StrCmp(txtFatFisFATREFNO.Text.Trim(), "0", false) == 0)
                {
                    btnkayitbil.Enabled = false;
                    btnSonFatura.Enabled = false;
                    btnIlkFatura.Enabled = false;
                    btnSonra.Enabled = false;
                    btnOnce.Enabled = false;
                    btnIptal.Enabled = false;
                    btnYazdir.Enabled = false;
                }
                else
                {
                    btnkayitbil.Enabled = true;
                    btnSonFatura.Enabled = true;
                    btnIlkFatura.Enabled = true;
                    btnSonra.Enabled = true;
                    btnOnce.Enabled = true;
                    btnIptal.Enabled = true;
                    btnYazdir.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void PictureEdit1_ImageChanged(object sender, EventArgs e)
        {
            try
            {
                // The picture box is shown only while it holds a value. Clearing the image hides
                // it, so it takes no space on the form.
                if (PictureEdit1.EditValue == null)
                    PictureEdit1.Visible = false;
                else
                    PictureEdit1.Visible = true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void GridViewFaturaKalem_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                // A right-click on a data row replaces the grid's own menu with PopupMenu1. The
                // point in e is converted from GridControl1 coordinates to screen coordinates.
                // Clicks outside rows keep the default behaviour.
                if (e.HitInfo.InRow)
                {
                    e.Allow = false;
                    PopupMenu1.ShowPopup(GridControl1.PointToScreen(e.Point));
                }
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
