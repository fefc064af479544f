/*
 * Sets up the invoice form for a new document of a given invoice type, and pushes one header value
 * into the invoice's line rows. YeniFatura resets the header editors to defaults. It then reads
 * the type's settings from FATGENFISTIP in the MasterName database and from FATFISTIP in the
 * SirketName database, binds the line grid to an empty FATHAR-shaped table and fills it with blank
 * rows. Degistir works on those grid rows afterwards: it copies the warehouse, due date or
 * currency field from the header into every row that has a stock code. Both methods share the
 * form's editors, the GridViewFaturaKalem view and the Baglan connection.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ObredexBankaForms;
using ObredexCariForms;
using ObredexComponents;
using ObredexCommon;
using ObredexCommon.Obredex.Data;
using ObredexCommon.Obredex.Data.Eta.Manage;
using ObredexCommon.Obredex.Data.Eta.Models;
using ObredexCommon.Obredex.Data.Eta.Models.MdlFisTip;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;
using ObredexCommon.Obredex.Params;
using ObredexEntegratorUyumsoft;
using ObredexForms;
using ObredexKasaForms;
using ObredexMuhasebeForms;
using ObredexResources;
using ObredexStokForms;
using static ObredexCommon.Islemler;

namespace PriveVio {
    public partial class FrmFatura : DevExpress.XtraBars.Ribbon.RibbonForm {

        /// <summary>
        /// Records the invoice type in faturaFistip and loads the type settings; TipGenel is used
        /// further down to choose the default account. Any exception is shown through Msg.Hata
        /// instead of being thrown, so callers never see a failure directly.
        /// </summary>
        public void YeniFatura(int FatFistip) {
            try {
                txtFatFisCarKod.Focus();
                faturaFistip = FatFistip;
                var man = new ManageFisTip(Command, faturaFistip, Moduller.Fatura, MasterName);
                TipFis = man.ParamFisTip().Fatura;
                TipGenel = man.ParamFisTip().FaturaGenel;
                // The document date starts at the working date CalismaTarihi, while the currency
                // date further down starts at the current clock time.
                txtFatFisTAR.EditValue = CalismaTarihi;
                txtFatFisEvrakNo.Text = "";
                txtFatFisEvrakNo2.Text = "";
                txtFatFisEvrakNo3.Text = "";
                txtFatFisVadeTar.EditValue = null;
                txtNot.Text = "";
                txtFatFisCarKod.Text = "";
                txtFatFisCarUnvan.Text = "";
                txtFatFisIrsNo.Text = "";
                txtFatFisIrsTar.EditValue = null;
                txtFatFisSaat.Text = "";
                txtFatFisKapFlag.Checked = false;
                txtFatFisBasFlag.Checked = false;
                txtFatFisKdvDahilFlag.Checked = false;
                txtFatFisIptalFlag.Checked = false;
                txtFatFisEFatFlag.EditValue = null;
                txtGonderimSekli.EditValue = null;
                txtteslimatsekli.EditValue = -1;
                txtodemesekli.Text = "";
                txtEFatEposta.Text = "";
                // The warehouse and the three special codes take their defaults from the parameter
                // lists; the other code fields start empty.
                txtFatFisANADEPO.Text = ParamList.Depo.KAnaDepoKodu;
                txtFatFisSATKOD.Text = "";
                txtFatFisODEMEKOD.Text = "";
                txtFatFisPARTIKOD.Text = "";
                txtFatFisMASMER.Text = "";
                txtteslimatsekli.EditValue = -1;
                txtFatFisOZKOD1.Text = ParamList.Fatura.KFisOzelOnDegerOzelKod1;
                txtFatFisOZKOD2.Text = ParamList.Fatura.KFisOzelOnDegerOzelKod2;
                txtFatFisOZKOD3.Text = ParamList.Fatura.KFisOzelOnDegerOzelKod3;
                txtFatFisDISKOD.Text = "";
                txtFatFisDISTIP.Text = "";
                txtSevkAdresNo.EditValue = null;
                txtSevkAdres.Text = "";
                txtSevkAdres2.Text = "";
                txtSevkAdres3.Text = "";
                txtSevkPostaKodu.Text = "";
                txtFatPostaKodu.Text = "";
                txtFatAdrTelNo.Text = "";
                txtSevkAdrTelNo.Text = "";
                txtSevkYetkili.Text = "";
                txtFatAdrYetkili.Text = "";
                txtFatAdr1.Text = "";
                txtFatAdr2.Text = "";
                txtFatAdr3.Text = "";
                txtFatAdrUlke.Text = "";
                txtFatAdrIl.Text = "";
                txtFatAdrIlce.Text = "";
                txtSevkUlke.Text = "";
                txtSevkIl.Text = "";
                txtSevkIlce.Text = "";
                txtFatFisGENDOVTOP.EditValue = 0m;
                txtFatFisVerDaire.Text = "";
                txtFatFisVerHesNo.Text = "";
                txtFatFisTcKimlikNo.Text = "";
                txtCarFiyList.Text = "";
                txtAdrTasKod.Text = "";
                txtAdrTasYetkili.Text = "";
                txtAdrTasVerHNo.Text = "";
                txtAdrTasTarih.EditValue = null;
                txtAdrTasTakipNo.Text = "";
                txtFatFisDOVTAR.EditValue = DateAndTime.Now;
                txtFatFisDOVKOD.Text = "";
                txtFatFisDOVTUR.Text = "";
                txtFatFisDOVKUR.EditValue = 0m;
                txtFatFisKDVORANI.EditValue = 0m;
                txtFatFisKDVVADETAR.EditValue = null;
                txtFatFisTEVORAN.EditValue = 0m;
                txtFatFisTEVTUTAR.EditValue = 0m;
                txtFatFisOTVFLAG.Checked = false;
                txtFatFisOTVKDVBLOKAJ.Checked = false;
                txtFatFisTOPOTV.EditValue = 0m;
                txtFatFisHAZKOD.Text = "";
                txtFatFisHAZNOT.Text = "";
                txtFatFisHAZTAR.EditValue = null;
                txtFatFisKONTKOD.Text = "";
                txtFatFisKONTNOT.Text = "";
                txtFatFisKONTTAR.EditValue = null;
                txtFatFisONAYKOD.Text = "";
                txtFatFisONAYNOT.Text = "";
                txtFatFisONAYTAR.EditValue = null;
                checkHizliGiris.Checked = false;
                txtFatFisKAYNAK.EditValue = Moduller.Fatura;
                txtFatFisFATREFNO.Text = "";
                txtFatFisSTKREFNO.Text = "";
                txtFatFiscarREFNO.Text = "";
                txtFatFisFATTAR.EditValue = null;
                txtFatFisFATFLAG.Checked = false;
                txtFatFisMuhFisRefNo.Text = "";
                txtFatFisKasaFisRefNo.Text = "";
                txtFatFisBankafisRefNo.Text = "";
                // The user's number and the workplace code are stamped on the header here.
                txtFatFisSEVNO.Text = KulSevNo.ToString();
                txtFatFisISYKOD.Text = Ozellikler.IsyeriKodu.ToString().Trim();
                txtFatFisTRNTAR.EditValue = null;
                txtFatFisTRNREFNO.Text = "";
                txtFatFisTRNTIPI.Checked = false;
                txtFatFisTIPI.Text = FatFistip.ToString().Trim();
                txtAdrTasKod.Text = "";
                txtAdrTasYetkili.Text = "";
                txtAdrTasVerHNo.Text = "";
                txtAdrTasTarih.EditValue = null;
                txtAdrTasTakipNo.Text = "";
                // The connection is closed if it is already open and then reopened, so the readers
                // below always run on a freshly opened connection.
                if (Baglan.State == ConnectionState.Open) Baglan.Close();
                Baglan.Open();
                SqlCommand Cmd = new SqlCommand();
                Cmd.Connection = Baglan;
                // The type number is an int, so only digits go into the quoted literal. A missing
                // row sends control to the else branch, which closes the form.
                Cmd.CommandText = "select * from " + MasterName + "..FATGENFISTIP WITH(NOLOCK) WHERE FATGENFTNO='" + Conversions.ToString(FatFistip) + "'";
                SqlDataReader Rd = Cmd.ExecuteReader();
                if (Rd.Read()) {
                    // Copies the general type's columns into the header fields and builds the
                    // window caption from FATGENFTKOD.
                    txtFatFisKAYONC.Text = Rd["FATGENFTKAYONC"].ToString().Trim();
                    txtFatFisIADEFLAG.Text = Rd["FATGENFTIADE"].ToString().Trim();
                    txtFatFisGCFLAG.Text = Rd["FATGENFTTIP"].ToString().Trim();
                    txtFatFisSTKFISFLAG.Text = Rd["FATGENFTSTK"].ToString().Trim();
                    Text = "Fatura - " + Rd["FATGENFTKOD"].ToString();
                    // The reader is closed before Cmd runs again, because a second ExecuteReader
                    // on the same connection fails while a reader is still open.
                    Rd.Close();
                    Cmd.CommandText = "select * from " + SirketName + "..FATFISTIP WITH(NOLOCK) WHERE FATFTNO='" + Conversions.ToString(FatFistip) + "'";
                    Rd = Cmd.ExecuteReader();
                    if (Rd.Read()) {
                        txtFatFisSTKTIPI.Text = Rd["FATFTSTKFTNO"].ToString().Trim();
                        // FATFTMAXSATIR is held as text in txtGrdiSatir and later decides how many
                        // blank grid rows are added.
                        txtGrdiSatir.Text = Rd["FATFTMAXSATIR"].ToString().Trim();
                        txtFatFisEVRAKTIPI.Text = Rd["FATFTEVRAKNO"].ToString().Trim();
                        txtFatFisFATTIPI.Text = Rd["FATFTNO"].ToString().Trim();
                        // Only the exact text "1" (compared as binary text, after trimming) turns
                        // a checkbox on. An empty value or any other value leaves it off.
                        txtFatFisKdvDahilFlag.Checked = Operators.CompareString(Rd["FATFTKDVDAHIL"].ToString().Trim(), "1", false) == 0;
                        txtFatFisKapFlag.Checked = Operators.CompareString(Rd["FATFTKAPALI"].ToString().Trim(), "1", false) == 0;
                        txtFatFisTEVNO.Text = Rd["FATFTTEVNO"].ToString().Trim();
                        // Any value other than "0" counts as a withholding number, an empty value
                        // included. The withholding checkbox and the number editor are switched
                        // together, so they always agree.
                        if (Operators.CompareString(txtFatFisTEVNO.Text, "0", false) != 0) {
                            txtFatFisTEVKIFATFLAG.Checked = true;
                            txtFatFisTEVNO.Enabled = true;
                        } else {
                            txtFatFisTEVKIFATFLAG.Checked = false;
                            txtFatFisTEVNO.Enabled = false;
                        }
                        txtFatFisOTVFLAG.Checked = Operators.CompareString(Rd["FATFTOTVFLAG"].ToString().Trim(), "1", false) == 0;
                        txtFatFisOTVKDVBLOKAJ.Checked = Operators.CompareString(Rd["FATFTKDVOTVBLOKAJ"].ToString().Trim(), "1", false) == 0;
                        txtFatFisEEVRAKTIPI.Text = Rd["FATFTEEVRAKNO"].ToString().Trim();
                        Rd.Close();
                    } else {
                        // If the company-level type row is missing, the form closes before the
                        // grid is built, and bekle and btnYeni keep their previous state.
                        Rd.Close();
                        Msg.Mesaj("Fiş Tipi Bulunamadı ...", true);
                        Close();
                        return;
                    }
                } else {
                    Rd.Close();
                    Msg.Mesaj("Fiş Tipi Bulunamadı ...", true);
                    Close();
                    return;
                }
                UserDetayTan1.Doldur(Moduller.Fatura, -1, "");
                // The WHERE 1=0 filter returns no rows but carries the FATHAR column schema. The
                // grid is therefore bound to an empty table whose columns are the line fields used
                // by Degistir.
                Command.CommandText = "select * from " + SirketName + "..FATHAR WITH(NOLOCK) WHERE 1=0";
                GridControl1.DataSource = DataFill.Datatable(Command);
                // A maximum row count of 0 in the type settings falls back to 50. The loop bound
                // is inclusive, so it adds sonSatir + 1 rows: 51 rows for the fallback, or 21 when
                // FATFTMAXSATIR is 20.
                int sonSatir = Conversions.ToInteger(txtGrdiSatir.Text) == 0 ? 50 : Conversions.ToInteger(txtGrdiSatir.Text);
                // Non-numeric or empty text in txtGrdiSatir makes ToInteger throw on the line
                // above. Control then goes to the catch, after the header has already been reset.
                for (int i = 0; i <= sonSatir; i += 1) {
                    GridViewFaturaKalem.AddNewRow();
                }
                // Focus moves to the first blank row, and the totals are recomputed over the new
                // empty lines.
                GridViewFaturaKalem.FocusedRowHandle = 0;
                Fatura_alttoplam();
                GridControl4.DataSource = "";
                // Outside Gib mode, a default account is loaded according to the general type.
                // FATGENFTTIP 1 uses KDefaultAlisCari and 2 uses KDefaultSatisCari. An empty
                // default or any other type value loads no account.
                if (!Gib) {
                    if (TipGenel.FATGENFTTIP == 1) {
                        if (Operators.CompareString(ParamList.Fatura.KDefaultAlisCari, "", false) != 0) {
                            CariGetir(ParamList.Fatura.KDefaultAlisCari);
                        }
                    } else if (TipGenel.FATGENFTTIP == 2) {
                        if (Operators.CompareString(ParamList.Fatura.KDefaultSatisCari, "", false) != 0) {
                            CariGetir(ParamList.Fatura.KDefaultSatisCari);
                        }
                    }
                }
                var saveRestore = new SaveRestore(LayoutPath, KulKod);
                // The grid layout is keyed by the form name plus the type number, for example
                // FrmFatura and type 5 give FrmFatura5. Each invoice type therefore keeps its own
                // layout under the path and user given to SaveRestore.
                saveRestore.EventObject(GridViewFaturaKalem, Name + Conversions.ToString(FatFistip));
                // These two flags change only when the whole setup succeeds; the early returns and
                // the catch leave them as they were.
                bekle = false;
                btnYeni.Enabled = false;
            } catch (Exception ex) {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Finds out which header editor raised the call by reading the sender's "name" property
        /// through late binding, so any control type can be passed. Each recognised editor sets the
        /// value to copy, the FATHAR column it goes to and the word used in the confirmation text.
        /// </summary>
        public void Degistir(object sender) {
            try {
                string Kayitname = "";
                string deger = "";
                string kolon = "";
                if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(sender, null, "name", new object[] { }, null, null, null), txtFatFisANADEPO.Name, false)) {
                    if (Operators.CompareString(txtFatFisANADEPO.Text, "", false) == 0) {
                        Msg.Mesaj("Lütfen Depo Kodu Girişi Sağlayınız ...", true);
                        return;
                    } else {
                        deger = txtFatFisANADEPO.Text.Trim();
                        Kayitname = "Depoları";
                        kolon = "FATHARDEPOKOD";
                    }
                } else if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(sender, null, "name", new object[] { }, null, null, null), txtFatFisVadeTar.Name, false)) {
                    // The non-short-circuit | evaluates both checks. A null edit value or empty
                    // display text stops the method with a prompt, and no rows are changed.
                    if (txtFatFisVadeTar.EditValue is null | Operators.CompareString(txtFatFisVadeTar.Text, "", false) == 0) {
                        Msg.Mesaj("Lütfen Termin Tarihi Girişi Sağlayınız ...", true);
                        return;
                    } else {
                        // The due date goes into the cells as the edit value's ToString text, so
                        // its form follows the current culture.
                        deger = txtFatFisVadeTar.EditValue.ToString().Trim();
                        kolon = "FATHARVADETAR";
                        Kayitname = "Termin Tarihlerini";
                    }
                } else if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(sender, null, "name", new object[] { }, null, null, null), txtFatFisDOVKOD.Name, false)) {
                    if (txtFatFisDOVKOD.EditValue is null | Operators.CompareString(txtFatFisDOVKOD.Text, "", false) == 0) {
                        Msg.Mesaj("Lütfen Döviz Kodu Girişi Sağlayınız ...", true);
                        return;
                    } else {
                        deger = txtFatFisDOVKOD.Text.Trim();
                        kolon = "FATHARDOVKOD";
                        Kayitname = "Döviz Kodlarını";
                    }
                } else if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(sender, null, "name", new object[] { }, null, null, null), txtFatFisDOVTUR.Name, false)) {
                    if (txtFatFisDOVTUR.EditValue is null | Operators.CompareString(txtFatFisDOVTUR.Text, "", false) == 0) {
                        Msg.Mesaj("Lütfen Döviz Türü Girişi Sağlayınız ...", true);
                        return;
                    } else {
                        deger = txtFatFisDOVTUR.Text.Trim();
                        kolon = "FATHARDOVTUR";
                        Kayitname = "Döviz Türlerini";
                    }
                } else if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(sender, null, "name", new object[] { }, null, null, null), txtFatFisDOVKUR.Name, false)) {
                    if (txtFatFisDOVKUR.EditValue is null | Operators.CompareString(txtFatFisDOVKUR.Text, "", false) == 0) {
                        Msg.Mesaj("Lütfen Döviz Kuru Girişi Sağlayınız ...", true);
                        return;
                    } else {
                        // The rate is copied as the edit value converted to text, not as the
                        // displayed text.
                        deger = Conversions.ToString(txtFatFisDOVKUR.EditValue);
                        kolon = "FATHARDOVKUR";
                        Kayitname = "Döviz Kurlarını";
                    }
                }
                // If the sender matched none of the five editors, kolon and deger stay empty, yet
                // the question is still asked with an empty name. Nothing is changed unless the
                // user answers OK.
                if (Msg.Sor("Tüm " + Kayitname + " Değiştirmek İstediğinizden Emin misiniz ...", true) == DialogResult.OK) {
                    // Only data rows are visited, from 0 to DataRowCount - 1. For example, with 51
                    // rows of which 3 have stock codes, exactly those 3 rows are updated.
                    int sonSatir = GridViewFaturaKalem.DataRowCount - 1;
                    for (int i = 0; i <= sonSatir; i += 1) {
                        // A null cell here throws on ToString. The empty catch at the end swallows
                        // that and any other error, so the loop stops silently partway through.
                        string StkKod = GridViewFaturaKalem.GetRowCellValue(i, "FATHARSTKKOD").ToString().Trim();

                        // Rows without a stock code, such as the blank rows added by YeniFatura,
                        // are skipped so that they stay empty.
                        if (Operators.CompareString(StkKod, "", false) != 0)
                            GridViewFaturaKalem.SetRowCellValue(i, kolon, deger);
                    }
                }
            } catch (Exception) {
            }
        }
    }
}
