/*
 * Recalculates each invoice line's cascaded discounts, tax base and tax, writes them back into the
 * line's grid cells, then fills the form's summary fields and a per-rate tax breakdown. A first
 * pass over GridViewFaturaKalem does the per-line work and keeps running totals. A second pass
 * reads back the rounded tax cells that the first pass wrote and groups them by tax rate into a
 * DataTable bound to GridControl4. YanBekle is cleared around each group of cell writes and set
 * again after it. The method ends by calling Fatura_alttoplamDovizli, which therefore sees the
 * lines already updated.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using ObredexCommon.Obredex.Calculate;

namespace PriveVio
{
    public partial class FrmFatura : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Rebuilds every invoice total from the grid rows. Any exception clears YanBekle and is
        /// shown through Msg.Hata, so a bad cell value leaves the summary fields partly updated.
        /// </summary>
        public void Fatura_alttoplam()
        {
            try
            {
                // The general discount is a percentage, divided by 100 where it is applied, and it
                // is read once for all lines. A value that cannot be converted throws into the
                // catch block before any field changes.
                decimal genelIndirimOrani = Conversions.ToDecimal(txtGenelIndirimOrani.EditValue);
                decimal satirMatrah;
                decimal satirTutar = default;
                decimal malToplam = default;
                decimal toplamSatirIndirim = default;
                decimal kalemIndirimToplam = default;
                decimal indirimToplam = default;
                decimal kdvToplam = default;
                decimal genelIndirimToplam = default;
                decimal kdvOrani = default;
                decimal kdvMatrahi;
                decimal dovIndirimToplam = default;
                decimal dovTutarToplam = default;
                decimal dovKdvToplam = default;
                Toplamlar toplamlar = new Toplamlar();
                List<Toplamlar.DovValues> dov = new List<Toplamlar.DovValues>();
                // On an empty grid, sonSatir is -1, so the loop body never runs and every summary
                // field below is set from zero totals.
                int sonSatir = checked(GridViewFaturaKalem.DataRowCount - 1);
                for (int satir = 0; satir <= sonSatir; satir = checked(satir + 1))
                {
                    // Per-line accumulators are reset for each line. The running totals declared
                    // above are not.
                    decimal satirIndirim = default;
                    decimal satirToplamIndirim = default;
                    // Lines with a blank code type are left out of every total in this pass. The
                    // second pass still includes them in the tax breakdown.
                    if (GridViewFaturaKalem.GetRowCellValue(satir, "FATHARKODTIP").ToString().Trim().Length == 0)
                    {
                        continue;
                    }

                    // Lines of type "3" are visited but add nothing. Everything below applies only
                    // to other non-blank types.
                    if (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARKODTIP").ToString().Trim(), "3", TextCompare: false) != 0)
                    {
                        // Each cell read here and below follows one pattern: the trimmed text is
                        // treated as zero when empty and is otherwise passed to
                        // Conversions.ToDecimal. Non-numeric text throws and ends the whole
                        // recalculation in the catch block.
                        malToplam = decimal.Add(malToplam, (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARTUTAR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARTUTAR").ToString().Trim()) : decimal.Zero);
                        satirTutar = ((Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARTUTAR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARTUTAR").ToString().Trim()) : decimal.Zero);
                        decimal iskonto1 = default;
                        decimal iskonto2 = default;
                        decimal iskonto3 = default;
                        decimal iskonto4 = default;
                        decimal iskonto5 = default;
                        // The five discount percentages become fractions, so a cell holding 10
                        // gives 0.10.
                        decimal iskontoOrani1 = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ1").ToString().Trim(), "", TextCompare: false) != 0) ? decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ1").ToString().Trim()), 100m) : decimal.Zero;
                        decimal iskontoOrani2 = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ2").ToString().Trim(), "", TextCompare: false) != 0) ? decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ2").ToString().Trim()), 100m) : decimal.Zero;
                        decimal iskontoOrani3 = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ3").ToString().Trim(), "", TextCompare: false) != 0) ? decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ3").ToString().Trim()), 100m) : decimal.Zero;
                        decimal iskontoOrani4 = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ4").ToString().Trim(), "", TextCompare: false) != 0) ? decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ4").ToString().Trim()), 100m) : decimal.Zero;
                        decimal iskontoOrani5 = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ5").ToString().Trim(), "", TextCompare: false) != 0) ? decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARISKYUZ5").ToString().Trim()), 100m) : decimal.Zero;
                        decimal miktar = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARMIKTAR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARMIKTAR").ToString().Trim()) : decimal.Zero;
                        // YanBekle is false during the discount cell writes and is set true again
                        // after them.
                        YanBekle = false;
                        // Discounts cascade, and each one is rounded to 2 decimals away from zero.
                        // For example, an amount of 1000 with 10% then 5% gives 100, then 5% of
                        // 900 = 45. A third 10% gives 10% of 855 = 85.5.
                        if (decimal.Compare(iskontoOrani1, decimal.Zero) != 0)
                        {
                            iskonto1 = Math.Round(decimal.Multiply(satirTutar, iskontoOrani1), 2, MidpointRounding.AwayFromZero);
                            satirIndirim = decimal.Add(satirIndirim, iskonto1);
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARISKYTUT1", iskonto1.ToString("n2"));
                        }
                        if (decimal.Compare(iskontoOrani2, decimal.Zero) != 0)
                        {
                            // Both branches give the same value, because subtracting a zero
                            // iskonto1 changes nothing.
                            if (decimal.Compare(iskonto1, decimal.Zero) != 0)
                            {
                                iskonto2 = Math.Round(decimal.Multiply(decimal.Subtract(satirTutar, iskonto1), iskontoOrani2), 2, MidpointRounding.AwayFromZero);
                                GridViewFaturaKalem.SetRowCellValue(satir, "FATHARISKYTUT2", iskonto2.ToString("n2"));
                                satirIndirim = decimal.Add(satirIndirim, iskonto2);
                            }
                            else
                            {
                                iskonto2 = Math.Round(decimal.Multiply(satirTutar, iskontoOrani2), 2, MidpointRounding.AwayFromZero);
                                satirIndirim = decimal.Add(satirIndirim, iskonto2);
                                GridViewFaturaKalem.SetRowCellValue(satir, "FATHARISKYTUT2", iskonto2.ToString("n2"));
                            }
                        }
                        if (decimal.Compare(iskontoOrani3, decimal.Zero) != 0)
                        {
                            // A skipped earlier step leaves its iskonto at zero, so the remaining
                            // amount is still correct when only some rates are filled.
                            decimal kalan3 = decimal.Subtract(satirTutar, decimal.Add(iskonto1, iskonto2));
                            iskonto3 = Math.Round(decimal.Multiply(kalan3, iskontoOrani3), 2, MidpointRounding.AwayFromZero);
                            satirIndirim = decimal.Add(satirIndirim, iskonto3);
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARISKYTUT3", iskonto3.ToString("n2"));
                        }
                        if (decimal.Compare(iskontoOrani4, decimal.Zero) != 0)
                        {
                            decimal kalan4 = decimal.Subtract(satirTutar, decimal.Add(decimal.Add(iskonto1, iskonto2), iskonto3));
                            iskonto4 = Math.Round(decimal.Multiply(kalan4, iskontoOrani4), 2, MidpointRounding.AwayFromZero);
                            satirIndirim = decimal.Add(satirIndirim, iskonto4);
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARISKYTUT4", iskonto4.ToString("n2"));
                        }
                        if (decimal.Compare(iskontoOrani5, decimal.Zero) != 0)
                        {
                            decimal kalan5 = decimal.Subtract(satirTutar, decimal.Add(decimal.Add(decimal.Add(iskonto1, iskonto2), iskonto3), iskonto4));
                            iskonto5 = Math.Round(decimal.Multiply(kalan5, iskontoOrani5), 2, MidpointRounding.AwayFromZero);
                            satirIndirim = decimal.Add(satirIndirim, iskonto5);
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARISKYTUT5", iskonto5.ToString("n2"));
                        }
                        // Each iskonto is added to satirIndirim exactly once, so kalemIndirim
                        // equals satirIndirim at this point.
                        decimal kalemIndirim = decimal.Add(decimal.Add(decimal.Add(decimal.Add(iskonto1, iskonto2), iskonto3), iskonto4), iskonto5);
                        indirimToplam = decimal.Add(indirimToplam, decimal.Add(decimal.Add(decimal.Add(decimal.Add(iskonto1, iskonto2), iskonto3), iskonto4), iskonto5));
                        kalemIndirimToplam = decimal.Add(kalemIndirimToplam, kalemIndirim);
                        YanBekle = true;
                        // The tax rate becomes a fraction, so 18 gives 0.18. A blank rate gives
                        // zero tax for the line.
                        kdvOrani = ((Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARKDVYUZ").ToString().Trim(), "", TextCompare: false) != 0) ? decimal.Divide(Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARKDVYUZ").ToString().Trim()), 100m) : decimal.Zero);
                        satirMatrah = ((Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARTUTAR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARTUTAR").ToString().Trim()) : decimal.Zero);
                        // The tax base starts as the line amount minus the line's cascaded
                        // discounts.
                        satirMatrah = decimal.Subtract(satirMatrah, satirIndirim);
                        satirToplamIndirim = decimal.Add(satirToplamIndirim, kalemIndirimToplam);
                        // The general discount is taken from the already discounted base and is
                        // not rounded: a base of 855 at 10 gives 85.5, leaving 769.5. It goes into
                        // genelIndirimToplam and indirimToplam but not into satirIndirim, so
                        // FATHARTOPLAMIND and FATHARNETTUTAR below exclude it.
                        if (decimal.Compare(genelIndirimOrani, decimal.Zero) != 0)
                        {
                            YanBekle = false;
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARDIGERIND", decimal.Divide(decimal.Multiply(satirMatrah, genelIndirimOrani), 100m).ToString("n2"));
                            genelIndirimToplam = decimal.Add(genelIndirimToplam, decimal.Divide(decimal.Multiply(satirMatrah, genelIndirimOrani), 100m));
                            indirimToplam = decimal.Add(indirimToplam, decimal.Divide(decimal.Multiply(satirMatrah, genelIndirimOrani), 100m));
                            satirToplamIndirim = decimal.Add(satirToplamIndirim, decimal.Divide(decimal.Multiply(satirMatrah, genelIndirimOrani), 100m));
                            satirMatrah = decimal.Subtract(satirMatrah, decimal.Divide(decimal.Multiply(satirMatrah, genelIndirimOrani), 100m));
                        }
                        // When prices include tax, the base and tax are extracted from the amount.
                        // For example, 1180 at 0.18 gives 1180 / 1.18 = 1000 and a tax of 180.
                        if (txtFatFisKdvDahilFlag.Checked)
                        {
                            // The line tax must be computed before satirMatrah is overwritten on
                            // the next line, or the division would be applied twice.
                            decimal satirKdv = decimal.Multiply(decimal.Divide(satirMatrah, decimal.Add(kdvOrani, decimal.One)), kdvOrani);
                            satirMatrah = decimal.Divide(satirMatrah, decimal.Add(kdvOrani, decimal.One));
                            kdvToplam = decimal.Add(kdvToplam, decimal.Multiply(satirMatrah, kdvOrani));
                            YanBekle = false;
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARKDVMATRAH", satirMatrah.ToString("n2"));
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARKDVTUTAR", satirKdv.ToString("n2"));
                            YanBekle = true;
                        }
                        else
                        {
                            // When prices exclude tax, the tax is the base times the rate, for
                            // example 1000 × 0.18 = 180. The running total stays unrounded; only
                            // the cell gets the "n2" text.
                            kdvToplam = decimal.Add(kdvToplam, decimal.Multiply(satirMatrah, kdvOrani));
                            YanBekle = false;
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARKDVMATRAH", satirMatrah.ToString("n2"));
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARKDVTUTAR", decimal.Multiply(satirMatrah, kdvOrani).ToString("n2"));
                            YanBekle = true;
                        }
                        YanBekle = false;
                        // Cells are written as culture-formatted "n2" strings, not as decimals.
                        GridViewFaturaKalem.SetRowCellValue(satir, "FATHARTOPLAMIND", satirIndirim.ToString("n2"));
                        GridViewFaturaKalem.SetRowCellValue(satir, "FATHARNETTUTAR", decimal.Subtract(satirTutar, satirIndirim).ToString("n2"));
                        // A zero quantity would make the unit price divide by zero, so the fixed
                        // text "0,00" is written instead, whatever the current culture.
                        if (decimal.Compare(miktar, decimal.Zero) == 0)
                        {
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARNETFIYAT", "0,00");
                        }
                        else
                        {
                            GridViewFaturaKalem.SetRowCellValue(satir, "FATHARNETFIYAT", decimal.Divide(decimal.Subtract(satirTutar, satirIndirim), miktar).ToString("n2"));
                        }

                        YanBekle = true;
                        // Currency amounts are read per line. A blank rate gives zero and disables
                        // the currency accumulation below.
                        decimal dovKur = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVKUR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVKUR").ToString().Trim()) : decimal.Zero;
                        decimal dovTutar = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVTUTAR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVTUTAR").ToString().Trim()) : decimal.Zero;
                        dovTutarToplam = decimal.Add(dovTutarToplam, (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVTUTAR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVTUTAR").ToString().Trim()) : decimal.Zero);
                        decimal dovMiktar = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARMIKTAR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARMIKTAR").ToString().Trim()) : decimal.Zero;
                        decimal dovFiyat = (Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVFIYAT").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVFIYAT").ToString().Trim()) : decimal.Zero;
                        // A zero rate skips the currency discount and tax, which also avoids
                        // dividing by zero on the next line. dovTutarToplam is still accumulated
                        // above in that case.
                        if (decimal.Compare(dovKur, decimal.Zero) != 0)
                        {
                            dovIndirimToplam = decimal.Add(dovIndirimToplam, (decimal.Compare(indirimToplam, decimal.Zero) != 0) ? decimal.Divide(indirimToplam, dovKur) : decimal.Zero);
                            dovKdvToplam = decimal.Add(dovKdvToplam, decimal.Multiply(dovTutar, kdvOrani));
                        }

                        // One DovValues entry is added for each totalled line, including lines
                        // whose currency rate is zero.
                        dov.Add(new Toplamlar.DovValues()
                        {
                            Miktar = dovMiktar,
                            DovFiyat = dovFiyat,
                            DovKur = dovKur,
                            DovKod = GridViewFaturaKalem.GetRowCellValue(satir, "FATHARDOVKOD").ToString().Trim()
                        });
                        // Only the cascaded line discounts are summed here. The general discount
                        // is kept apart in genelIndirimToplam.
                        toplamSatirIndirim = decimal.Add(toplamSatirIndirim, satirIndirim);
                    }
                }
                // Some summary editors receive decimals and others receive "n2" text.
                txtFatFisMALTOP2.EditValue = malToplam;
                txtFatFisINDTOP.EditValue = indirimToplam;
                txtFatFisKDVTUTARI2.EditValue = kdvToplam;
                // With tax-inclusive prices, the grand total is goods minus discounts because tax
                // is already inside, and the base is that figure minus tax. For example, goods of
                // 1180 with no discount and tax of 180 give a total of 1180 and a base of 1000.
                if (txtFatFisKdvDahilFlag.Checked)
                {
                    txtFatFisGENTOPLAM2.EditValue = decimal.Subtract(malToplam, indirimToplam);
                    txtFatFisGENTOPLAM.EditValue = decimal.Subtract(malToplam, indirimToplam).ToString("n2");
                    // Formatting with "N2" and converting back rounds the base to 2 decimals
                    // through current-culture text.
                    kdvMatrahi = Conversions.ToDecimal(decimal.Subtract(decimal.Subtract(malToplam, indirimToplam), kdvToplam).ToString("N2"));
                }
                else
                {
                    // With tax-exclusive prices, tax is added on top: a discounted amount of 1000
                    // with tax of 180 gives 1180.
                    txtFatFisGENTOPLAM2.EditValue = decimal.Add(kdvToplam, decimal.Subtract(malToplam, indirimToplam));
                    txtFatFisGENTOPLAM.EditValue = decimal.Add(kdvToplam, decimal.Subtract(malToplam, indirimToplam));
                    kdvMatrahi = Conversions.ToDecimal(decimal.Subtract(malToplam, indirimToplam).ToString("n2"));
                }

                txtFatFisKALINDYTOP.EditValue = kalemIndirimToplam;
                txtFatFisGENINDTOP.EditValue = genelIndirimToplam;
                // This sum is worked out in double after rounding the discounted amount to 2
                // decimals as text.
                txtFatFisARATOPLAM.EditValue = Convert.ToDouble(kdvToplam) + Conversions.ToDouble(decimal.Subtract(malToplam, indirimToplam).ToString("n2"));
                txtFatFisARATOPLAM2.EditValue = decimal.Subtract(malToplam, indirimToplam).ToString("n2");
                txtFatFisKDVMATRAHI.EditValue = kdvMatrahi.ToString("N2");
                txtFatFisKDVTUTARI.EditValue = kdvToplam.ToString("N2");
                // This total subtracts line discounts and the general discount separately, using
                // the two accumulators kept apart above.
                txtFATFISTOPOTUT.EditValue = decimal.Subtract(decimal.Subtract(malToplam, toplamSatirIndirim), genelIndirimToplam);
                txtFatFisBRUTTOPLAM.EditValue = kdvMatrahi.ToString("N2");
                txtFatFisMALTOP.EditValue = malToplam.ToString("N2");
                // The tax breakdown is rebuilt from scratch on every call, so it never keeps rows
                // from an earlier recalculation.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("KDVYUZ", typeof(decimal));
                dataTable.Columns.Add("KDVMATRAH", typeof(decimal));
                dataTable.Columns.Add("KDVTUTAR", typeof(decimal));
                GridControl4.DataSource = dataTable;
                // This pass must run after the first one. It reads FATHARKDVMATRAH and
                // FATHARKDVTUTAR as the rounded strings written above, so the breakdown uses
                // per-line rounded amounts rather than the unrounded kdvToplam.
                int sonKalem = checked(GridViewFaturaKalem.DataRowCount - 1);
                for (int i = 0; i <= sonKalem; i = checked(i + 1))
                {
                    string kodTip = GridViewFaturaKalem.GetRowCellValue(i, "FATHARKODTIP").ToString().Trim();
                    // The non-short-circuit | evaluates all three comparisons. Types "1" and "2"
                    // and blank lines are included; type "3" and any other type are excluded.
                    if ((Operators.CompareString(kodTip, "1", TextCompare: false) == 0) | (Operators.CompareString(kodTip, "", TextCompare: false) == 0) | (Operators.CompareString(kodTip, "2", TextCompare: false) == 0))
                    {
                        // A blank line rate falls back to the form's txtFatFisKDVORANI text. The
                        // rate here stays a percentage such as 18, unlike the fraction used in the
                        // first pass.
                        decimal kdvYuzde = ((Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(i, "FATHARKDVYUZ").ToString().Trim(), "", TextCompare: false) == 0) ? Conversions.ToDecimal(txtFatFisKDVORANI.Text.Trim()) : Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(i, "FATHARKDVYUZ").ToString().Trim()));
                        decimal kdvMatrah = ((Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(i, "FATHARKDVMATRAH").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(i, "FATHARKDVMATRAH").ToString().Trim()) : decimal.Zero);
                        decimal kdvTutar = ((Operators.CompareString(GridViewFaturaKalem.GetRowCellValue(i, "FATHARKDVTUTAR").ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(GridViewFaturaKalem.GetRowCellValue(i, "FATHARKDVTUTAR").ToString().Trim()) : decimal.Zero);
                        // Zero-rate lines never get a row in the breakdown.
                        if (decimal.Compare(kdvYuzde, decimal.Zero) != 0)
                        {
                            // With an empty table, the first taxed line simply becomes the first
                            // row.
                            if (dataTable.Rows.Count == 0)
                            {
                                dataTable.Rows.Add(kdvYuzde, kdvMatrah, kdvTutar);
                            }
                            else
                            {
                                // The rows are searched linearly by rate, so each rate appears
                                // once. For example, lines at 18, 8 and 18 produce two rows, and
                                // the 18 row holds the sum of both 18 lines.
                                decimal mevcutYuzde = default;
                                decimal mevcutMatrah = default;
                                decimal mevcutTutar = default;
                                int bulunanSatir = -1;
                                int sonKdvSatir = checked(dataTable.Rows.Count - 1);
                                for (int j = 0; j <= sonKdvSatir; j = checked(j + 1))
                                {
                                    mevcutYuzde = Conversions.ToDecimal(dataTable.Rows[j]["KDVYUZ"].ToString());
                                    mevcutMatrah = ((Operators.CompareString(dataTable.Rows[j]["KDVMATRAH"].ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(dataTable.Rows[j]["KDVMATRAH"].ToString().Trim()) : decimal.Zero);
                                    mevcutTutar = ((Operators.CompareString(dataTable.Rows[j]["KDVTUTAR"].ToString().Trim(), "", TextCompare: false) != 0) ? Conversions.ToDecimal(dataTable.Rows[j]["KDVTUTAR"].ToString().Trim()) : decimal.Zero);
                                    if (decimal.Compare(kdvYuzde, mevcutYuzde) == 0)
                                    {
                                        bulunanSatir = j;
                                        break;
                                    }
                                }

                                // A rate not yet in the table gets a new row with this line's base
                                // and tax.
                                if (bulunanSatir == -1)
                                {
                                    dataTable.Rows.Add(kdvYuzde, kdvMatrah, kdvTutar);
                                }
                                else
                                {
                                    // The break leaves mevcutMatrah and mevcutTutar holding the
                                    // matched row's values, so these sums add to that row.
                                    dataTable.Rows[bulunanSatir]["KDVMATRAH"] = decimal.Add(mevcutMatrah, kdvMatrah);
                                    dataTable.Rows[bulunanSatir]["KDVTUTAR"] = decimal.Add(kdvTutar, mevcutTutar);
                                }
                            }
                        }
                    }
                }
                // The table is bound again after it has been filled. Fatura_alttoplamDovizli runs
                // only if every step above succeeded.
                GridControl4.DataSource = dataTable;
                Fatura_alttoplamDovizli();
            }
            catch (Exception ex)
            {
                // The VB error state is set and cleared around the report. YanBekle is left false,
                // and any fields or cells written before the failure keep their new values.
                ProjectData.SetProjectError(ex);
                YanBekle = false;
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
    }
}
