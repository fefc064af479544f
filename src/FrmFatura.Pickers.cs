/*
 * Picker and shortcut handlers for the invoice form. Most button handlers open a modal list form
 * and, when it returns DialogResult.OK, copy fields of the first Result entry into a header editor
 * or into a cell of the focused row of GridViewFaturaKalem. The line-item code picker uses the
 * row's FATHARKODTIP to choose between the stock and the service list, and the exchange-rate
 * picker fills four currency editors at once. Other handlers use the bekle flag to confirm before
 * closing or reloading, toggle the withholding fields, number the row indicators and turn keyboard
 * shortcuts into grid edits. Every handler with a try block passes exceptions to Msg.Hata, so none
 * escape the event.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PriveVio
{
    public partial class FrmFatura : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        internal virtual DevExpress.XtraGrid.GridControl GridControl1 { get; set; }

        /// <summary>
        /// The line-item view that all row-level handlers in this file read from and write to
        /// through its focused row handle and focused column.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Views.Grid.GridView GridViewFaturaKalem { get; set; }

        /// <summary>
        /// Receives the rate from the exchange-rate history picker together with the date, code and
        /// type editors.
        /// </summary>
        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisDOVKUR { get; set; }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisDOVTUR { get; set; }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisDOVKOD { get; set; }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisISYKOD { get; set; }

        internal virtual DevExpress.XtraEditors.TextEdit txtFatFisFATREFNO { get; set; }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisHAZKOD { get; set; }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisKONTKOD { get; set; }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisONAYKOD { get; set; }

        internal virtual DevExpress.XtraEditors.CheckEdit txtFatFisTEVKIFATFLAG { get; set; }

        internal virtual DevExpress.XtraEditors.TextEdit txtFatFisTEVORAN { get; set; }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisTEVNO { get; set; }

        internal virtual DevExpress.XtraEditors.TextEdit txtFatFisTEVTUTAR { get; set; }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtFatFisKDVORANI { get; set; }

        /// <summary>
        /// Its EditValue sets the starting date for the exchange-rate history picker, and a picked
        /// history entry overwrites it.
        /// </summary>
        internal virtual DevExpress.XtraEditors.DateEdit txtFatFisDOVTAR { get; set; }

        /// <summary>
        /// When checked, Enter on the stock code column moves straight to the next row instead of
        /// to the quantity column.
        /// </summary>
        internal virtual DevExpress.XtraEditors.CheckEdit checkHizliGiris { get; set; }

        /// <summary>
        /// Chooses the list by the focused row's FATHARKODTIP: an empty value or "1" opens the
        /// stock list, "2" opens the service list, and any other value does nothing. Both sides of
        /// the non-short-circuit | are evaluated, so a null cell makes ToString throw, and that
        /// exception ends up in the catch.
        /// </summary>
        private void stkkod_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                if (Operators.CompareString(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "", false) == 0 | Operators.CompareString(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "1", false) == 0)
                {
                    // The true argument is passed to the stock list constructor exactly as the
                    // other stock handler passes it.
                    ObredexStokForms.FrmListStk frmListStk = new ObredexStokForms.FrmListStk(true);
                    // Focus moves to row handle -1 before the code is read, so the search box is
                    // filled from the row at that handle, not from the row that was focused when
                    // the button was pressed.
                    GridViewFaturaKalem.FocusedRowHandle = -1;
                    frmListStk.txtAra.Text = GridViewFaturaKalem.GetFocusedRowCellValue("FATHARSTKKOD").ToString().Trim();
                    if (frmListStk.ShowDialog() == DialogResult.OK)
                    {
                        // A chosen stock is handed to StokGetir by its StkKod. That method, not
                        // this handler, fills the row's cells.
                        this.StokGetir(frmListStk.Result[0].StkKod);
                    }
                }
                else
                {
                    // The service path writes the cells itself instead of calling StokGetir.
                    if (Operators.CompareString(GridViewFaturaKalem.GetFocusedRowCellValue("FATHARKODTIP").ToString().Trim(), "2", false) == 0)
                    {
                        ObredexForms.FrmListHizmet frmListHizmet = new ObredexForms.FrmListHizmet(true);
                        if (frmListHizmet.ShowDialog() == DialogResult.OK)
                        {
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKKOD", frmListHizmet.Result[0].HizKod);
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKCINS", frmListHizmet.Result[0].HizAdi);
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSTKBRM", frmListHizmet.Result[0].HizBirim);
                            // For a service, the three FATHAREBT* cells are set to 0, which
                            // replaces any values left from an earlier stock selection on the same
                            // row.
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTEN", 0);
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTBOY", 0);
                            GridViewFaturaKalem.SetFocusedRowCellValue("FATHAREBTYUK", 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Unlike the code-column handler, this one ignores FATHARKODTIP and always opens the stock
        /// list with an empty search box. The choice goes through the same StokGetir call.
        /// </summary>
        private void stkcinsi_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexStokForms.FrmListStk frmListStk = new ObredexStokForms.FrmListStk(true);
                if (frmListStk.ShowDialog() == DialogResult.OK)
                {
                    this.StokGetir(frmListStk.Result[0].StkKod);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Writes the chosen depot code into the focused row. Cancelling the dialog leaves the cell
        /// unchanged, and so does every other picker in this file.
        /// </summary>
        private void depokod_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListDepo frmListDepo = new ObredexForms.FrmListDepo();
                if (frmListDepo.ShowDialog() == DialogResult.OK)
                {
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDEPOKOD", frmListDepo.Result[0].DepKod);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void masmer_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListMasMer frmListMasMer = new ObredexForms.FrmListMasMer();
                if (frmListMasMer.ShowDialog() == DialogResult.OK)
                {
                    // The cost-centre code is written to the line as the list gives it.
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHARMASMER", frmListMasMer.Result[0].MasMerKod);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Sets the currency code of a single line. The header currency code has its own handler
        /// further down.
        /// </summary>
        private void dovizkod_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListDovizKod frmListDovizKod = new ObredexForms.FrmListDovizKod();
                if (frmListDovizKod.ShowDialog() == DialogResult.OK)
                {
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVKOD", frmListDovizKod.Result[0].DovKod);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void doviztur_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListDovizTur frmListDovizTur = new ObredexForms.FrmListDovizTur();
                if (frmListDovizTur.ShowDialog() == DialogResult.OK)
                {
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHARDOVTUR", frmListDovizTur.Result[0].DovTurKod);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Stores KdvOran in the row cell as the list returns it, with no conversion. The header
        /// handler converts it to a string.
        /// </summary>
        private void kdv_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListKDV frmListKDV = new ObredexForms.FrmListKDV();
                if (frmListKDV.ShowDialog() == DialogResult.OK)
                {
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHARKDVYUZ", frmListKDV.Result[0].KdvOran);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Fills the line's seller code from the seller list, the same list the header HAZKOD,
        /// KONTKOD and ONAYKOD pickers use.
        /// </summary>
        private void saticikod_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListSatici frmListSatici = new ObredexForms.FrmListSatici();
                if (frmListSatici.ShowDialog() == DialogResult.OK)
                {
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHARSATKOD", frmListSatici.Result[0].SatKod);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void parti_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexStokForms.FrmListParti frmListParti = new ObredexStokForms.FrmListParti(true);
                if (frmListParti.ShowDialog() == DialogResult.OK)
                {
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHARPARTINO", frmListParti.Result[0].PartiKod);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// This handler works only through sender, so any ButtonEdit can share it. The editor's
        /// Tag, converted to an integer, is the first argument to the special-code list, and the
        /// chosen code goes back into that same editor's Text. If sender is not a ButtonEdit, the
        /// as-cast yields null and the resulting exception goes to the catch.
        /// </summary>
        private void txtFatFisOZKOD_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListOzkod frmListOzkod = new ObredexForms.FrmListOzkod(Conversions.ToInteger((sender as DevExpress.XtraEditors.ButtonEdit).Tag), ObredexCommon.Obredex.Enums.Moduller.Fatura);
                if (frmListOzkod.ShowDialog() == DialogResult.OK)
                {
                    (sender as DevExpress.XtraEditors.ButtonEdit).Text = frmListOzkod.Result[0].OzKod;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void ozelkod_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // The line-level special code passes the fixed value 9 where the header handler
                // passes the sender's Tag, and writes into FATHAROZKOD of the focused row.
                ObredexForms.FrmListOzkod frmListOzkod = new ObredexForms.FrmListOzkod(9, ObredexCommon.Obredex.Enums.Moduller.Fatura);
                if (frmListOzkod.ShowDialog() == DialogResult.OK)
                {
                    GridViewFaturaKalem.SetFocusedRowCellValue("FATHAROZKOD", frmListOzkod.Result[0].OzKod);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The editor's buttons are told apart by index. Index 0 opens the currency list, index 1
        /// passes the editor to Degistir, and other indexes do nothing. The DOVTUR and DOVKUR
        /// handlers use the same layout.
        /// </summary>
        private void txtFatFisDOVKOD_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                if (e.Button.Index == 0)
                {
                    ObredexForms.FrmListDovizKod frmListDovizKod = new ObredexForms.FrmListDovizKod();
                    if (frmListDovizKod.ShowDialog() == DialogResult.OK)
                    {
                        // Only the code is set here, and the rate and date editors stay as they
                        // are. The history picker on the rate editor is the one that sets all four
                        // together.
                        txtFatFisDOVKOD.Text = frmListDovizKod.Result[0].DovKod;
                    }
                }
                else
                {
                    if (e.Button.Index == 1)
                    {
                        this.Degistir(sender);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void txtFatFisDOVTUR_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                if (e.Button.Index == 0)
                {
                    ObredexForms.FrmListDovizTur frmListDovizTur = new ObredexForms.FrmListDovizTur();
                    if (frmListDovizTur.ShowDialog() == DialogResult.OK)
                    {
                        txtFatFisDOVTUR.Text = frmListDovizTur.Result[0].DovTurKod;
                    }
                }
                else
                {
                    if (e.Button.Index == 1)
                    {
                        this.Degistir(sender);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Button 0 opens the rate history list at a starting date and copies the picked entry's
        /// date, code, rate and type into the four header editors.
        /// </summary>
        private void txtFatFisDOVKUR_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                if (e.Button.Index == 0)
                {
                    // The starting date is DateAndTime.Now when the date editor has a null
                    // EditValue or empty text. Otherwise it is Conversions.ToDate of the
                    // EditValue. For example, an empty date editor opens the list at the current
                    // moment, and one holding a date opens it at that date.
                    ObredexForms.FrmListDovKurGecmis frmListDovKurGecmis = new ObredexForms.FrmListDovKurGecmis(RuntimeHelpers.GetObjectValue(txtFatFisDOVTAR.EditValue) == null | Operators.CompareString(txtFatFisDOVTAR.Text, "", false) == 0 ? DateAndTime.Now : Conversions.ToDate(RuntimeHelpers.GetObjectValue(txtFatFisDOVTAR.EditValue)));
                    if (frmListDovKurGecmis.ShowDialog() == DialogResult.OK)
                    {
                        // All four editors are set from the same Result[0], so the date, code,
                        // rate and type stay consistent with one history entry.
                        txtFatFisDOVTAR.EditValue = frmListDovKurGecmis.Result[0].DovTar;
                        txtFatFisDOVKOD.EditValue = frmListDovKurGecmis.Result[0].DovKod;
                        txtFatFisDOVKUR.EditValue = frmListDovKurGecmis.Result[0].DovKur;
                        txtFatFisDOVTUR.EditValue = frmListDovKurGecmis.Result[0].DovTur;
                    }
                }
                else
                {
                    if (e.Button.Index == 1)
                    {
                        this.Degistir(sender);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// KdvOran goes through Conversions.ToString before it is assigned to Text, because this
        /// header editor takes text while the grid cell takes the raw value.
        /// </summary>
        private void txtFatFisKDVORANI_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListKDV frmListKDV = new ObredexForms.FrmListKDV();
                if (frmListKDV.ShowDialog() == DialogResult.OK)
                {
                    txtFatFisKDVORANI.Text = Conversions.ToString(frmListKDV.Result[0].KdvOran);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void txtFatFisKDVVADETAR_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void txtFatFisVADETAR_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void txtFatFisTAR_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Closing goes ahead at once when bekle is false. When it is true, Msg.Sor(Msg.AskAdd,
        /// true) decides, and only DialogResult.OK lets the form close. If Msg.Sor throws, e.Cancel
        /// keeps the value it had on entry, and the exception goes to Msg.Hata.
        /// </summary>
        private void FrmFatura_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.bekle)
                {
                    if (this.Msg.Sor(Msg.AskAdd, true) == DialogResult.OK)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The HAZKOD, KONTKOD and ONAYKOD header editors all pick from the same seller list and
        /// take its SatKod. Only the target editor differs.
        /// </summary>
        private void txtFatFisHAZKOD_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListSatici frmListSatici = new ObredexForms.FrmListSatici();
                if (frmListSatici.ShowDialog() == DialogResult.OK)
                {
                    txtFatFisHAZKOD.Text = frmListSatici.Result[0].SatKod;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void txtFatFisKONTKOD_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListSatici frmListSatici = new ObredexForms.FrmListSatici();
                if (frmListSatici.ShowDialog() == DialogResult.OK)
                {
                    txtFatFisKONTKOD.Text = frmListSatici.Result[0].SatKod;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void txtFatFisONAYKOD_ButtonClick(object sender, global::DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListSatici frmListSatici = new ObredexForms.FrmListSatici();
                if (frmListSatici.ShowDialog() == DialogResult.OK)
                {
                    txtFatFisONAYKOD.Text = frmListSatici.Result[0].SatKod;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Loads another invoice. The permission check through Yetki.Fatura comes first, then the
        /// invoice list opens with Tip.Tumu.
        /// </summary>
        private void BarButtonItem5_ItemClick(object sender, global::DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (Yetki.Fatura(ObredexCommon.Obredex.Yetki.Fatura.FaturaListele, true))
                {
                    FrmListFatura frmListFatura = new FrmListFatura(true, FrmListFatura.Tip.Tumu);
                    if (frmListFatura.ShowDialog() == DialogResult.OK)
                    {
                        // When bekle is set, the user must confirm with Msg.Sor before the current
                        // form content is replaced. Any answer other than OK returns without
                        // calling EskiFatura.
                        if (this.bekle)
                        {
                            if (this.Msg.Sor(Msg.AskAdd, false) != DialogResult.OK)
                            {
                                return;
                            }
                        }
                        // The chosen invoice is loaded by its FatRefNo through EskiFatura.
                        this.EskiFatura(frmListFatura.Result[0].FatRefNo);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Record info opens only when the reference number text is neither empty nor "0". Text
        /// that is not numeric makes Conversions.ToInteger throw, which the catch passes to
        /// Msg.Hata.
        /// </summary>
        private void BarButtonItem12_ItemClick(object sender, global::DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (Operators.CompareString(txtFatFisFATREFNO.Text, "", false) != 0 & Operators.CompareString(txtFatFisFATREFNO.Text, "0", false) != 0)
                {
                    ObredexForms.FrmKayitBilgi frmKayitBilgi = new ObredexForms.FrmKayitBilgi(ObredexCommon.Obredex.Enums.Moduller.Fatura, Conversions.ToInteger(txtFatFisFATREFNO.Text), "");
                    frmKayitBilgi.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Tip.Ara is passed to the withholding list, and only the chosen TevKod is copied. The
        /// rate and amount editors are left unchanged here.
        /// </summary>
        private void txtFatFisTEVNO_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListTevkifat frmListTevkifat = new ObredexForms.FrmListTevkifat(ObredexForms.FrmListTevkifat.Tip.Ara);
                if (frmListTevkifat.ShowDialog() == DialogResult.OK)
                {
                    txtFatFisTEVNO.Text = frmListTevkifat.Result[0].TevKod;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Checking the box only enables the withholding code editor. Unchecking also clears the
        /// code, rate and amount texts, so turning it back on does not restore them.
        /// </summary>
        private void txtFatFisTEVKIFATFLAG_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtFatFisTEVKIFATFLAG.Checked)
                {
                    txtFatFisTEVNO.Enabled = true;
                }
                else
                {
                    txtFatFisTEVNO.Enabled = false;
                    txtFatFisTEVNO.Text = "";
                    txtFatFisTEVORAN.Text = "";
                    txtFatFisTEVTUTAR.Text = "";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Writes a 1-based number into each data row's indicator: handle 0 shows "1" and handle 4
        /// shows "5". Negative handles are skipped, and the checked addition throws on overflow
        /// instead of wrapping.
        /// </summary>
        private void GridViewFaturaKalem_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (e.Info.IsRowIndicator & e.RowHandle >= 0)
            {
                e.Info.DisplayText = checked(e.RowHandle + 1).ToString();
                // When indicatorIcon is false, the indicator image is removed so that only the
                // number is drawn, right-aligned by the next line.
                if (!this.indicatorIcon)
                {
                    e.Info.ImageIndex = -1;
                }
                e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            }
        }

        /// <summary>
        /// Maps keyboard shortcuts typed inside a cell editor onto the line grid. Each shortcut is
        /// a separate if, so one key event is checked against every one of them in turn.
        /// </summary>
        private void GridControl1_EditorKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Ctrl+Delete removes the focused row from the view.
                if (e.Control && e.KeyCode == Keys.Delete)
                {
                    GridViewFaturaKalem.DeleteRow(GridViewFaturaKalem.FocusedRowHandle);
                }
                if (e.KeyCode == Keys.Insert & e.Control)
                {
                    // Ctrl+Insert on an empty grid uses the view's AddNewRow. Otherwise a blank
                    // DataRow is inserted into the bound DataTable.
                    if (GridViewFaturaKalem.DataRowCount == 0)
                    {
                        GridViewFaturaKalem.AddNewRow();
                    }
                    else
                    {
                        System.Data.DataTable dataTable = (System.Data.DataTable)GridControl1.DataSource;
                        System.Data.DataRow row = dataTable.NewRow();
                        // The focused row handle is used as the index into the table's Rows. With
                        // focus on handle 2, the new row goes to index 2 and the row that was
                        // there moves to index 3.
                        dataTable.Rows.InsertAt(row, GridViewFaturaKalem.FocusedRowHandle);
                        // Assigning the table to DataSource again makes the grid bind to it once
                        // more after the insert.
                        GridControl1.DataSource = dataTable;
                    }
                }
                // Ctrl+numpad * copies the value of the focused column from the row above into the
                // focused row. With focus on handle 3, the value comes from handle 2.
                if (e.Control && e.KeyCode == Keys.Multiply)
                {
                    GridViewFaturaKalem.SetFocusedRowCellValue(GridViewFaturaKalem.FocusedColumn, RuntimeHelpers.GetObjectValue(GridViewFaturaKalem.GetRowCellValue(checked(GridViewFaturaKalem.FocusedRowHandle - 1), GridViewFaturaKalem.FocusedColumn)));
                }
                // Ctrl+Shift+D resizes every column to fit its content.
                if (e.Control && e.Shift && e.KeyCode == Keys.D)
                {
                    GridViewFaturaKalem.BestFitColumns();
                }
                // Enter moves focus within the main entry columns. From the stock code it goes to
                // quantity, or to the next row's stock code when quick entry is on. From the stock
                // name it goes to quantity, and from quantity to the next row's stock code. In any
                // other column, Enter does nothing here.
                if (e.KeyCode == Keys.Return)
                {
                    string fieldName = GridViewFaturaKalem.FocusedColumn.FieldName;
                    if (Operators.CompareString(fieldName, "FATHARSTKKOD", false) != 0)
                    {
                        if (Operators.CompareString(fieldName, "FATHARSTKCINS", false) != 0)
                        {
                            if (Operators.CompareString(fieldName, "FATHARMIKTAR", false) == 0)
                            {
                                // The next row is chosen with a checked increment of the focused
                                // handle. The view decides what happens when that handle is past
                                // the last row.
                                GridViewFaturaKalem.FocusedRowHandle = checked(GridViewFaturaKalem.FocusedRowHandle + 1);
                                GridViewFaturaKalem.FocusedColumn = GridViewFaturaKalem.Columns["FATHARSTKKOD"];
                            }
                        }
                        else
                        {
                            GridViewFaturaKalem.FocusedColumn = GridViewFaturaKalem.Columns["FATHARMIKTAR"];
                        }
                    }
                    else
                    {
                        if (checkHizliGiris.Checked)
                        {
                            GridViewFaturaKalem.FocusedRowHandle = checked(GridViewFaturaKalem.FocusedRowHandle + 1);
                            GridViewFaturaKalem.FocusedColumn = GridViewFaturaKalem.Columns["FATHARSTKKOD"];
                        }
                        else
                        {
                            GridViewFaturaKalem.FocusedColumn = GridViewFaturaKalem.Columns["FATHARMIKTAR"];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The workplace list is opened with true, and the chosen ISYKOD replaces the header
        /// workplace code.
        /// </summary>
        private void txtFatFisISYKOD_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ObredexForms.FrmListIsyeri frmListIsyeri = new ObredexForms.FrmListIsyeri(true);
                if (frmListIsyeri.ShowDialog() == DialogResult.OK)
                {
                    txtFatFisISYKOD.Text = frmListIsyeri.Result[0].ISYKOD;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
    }
}
