/*
 * Loads one saved invoice, picked by its header reference number, into this form and fills every
 * header field, address, total and grid line from the database. The header row from FATFIS comes
 * first, because its customer code and type number drive the later queries. Those later queries
 * read the FATFISTOPLAM subject rows, the document type settings, the customer picture, the
 * general and company type rows, and the customer price list, then bind the FATHAR lines to the
 * grid. All of these queries share one connection, Baglan, and one SqlCommand. Each reader is
 * closed before the next query runs, and the parameters are cleared before each parameterised
 * query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ObredexCommon;
using ObredexCommon.Obredex;
using ObredexCommon.Obredex.Data;
using ObredexCommon.Obredex.Data.Eta;
using ObredexCommon.Obredex.Data.Eta.Manage;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;
using DevExpress.XtraEditors;
using ObredexComponents;
using ObredexEntegratorUyumsoft;
using ObredexResources;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;

namespace PriveVio
{
    public partial class FrmFatura : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Fills the form from the invoice whose header reference number is fisrefno. If the user
        /// lacks the open permission, nothing is changed. A missing header row only shows a
        /// message, while a missing type row closes the form. Any exception, such as a failed
        /// conversion or a database error, is caught at the end of the method.
        /// </summary>
        public void EskiFatura(int fisrefno)
        {
            try
            {
                // Returns before touching any control when Yetki.Fatura denies the open right, so
                // the form keeps whatever it showed before.
                if (Yetki.Fatura(ObredexCommon.Obredex.Yetki.Fatura.Ac, true) == false)
                {
                    return;
                }

                // Brings the header tab to the front before its controls are filled.
                XtraTabControl1.SelectedTabPage = XtraTabFisBilgileri;

                // ---------------------------- Ana Fiş Bilgileri
                if (Baglan.State == ConnectionState.Open)
                    Baglan.Close();
                // Closing first means the connection always starts this method freshly opened.
                // SqlConnection.Open throws on a connection that is already open.
                Baglan.Open();

                // This one command object is reused for every query below. Its text and parameters
                // are replaced step by step, and its connection stays the same.
                var command = new SqlCommand();
                command.Connection = Baglan;
                // WHERE 1=1 lets the fragment from CariKisit.ExistsSorgu and the reference filter
                // both start with AND. If that fragment filters out this invoice's customer, no
                // row comes back and the not-found branch runs.
                command.CommandText = @"SELECT * FROM " + Islemler.SirketName + @"..FATFIS WITH(NOLOCK) WHERE 1=1 " + CariKisit.ExistsSorgu("FATFISCARKOD") + " AND FATFISREFNO='" + Conversions.ToString(fisrefno) + @"'";
                SqlDataReader Okuyucu = command.ExecuteReader();

                // Only the first returned row is used. All header fields must be read before the
                // reader is closed further down.
                if (Okuyucu.Read())
                {
                    // Kept in faturaFistip because ManageFisTip below needs the type number after
                    // this reader is gone.
                    faturaFistip = Conversions.ToInteger(Okuyucu["FATFISTIPI"].ToString().Trim());

                    txtodemesekli.Text = Okuyucu["FATFISACIKLAMA1"].ToString().Trim();
                    txtteslimatsekli.EditValue = Okuyucu["FATFISACIKLAMA2"].ToString().Trim();
                    txtNot.Text = Okuyucu["FATFISACIKLAMA3"].ToString().Trim();
                    txtFatFisEFatFlag.EditValue = Conversions.ToInteger(Okuyucu["FATFISEFATFLAG"].ToString().Trim());
                    txtFatAdr1.Text = Okuyucu["FATFISADRES1"].ToString().Trim();
                    txtFatAdr2.Text = Okuyucu["FATFISADRES2"].ToString().Trim();
                    txtFatAdr3.Text = Okuyucu["FATFISADRES3"].ToString().Trim();
                    txtFatFisCarKod.Text = Okuyucu["FATFISCARKOD"].ToString().Trim();
                    txtFatFisANADEPO.Text = Okuyucu["FATFISANADEPO"].ToString().Trim();
                    txtFatFisCarUnvan.Text = Okuyucu["FATFISCARUNVAN"].ToString().Trim();
                    txtFatFisDISKOD.Text = Okuyucu["FATFISDISKOD"].ToString().Trim();
                    txtFatFisDISTIP.Text = Okuyucu["FATFISDISTIP"].ToString().Trim();
                    txtFatFisDOVKOD.Text = Okuyucu["FATFISDOVKOD"].ToString().Trim();
                    // The rate is shown as text with five decimals in the current culture. For
                    // example, 32.5 becomes 32.50000 with the culture's separators.
                    txtFatFisDOVKUR.EditValue = Conversions.ToDecimal(Okuyucu["FATFISDOVKUR"]).ToString("n5").Trim();
                    // A stored date whose year is 1900 is treated as no date, and the editor gets
                    // an empty string instead. A column text that cannot be read as a date makes
                    // Conversions.ToDate throw, which lands in the outer catch.
                    txtFatFisDOVTAR.EditValue = Conversions.ToDate(Okuyucu["FATFISDOVTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISDOVTAR"].ToString().Trim());
                    txtFatFisDOVTUR.Text = Okuyucu["FATFISDOVTUR"].ToString().Trim();
                    txtFatFisEvrakNo.Text = Okuyucu["FATFISEVRAKNO1"].ToString().Trim();
                    txtFatFisEvrakNo2.Text = Okuyucu["FATFISEVRAKNO2"].ToString().Trim();
                    txtFatFisEvrakNo3.Text = Okuyucu["FATFISEVRAKNO3"].ToString().Trim();
                    txtFatFiscarREFNO.Text = Okuyucu["FATFISCARREFNO"].ToString().Trim();
                    txtFatFisKasaFisRefNo.Text = Okuyucu["FATFISKASREFNO"].ToString().Trim();
                    txtFatFisBankafisRefNo.Text = Okuyucu["FATFISBANREFNO"].ToString().Trim();
                    // Reads the same FATFISTAR column as txtFatFisTAR further down. This copy
                    // blanks a year-1900 value, while the later one assigns the date as is.
                    txtFatFisFATTAR.EditValue = Conversions.ToDate(Okuyucu["FATFISTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISTAR"].ToString().Trim());
                    txtFatFisIrsNo.Text = Okuyucu["FATFISIRSNO"].ToString().Trim();
                    txtFatFisIrsTar.EditValue = Conversions.ToDate(Okuyucu["FATFISIRSTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISIRSTAR"].ToString().Trim());
                    // This flag is overwritten from the general type row further down when that
                    // row exists.
                    txtFatFisGCFLAG.Text = Okuyucu["FATFISGCFLAG"].ToString().Trim();
                    txtFatFisGENDOVTOP.EditValue = Conversions.ToDecimal(Okuyucu["FATFISGENDOVTOP"]);
                    txtFatFisHAZKOD.Text = Okuyucu["FATFISHAZKOD"].ToString().Trim();
                    txtFatFisHAZNOT.Text = Okuyucu["FATFISHAZNOT"].ToString().Trim();
                    txtFatFisHAZTAR.EditValue = Conversions.ToDate(Okuyucu["FATFISHAZTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISHAZTAR"].ToString().Trim());
                    // Like the flag above, this is replaced from FATGENFTIADE when the general
                    // type row is found.
                    txtFatFisIADEFLAG.Text = Okuyucu["FATFISIADEFLAG"].ToString().Trim();
                    txtFatAdrIl.Text = Okuyucu["FATFISIL"].ToString().Trim();
                    txtFatAdrIlce.Text = Okuyucu["FATFISILCE"].ToString().Trim();
                    // Conversions.ToBoolean accepts the strings True and False as well as numeric
                    // text, where any nonzero number gives true. Any other text throws into the
                    // outer catch.
                    txtFatFisIptalFlag.Checked = Conversions.ToBoolean(Okuyucu["FATFISIPTALFLAG"].ToString().Trim());
                    txtFatFisISYKOD.Text = Okuyucu["FATFISISYKOD"].ToString().Trim();
                    txtFatFisKapFlag.Checked = Conversions.ToBoolean(Okuyucu["FATFISKAPFLAG"].ToString().Trim());
                    txtFatFisKAYNAK.EditValue = Conversions.ToInteger(Okuyucu["FATFISKAYNAK"].ToString().Trim());
                    txtFatFisKdvDahilFlag.Checked = Conversions.ToBoolean(Okuyucu["FATFISKDVDAHILFLAG"].ToString().Trim());
                    txtFatFisKDVORANI.Text = Okuyucu["FATFISKDVORANI"].ToString().Trim();
                    txtFatFisKDVVADETAR.EditValue = Conversions.ToDate(Okuyucu["FATFISKDVVADETAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISKDVVADETAR"].ToString().Trim());
                    txtFatFisKONTKOD.Text = Okuyucu["FATFISKONTKOD"].ToString().Trim();
                    txtFatFisKONTNOT.Text = Okuyucu["FATFISKONTNOT"].ToString().Trim();
                    txtFatFisKONTTAR.EditValue = Conversions.ToDate(Okuyucu["FATFISKONTTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISKONTTAR"].ToString().Trim());
                    txtFatFisMASMER.Text = Okuyucu["FATFISMASMER"].ToString().Trim();
                    txtFatFisODEMEKOD.Text = Okuyucu["FATFISODEMEKOD"].ToString().Trim();
                    txtFatFisONAYKOD.Text = Okuyucu["FATFISONAYKOD"].ToString().Trim();
                    txtFatFisONAYNOT.Text = Okuyucu["FATFISONAYNOT"].ToString().Trim();
                    txtFatFisONAYTAR.EditValue = Conversions.ToDate(Okuyucu["FATFISONAYTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISONAYTAR"].ToString().Trim());
                    // Both excise checkboxes are set again from the company type row below, so the
                    // header values only last if that lookup runs.
                    txtFatFisOTVFLAG.Checked = Conversions.ToBoolean(Okuyucu["FATFISOTVFLAG"].ToString().Trim());
                    txtFatFisOTVKDVBLOKAJ.Checked = Conversions.ToBoolean(Okuyucu["FATFISOTVKDVBLOKAJ"].ToString().Trim());
                    txtFatFisOZKOD1.Text = Okuyucu["FATFISOZKOD1"].ToString().Trim();
                    txtFatFisOZKOD2.Text = Okuyucu["FATFISOZKOD2"].ToString().Trim();
                    txtFatFisOZKOD3.Text = Okuyucu["FATFISOZKOD3"].ToString().Trim();
                    txtFatFisPARTIKOD.Text = Okuyucu["FATFISPARTIKOD"].ToString().Trim();
                    txtFatPostaKodu.Text = Okuyucu["FATFISPOSTAKOD"].ToString().Trim();
                    txtFatFisFATREFNO.Text = Okuyucu["FATFISREFNO"].ToString().Trim();
                    txtFatFisSaat.EditValue = Okuyucu["FATFISSAAT"].ToString().Trim();
                    txtFatFisSATKOD.Text = Okuyucu["FATFISSATKOD"].ToString().Trim();
                    txtFatFisSEVNO.Text = Okuyucu["FATFISSEVNO"].ToString().Trim();
                    txtFatFisSTKREFNO.Text = Okuyucu["FATFISSTKREFNO"].ToString().Trim();
                    txtFatFisTAR.EditValue = Conversions.ToDate(Okuyucu["FATFISTAR"].ToString().Trim());
                    txtFatFisTcKimlikNo.Text = Okuyucu["FATFISTCKIMLIKNO"].ToString().Trim();
                    // Rechecked below from the type's FATFTTEVNO value, which takes priority over
                    // this header flag.
                    txtFatFisTEVKIFATFLAG.Checked = Conversions.ToBoolean(Okuyucu["FATFISTEVKIFATFLAG"].ToString().Trim());
                    txtFatFisTEVNO.Text = Okuyucu["FATFISTEVNO"].ToString().Trim();
                    txtFatFisTEVORAN.EditValue = Okuyucu["FATFISTEVORAN"].ToString().Trim();
                    txtFatFisTEVTUTAR.EditValue = Okuyucu["FATFISTEVTUTAR"].ToString().Trim();
                    txtFatFisTIPI.Text = Okuyucu["FATFISTIPI"].ToString().Trim();
                    txtFatFisTOPOTV.Text = Okuyucu["FATFISTOPOTV"].ToString().Trim();
                    txtFatFisTRNREFNO.Text = Okuyucu["FATFISTRNREFNO"].ToString().Trim();
                    txtFatFisTRNTAR.EditValue = Conversions.ToDate(Okuyucu["FATFISTRNTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISTRNTAR"].ToString().Trim());
                    txtFatFisTRNTIPI.Checked = Conversions.ToBoolean(Okuyucu["FATFISTRNTIPI"].ToString().Trim());
                    txtFatAdrUlke.Text = Okuyucu["FATFISULKE"].ToString().Trim();
                    txtFatFisVadeTar.EditValue = Conversions.ToDate(Okuyucu["FATFISVADETAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(Okuyucu["FATFISVADETAR"].ToString().Trim());
                    txtFatFisVerDaire.Text = Okuyucu["FATFISVERDAIRE"].ToString().Trim();
                    txtFatFisVerHesNo.Text = Okuyucu["FATFISVERHESNO"].ToString().Trim();
                    txtFatFisBasFlag.Checked = Conversions.ToBoolean(Okuyucu["FATFISBASFLAG"].ToString().Trim());
                    // The address number is copied into a local before the reader closes, because
                    // the reader's columns cannot be read after Close.
                    int fatAdresNo = Conversions.ToInteger(Okuyucu["FATFISADRESNO"].ToString());
                    Okuyucu.Close();

                    // AdrBekle is true only while the invoice and shipping address numbers are
                    // assigned, and it is cleared right after them.
                    AdrBekle = true;
                    txtFatAdresNo.EditValue = fatAdresNo;
                    // The shipping address number starts at 0 and is replaced only if subject 80
                    // appears among the total rows.
                    txtSevkAdresNo.EditValue = 0;
                    AdrBekle = false;

                    // These shipping, carrier, discount and e-invoice fields are reset first, so
                    // values from a previously shown invoice do not survive when this invoice has
                    // no total row for that subject.
                    txtSevkYetkili.Text = "";
                    txtSevkAdrTelNo.Text = "";
                    txtSevkYetkili.Text = "";
                    txtSevkAdrTelNo.Text = "";
                    txtSevkAdres.Text = "";
                    txtSevkAdres2.Text = "";
                    txtSevkAdres3.Text = "";
                    txtSevkUlke.Text = "";
                    txtSevkIl.Text = "";
                    txtSevkIlce.Text = "";
                    txtSevkPostaKodu.Text = "";

                    txtAdrTasKod.Text = "";
                    txtAdrTasYetkili.Text = "";
                    txtAdrTasVerHNo.Text = "";
                    // The carrier date is reset to 0, not to an empty string like the other date
                    // fields.
                    txtAdrTasTarih.EditValue = 0;
                    txtAdrTasTakipNo.Text = "";

                    txtGenelIndirimOrani.EditValue = 0;
                    txtGenelIndirimTutari.EditValue = 0;
                    txtGonderimSekli.EditValue = 0;
                    txtEFatEposta.Text = "";

                    // Fills the user detail panel for the invoice module and this reference
                    // number.
                    UserDetayTan1.Doldur(ObredexCommon.Obredex.Enums.Moduller.Fatura, fisrefno, "");

                    // ---------------------------- Ana Fiş Adres
                    command.CommandText = @"SELECT * FROM " + Islemler.SirketName + @"..FATFISTOPLAM WITH(NOLOCK) WHERE FFTREFNO ='" + Conversions.ToString(fisrefno) + @"'";
                    // Loads every FATFISTOPLAM row for this invoice through the shared command
                    // into a DataTable. Each row carries one subject code, FFTKONU, and its value
                    // sits in a description, integer, amount, rate or date column depending on the
                    // subject.
                    var da = new SqlDataAdapter(command);
                    var dttable = new DataTable();
                    da.Fill(dttable);
                    // The loop runs from 0 through Count - 1 inclusive, so an invoice with no
                    // total rows gives -1 here and the loop does not run at all.
                    int donguustu = dttable.Rows.Count - 1;
                    for (int i = 0; i <= donguustu; i++)
                    {
                        // Index i always lies within the row range, so ElementAtOrDefault always
                        // returns a real row here.
                        int konu = Conversions.ToInteger(dttable.AsEnumerable().ElementAtOrDefault(i)["FFTKONU"].ToString());
                        string aciklama = dttable.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                        string tamSayi = dttable.AsEnumerable().ElementAtOrDefault(i)["FFTTAMSAYI1"].ToString();
                        // DBNull turns into an empty string through ToString, so a null amount or
                        // rate becomes zero instead of failing to parse. Any other text must be
                        // numeric.
                        decimal tutar = Operators.CompareString(dttable.AsEnumerable().ElementAtOrDefault(i)["FFTTUTAR"].ToString(), "", false) == 0 ? decimal.Zero : Conversions.ToDecimal(dttable.AsEnumerable().ElementAtOrDefault(i)["FFTTUTAR"].ToString());
                        decimal oran = Operators.CompareString(dttable.AsEnumerable().ElementAtOrDefault(i)["FFTORAN"].ToString(), "", false) == 0 ? decimal.Zero : Conversions.ToDecimal(dttable.AsEnumerable().ElementAtOrDefault(i)["FFTORAN"].ToString());

                        // Maps each subject code to its control, and codes not listed here are
                        // ignored. If the same code appears in several rows, the last one read
                        // wins. For example, a row with subject 85 and text X fills txtSevkAdres
                        // with X.
                        switch (konu)
                        {
                            // Subject 80 stores the shipping address number in the integer column.
                            // Empty text there would make ToInteger throw.
                            case 80:
                                txtSevkAdresNo.EditValue = Conversions.ToInteger(tamSayi);
                                break;
                            // Subjects 81 and 82 fill the invoice address contact fields, while 83
                            // through 91 fill the shipping address fields.
                            case 81:
                                txtFatAdrYetkili.Text = aciklama;
                                break;
                            case 82:
                                txtFatAdrTelNo.Text = aciklama;
                                break;
                            case 83:
                                txtSevkYetkili.Text = aciklama;
                                break;
                            case 84:
                                txtSevkAdrTelNo.Text = aciklama;
                                break;
                            case 85:
                                txtSevkAdres.Text = aciklama;
                                break;
                            case 86:
                                txtSevkAdres2.Text = aciklama;
                                break;
                            case 87:
                                txtSevkAdres3.Text = aciklama;
                                break;
                            case 88:
                                txtSevkUlke.Text = aciklama;
                                break;
                            case 89:
                                txtSevkIl.Text = aciklama;
                                break;
                            case 90:
                                txtSevkIlce.Text = aciklama;
                                break;
                            case 91:
                                txtSevkPostaKodu.Text = aciklama;
                                break;
                            // Subjects 92 through 96 fill the carrier fields. Only 95 takes its
                            // value from a column other than the description.
                            case 92:
                                txtAdrTasKod.Text = aciklama;
                                break;
                            case 93:
                                txtAdrTasYetkili.Text = aciklama;
                                break;
                            case 94:
                                txtAdrTasVerHNo.Text = aciklama;
                                break;
                            case 95:
                                // Takes the carrier date from FFTVADETAR and applies the same rule
                                // as the header dates, so year 1900 shows as blank.
                                txtAdrTasTarih.EditValue = Conversions.ToDate(dttable.AsEnumerable().ElementAtOrDefault(i)["FFTVADETAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dttable.AsEnumerable().ElementAtOrDefault(i)["FFTVADETAR"].ToString().Trim());
                                break;
                            case 96:
                                txtAdrTasTakipNo.Text = aciklama;
                                break;
                            // Subject 31 is the only one that uses both the rate and the amount,
                            // and it sets the general discount rate and total together.
                            case 31:
                                txtGenelIndirimOrani.EditValue = oran;
                                txtGenelIndirimTutari.EditValue = tutar;
                                break;
                            // Subjects 6754 and 6755 restore the sending mode, taken from the
                            // integer column, and the e-invoice e-mail address.
                            case 6754:
                                txtGonderimSekli.EditValue = Conversions.ToInteger(tamSayi);
                                break;
                            case 6755:
                                txtEFatEposta.Text = aciklama;
                                break;
                        }
                    }

                    // ---------------------------- Fatura fiş Tipi Okunuyor
                    ObredexCommon.Obredex.Data.Eta.Manage.ManageFisTip fistipManage;
                    // Builds the type manager from the shared command, the header's type number,
                    // the invoice module and the master database name. Its Fatura and FaturaGenel
                    // results go into TipFis and TipGenel.
                    fistipManage = new ObredexCommon.Obredex.Data.Eta.Manage.ManageFisTip(command, faturaFistip, ObredexCommon.Obredex.Enums.Moduller.Fatura, Islemler.MasterName);
                    TipFis = fistipManage.ParamFisTip().Fatura;
                    TipGenel = fistipManage.ParamFisTip().FaturaGenel;

                    // ---------------------------- Carinin Resmi Okunuyor
                    command.Parameters.Clear();
                    // Earlier parameters are cleared first because the command is reused, and a
                    // leftover parameter would still be sent with this query.
                    command.Parameters.AddWithValue("@carkod", txtFatFisCarKod.Text.Trim());
                    // Looks up at most one stored picture for the customer code, using module 2,
                    // subject 1, type 1 and item 1.
                    command.CommandText = @"SELECT TOP 1 RESIMDETAY FROM " + Islemler.SirketName + @"..RESIMLER WHERE RESIMMODUL='" + Conversions.ToString(2) + @"' AND RESIMKONU=1 AND RESIMTIP=1 AND RESIMKOD=@carkod AND RESIMITEMNO=1";
                    Okuyucu = command.ExecuteReader();
                    // The DBNull check comes before the cast, because a null picture column cannot
                    // be cast to byte[].
                    if (Okuyucu.Read() && !Information.IsDBNull(Okuyucu["RESIMDETAY"]))
                    {
                        // An empty byte array is handled like a missing picture and falls through
                        // to the placeholder.
                        byte[] imageData = (byte[])Okuyucu["RESIMDETAY"];
                        if (imageData != null && imageData.Length > 0)
                        {
                            try
                            {
                                using (var ms = new MemoryStream(imageData))
                                {
                                    using (var originalImage = Image.FromStream(ms))
                                    {
                                        // The decoded image is copied into a new Bitmap, so the
                                        // picture box does not depend on the stream and the source
                                        // image that the using blocks dispose.
                                        PictureLogo.Image = new Bitmap(originalImage);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // If the bytes cannot be decoded, the ResimYok placeholder is
                                // shown instead of the error reaching the outer catch.
                                ProjectData.SetProjectError(ex);
                                PictureLogo.Image = ObredexResources.My.Resources.Resources.ResimYok;
                                ProjectData.ClearProjectError();
                            }
                        }
                        else
                        {
                            PictureLogo.Image = ObredexResources.My.Resources.Resources.ResimYok;
                        }
                    }
                    else
                    {
                        PictureLogo.Image = ObredexResources.My.Resources.Resources.ResimYok;
                    }
                    Okuyucu.Close();

                    // ---------------------------- Fatura Genel Fiş Tipi Okunuyor
                    command.Parameters.Clear();
                    // The general type is looked up in the master database, using the type number
                    // taken from the header.
                    command.Parameters.AddWithValue("@fistipi", txtFatFisTIPI.Text.Trim());
                    command.CommandText = @"select * from " + Islemler.MasterName + "..FATGENFISTIP WITH(NOLOCK) WHERE FATGENFTNO=@fistipi";
                    Okuyucu = command.ExecuteReader();
                    if (Okuyucu.Read())
                    {
                        // When this row exists, it overrides the return and in/out flags read from
                        // the header.
                        txtFatFisKAYONC.Text = Okuyucu["FATGENFTKAYONC"].ToString().Trim();
                        txtFatFisIADEFLAG.Text = Okuyucu["FATGENFTIADE"].ToString().Trim();
                        txtFatFisGCFLAG.Text = Okuyucu["FATGENFTTIP"].ToString().Trim();
                        txtFatFisSTKFISFLAG.Text = Okuyucu["FATGENFTSTK"].ToString().Trim();
                        // The caption becomes the general type code followed by the reference
                        // number in parentheses. For example, code ABC and reference 1205 give
                        // Fatura - ABC(1205).
                        Text = "Fatura - " + Okuyucu["FATGENFTKOD"].ToString() + "(" + fisrefno.ToString().Trim() + ")";
                        Okuyucu.Close();
                    }
                    else
                    {
                        Okuyucu.Close();
                    }

                    // ---------------------------- Fatura Fiş Tipi Okunuyor
                    command.Parameters.Clear();
                    // The company-level type row is required. Without it, the user is told and the
                    // form closes before any lines are loaded.
                    command.Parameters.AddWithValue("@fistipi", txtFatFisTIPI.Text.Trim());
                    command.CommandText = @"select * from " + Islemler.SirketName + @"..FATFISTIP WITH(NOLOCK) WHERE FATFTNO=@fistipi";
                    Okuyucu = command.ExecuteReader();
                    if (Okuyucu.Read())
                    {
                        txtFatFisSTKTIPI.Text = Okuyucu["FATFTSTKFTNO"].ToString().Trim();
                        // txtGrdiSatir receives the type's maximum row count, which decides
                        // further down how many empty rows the grid gets.
                        txtGrdiSatir.Text = Okuyucu["FATFTMAXSATIR"].ToString().Trim();
                        txtFatFisEVRAKTIPI.Text = Okuyucu["FATFTEVRAKNO"].ToString().Trim();
                        txtFatFisFATTIPI.Text = Okuyucu["FATFTNO"].ToString().Trim();
                        txtFatFisTEVNO.Text = Okuyucu["FATFTTEVNO"].ToString().Trim();
                        // Only the exact text 0 counts as no withholding, which unchecks the flag
                        // and locks the number editor. Any other text, empty included, checks the
                        // flag and enables the editor.
                        if (Operators.CompareString(txtFatFisTEVNO.Text, "0", false) != 0)
                        {
                            txtFatFisTEVKIFATFLAG.Checked = true;
                            txtFatFisTEVNO.Enabled = true;
                        }
                        else
                        {
                            txtFatFisTEVKIFATFLAG.Checked = false;
                            txtFatFisTEVNO.Enabled = false;
                        }

                        // Each excise checkbox is set only when the type column's trimmed text is
                        // exactly 1.
                        txtFatFisOTVFLAG.Checked = Operators.CompareString(Okuyucu["FATFTOTVFLAG"].ToString().Trim(), "1", false) == 0;
                        txtFatFisOTVKDVBLOKAJ.Checked = Operators.CompareString(Okuyucu["FATFTKDVOTVBLOKAJ"].ToString().Trim(), "1", false) == 0;
                        txtFatFisEEVRAKTIPI.Text = Okuyucu["FATFTEEVRAKNO"].ToString().Trim();
                        Okuyucu.Close();
                    }
                    else
                    {
                        Okuyucu.Close();
                        Msg.Mesaj("Fiş Tipi Bulunamadı ...", true);
                        Close();
                        return;
                    }

                    // ---------------------------- Fiyat Listesi
                    command.Parameters.Clear();
                    // Reads the customer's price list numbers, filtered by the same customer
                    // restriction fragment that the header query used.
                    command.Parameters.AddWithValue("@carkod", txtFatFisCarKod.Text.Trim());
                    command.CommandText = @"select top 1 CARSTKSATISFIYNO,CARSTKALISFIYNO from " + Islemler.SirketName + @"..CARKART WITH(NOLOCK) WHERE 1=1 " + CariKisit.Sorgu() + " AND CARKOD=@carkod";
                    Okuyucu = command.ExecuteReader();
                    if (Okuyucu.Read())
                    {
                        // When the in/out flag is 1, the CARSTKALISFIYNO list is used, and
                        // otherwise CARSTKSATISFIYNO.
                        txtCarFiyNo.Text = Operators.CompareString(txtFatFisGCFLAG.Text.Trim(), "1", false) == 0 ? Okuyucu["CARSTKALISFIYNO"].ToString().Trim() : Okuyucu["CARSTKSATISFIYNO"].ToString().Trim();
                        Okuyucu.Close();
                    }
                    else
                    {
                        Okuyucu.Close();
                    }

                    // Baglan is closed here because the line query below runs through
                    // Islemler.Command and DataFill instead of this connection.
                    if (Baglan.State == ConnectionState.Open)
                        Baglan.Close();

                    Islemler.Command.CommandText = "select * from " + Islemler.SirketName + @"..FATHAR WITH(NOLOCK) WHERE 1=1 and FATHARREFNO='" + Conversions.ToString(fisrefno) + "'";
                    // Binds all FATHAR lines with this reference number to the line grid.
                    GridControl1.DataSource = DataFill.Datatable(Islemler.Command);

                    // A row limit of 0 falls back to 50. Empty text here would make ToInteger
                    // throw into the outer catch.
                    int sonsatir = Conversions.ToInteger(txtGrdiSatir.Text) == 0 ? 50 : Conversions.ToInteger(txtGrdiSatir.Text);
                    // The inclusive bound adds one more row than sonsatir. For example, 0 gives 50
                    // and then 51 new rows, and 20 gives 21.
                    for (int i = 0; i <= sonsatir; i++)
                        GridViewFaturaKalem.AddNewRow();

                    // Focuses the first row, and bekle is cleared now that loading is done.
                    GridViewFaturaKalem.FocusedRowHandle = 0;
                    bekle = false;
                    Okuyucu.Close();
                }
                else
                {
                    // In the not-found branch the reader and connection are closed and a message
                    // is shown. Execution still continues below with whatever the controls already
                    // hold.
                    Okuyucu.Close();
                    if (Baglan.State == ConnectionState.Open)
                        Baglan.Close();
                    Msg.Mesaj("Fatura Fişi Bulunamadı ...", true);
                }

                // Runs in both branches, so the balance panel reflects whichever customer code the
                // form now holds.
                UserCariBakiye1.Getir(txtFatFisCarKod.Text.Trim());
                // ---------------------------- Sonradan Acilan Fişteki değiştirme ve silme işlemi her zaman acik gelsin diye
                var saveRestore = new SaveRestore(Islemler.LayoutPath, Islemler.KulKod);
                // The layout key joins the form name and the type number, so each invoice type
                // keeps its own saved grid layout for this user.
                saveRestore.EventObject(GridViewFaturaKalem, Name + txtFatFisTIPI.Text.Trim());

                // Alt toplam işlemini güncelle
                Fatura_alttoplam();

                // Tahsilat Formunda Fatura Referansını Günceller.
                FormTahsilat.FaturaRefNo = txtFatFisFATREFNO.Text.Trim().Length == 0 ? -1 : Conversions.ToInteger(txtFatFisFATREFNO.EditValue);
                // Reloads the payment types after the collection form has received this invoice's
                // reference. An empty reference is passed as -1.
                FormTahsilat.OdemeTurleriniGetir();
                // Enables the new-invoice button and clears bekle on both the found and the
                // not-found paths.
                btnYeni.Enabled = true;
                bekle = false;
            }
            catch (Exception ex)
            {
                // Closes the connection if it was left open, then shows the error through
                // Msg.Hata. The form keeps whatever fields were filled before the failure.
                ProjectData.SetProjectError(ex);
                if (Baglan.State == ConnectionState.Open)
                    Baglan.Close();
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
    }
}
