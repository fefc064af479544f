/*
 * Resolves a customer account for the invoice form from what the user types. It then fills the
 * form: header fields from CARKART, two addresses from KIMLIKLER, a picture from RESIMLER and
 * payment terms from CARMUHBILGI. Pressing Enter in the code box counts the LIKE matches. Exactly
 * one match goes straight to CariGetir; none or several open the FrmListCarKart picker. CariGetir
 * refuses accounts flagged by CARCALFLAG or CARKARALISTEFLAG, and otherwise runs its steps in a
 * fixed order: header, addresses, picture, accounting info, then balance. Every method shares the
 * Baglan connection and closes it before the next method that uses it, so each step starts from a
 * closed connection.
 */
using DevExpress.Data.Mask;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObredexCommon;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;

namespace PriveVio
{
   public partial class FrmFatura : RibbonForm
   {
      /// <summary>
      /// Only the Enter key does anything. Empty text clears the title. Any other text is trimmed,
      /// upper-cased, and has every '*' turned into '%'. It is then matched with LIKE '%...%'
      /// against CARKOD, CARUNVAN and CARYETKILI joined by spaces. For example, "ab*x" becomes
      /// "AB%X" and matches a row whose joined text is "AB12 FOO X".
      /// </summary>
      private void txtFatFisCARKOD_KeyDown(object sender, KeyEventArgs e)
      {
         try
         {
            if (e.KeyCode == Keys.Return)
            {
               // Only the title is cleared here; the other header fields keep their earlier
               // values.
               if (Operators.CompareString(txtFatFisCarKod.Text.Trim(), "", false) == 0)
               {
                  txtFatFisCarUnvan.Text = "";
               }
               else
               {
                  // SqlConnection.Open throws when the connection is already open, so it is closed
                  // first to make the Open call succeed whatever state earlier code left it in.
                  if (Baglan.State == ConnectionState.Open)
                  {
                     Baglan.Close();
                  }
                  Baglan.Open();
                  var cmm = new SqlCommand
                  {
                     Connection = Baglan
                  };
                  cmm.Parameters.Clear();
                  // The same filter and the same @carkod parameter are reused by the TOP 1 query
                  // below, so the count and the row that gets loaded come from one set of rows.
                  cmm.CommandText = "Select COUNT(*) FROM " + Islemler.SirketName + "..CARKART WHERE 1=1 " + CariKisit.Sorgu() + " AND UPPER(CARKOD) + ' '+ UPPER(CARUNVAN) +' ' +  UPPER(CARYETKILI) LIKE '%' + @carkod + '%'";
                  // Start 1, count -1 and binary compare make Strings.Replace change every '*' in
                  // the text.
                  cmm.Parameters.AddWithValue("carkod", Strings.Replace(txtFatFisCarKod.Text.Trim().ToUpper(), "*", "%", 1, -1, CompareMethod.Binary));
                  int sayi = Conversions.ToInteger(cmm.ExecuteScalar());
                  // Zero matches and several matches take the same route: a picker pre-filled with
                  // the typed text. If the dialog is cancelled, the form is left as it was.
                  if ((sayi > 1) | (sayi == 0))
                  {
                     // The connection is closed before the modal dialog, so it is not held open
                     // while the user browses.
                     if (Baglan.State == ConnectionState.Open)
                     {
                        Baglan.Close();
                     }
                     var frm = new ObredexCariForms.FrmListCarKart(true);
                     frm.txtAra.Text = txtFatFisCarKod.Text.Trim().ToUpper();
                     if (frm.ShowDialog() == DialogResult.OK)
                     {
                        // Only the first selected row of the picker's Result is loaded.
                        CariGetir(frm.Result[0].CarKod);
                     }
                  }
                  else
                  {
                     // Only the command text changes; the @carkod parameter added for the count
                     // stays on the command and is used again.
                     cmm.CommandText = "SELECT TOP 1 CARKOD FROM " + Islemler.SirketName + "..CARKART WHERE 1=1 " + CariKisit.Sorgu() + " AND UPPER(CARKOD) + ' '+  UPPER(CARUNVAN) +' ' +   UPPER(CARYETKILI) LIKE '%' + @carkod + '%'";
                     var reader = cmm.ExecuteReader();
                     if (reader.Read())
                     {
                        string KARTKOD = reader["CARKOD"].ToString().Trim();
                        // The code is copied out before the reader closes, because a closed reader
                        // cannot be read. Reader and connection are released before CariGetir,
                        // which reopens Baglan for its own query.
                        reader.Close();
                        if (Baglan.State == ConnectionState.Open)
                        {
                           Baglan.Close();
                        }

                        CariGetir(KARTKOD);
                     }
                     else
                     {
                        reader.Close();
                        if (Baglan.State == ConnectionState.Open)
                        {
                           Baglan.Close();
                        }
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // The error is shown through Msg.Hata and not rethrown, so the key event ends without
            // the exception reaching the caller. The connection is closed here in case the failure
            // came after Open.
            ProjectData.SetProjectError(ex);
            if (Baglan.State == ConnectionState.Open)
            {
               Baglan.Close();
            }
            Msg.Hata(ex);
            ProjectData.ClearProjectError();
         }
      }
      /// <summary>
      /// Loads one account by exact CARKOD, upper-cased, with the same CariKisit.Sorgu() filter as
      /// the search. If no row is found, it opens the picker pre-filled with the box text. When the
      /// user picks a row, it recurses with that code and returns, so the later steps run once,
      /// inside the recursive call. The outer try reports any failure through Msg.Hata.
      /// </summary>
      public void CariGetir(string carkod)
      {
         try
         {
            if (Baglan.State == ConnectionState.Open)
            {
               Baglan.Close();
            }
            Baglan.Open();
            var cmm = new SqlCommand
            {
               Connection = Baglan,
               CommandText = "SELECT TOP 1 CARKOD,CARUNVAN,CARYETKILI,CARIRSADRNO,CARFATADRNO,CARYAZADRNO,CAREFATFLAG,CARCALFLAG,\r\nCARKARALISTEFLAG,CARKARALISTEACK,CARUYARI,CARVERDAIRE,CARVERHESNO,CARSTKALISFIYNO,CARLISFIYNO,CARMUAFGUN,CARSTKSATISFIYNO,\r\nISNULL((SELECT TOP 1 KIMMERNISNO FROM KIMLIKLER WHERE KIMKOD=CARKOD AND KIMMODUL='" + Conversions.ToString(2) + "' AND KIMITEMNO=1),'') AS TC,CARMUAFGUN FROM " + Islemler.SirketName + "..CARKART with(nolock) WHERE 1=1 " + CariKisit.Sorgu() + " AND CARKOD=@carkod"
            };
            cmm.Parameters.AddWithValue("carkod", carkod.ToUpper());
            var reader = cmm.ExecuteReader();
            if (reader.Read())
            {
               string KARALISTEACK = reader["CARKARALISTEACK"].ToString().Trim();
               string CARUYARI = reader["CARUYARI"].ToString().Trim();
               // The price number depends on txtFatFisGCFLAG. Text "1" takes CARSTKALISFIYNO; any
               // other text takes CARSTKSATISFIYNO.
               string FiyatNo = Operators.CompareString(txtFatFisGCFLAG.Text, "1", false) == 0? reader["CARSTKALISFIYNO"].ToString() : reader["CARSTKSATISFIYNO"].ToString();


               // A CARCALFLAG of "0" shows a message and returns before any field is written, so
               // the form keeps the earlier account. Each early return closes both the connection
               // and the reader.
               if (Operators.CompareString(reader["CARCALFLAG"].ToString().Trim(), "0", false) == 0)
               {
                  Msg.Mesaj("Seçmiş Olduğunuz Cari Kart Çalışma Durumu Kapalı Olarak İşaretlenmiş ...", true);
                  if (Baglan.State == ConnectionState.Open)
                  {
                     Baglan.Close();
                  }
                  reader.Close();
                  return;
               }
               // A CARKARALISTEFLAG of "1" always stops loading. The message is CARKARALISTEACK
               // when that column is non-empty, and a fixed text otherwise.
               if (Operators.CompareString(reader["CARKARALISTEFLAG"].ToString().Trim(), "1", false) == 0)
               {
                  if (Operators.CompareString(KARALISTEACK.Trim(), "", false) != 0)
                  {
                     Msg.Mesaj(KARALISTEACK.Trim(), true);
                     if (Baglan.State == ConnectionState.Open)
                     {
                        Baglan.Close();
                     }
                     reader.Close();
                     return;
                  }
                  Msg.Mesaj("Dikkat Seçmiş Olduğunuz Cari Kart Kara Liste Olarak İşaretlenmiş ...", true);
                  if (Baglan.State == ConnectionState.Open)
                  {
                     Baglan.Close();
                  }
                  reader.Close();
                  return;
               }
               // CARUYARI does not block anything: it is shown with the false flag and loading
               // carries on.
               if (Operators.CompareString(CARUYARI.Trim(), "", false) != 0)
               {
                  Msg.Mesaj(CARUYARI.Trim(), false);
               }
               txtFatFisCarKod.Text = reader["CARKOD"].ToString().Trim();
               txtFatFisCarUnvan.Text = reader["CARUNVAN"].ToString().Trim();
               txtFatFisVerDaire.Text = reader["CARVERDAIRE"].ToString().Trim();
               txtFatFisVerHesNo.Text = reader["CARVERHESNO"].ToString().Trim();
               txtFatFisTcKimlikNo.Text = reader["TC"].ToString().Trim();
               txtCarFiyList.Text = reader["CARLISFIYNO"].ToString().Trim();
               // The due date is the current time plus CARMUAFGUN days; for example, 30 gives 30
               // days from now. CariMuhasebeBilgiGetir runs later and can replace this with the
               // invoice date plus an OdemeGun value.
               txtFatFisVadeTar.EditValue = DateAndTime.Now.AddDays(Conversions.ToDouble(reader["CARMUAFGUN"]));
               txtCarFiyNo.Text = FiyatNo;
               txtFatFisEFatFlag.EditValue = Conversions.ToInteger(reader["CAREFATFLAG"]);
               // The address numbers are read while the reader is still open. Each value is
               // converted from trimmed text, so non-numeric text throws and lands in the outer
               // catch.
               int IRSADRKOD = Conversions.ToInteger(reader["CARIRSADRNO"].ToString().Trim());
               int FATADRKOD = Conversions.ToInteger(reader["CARFATADRNO"].ToString().Trim());
               int YAZADRKOD = Conversions.ToInteger(reader["CARYAZADRNO"].ToString().Trim());
               reader.Close();
               if (Baglan.State == ConnectionState.Open)
               {
                  Baglan.Close();
               }
               // The reader and connection are already closed at this point, because AdresGetir
               // runs its own query on Baglan.
               SevkAdresGetir(carkod, IRSADRKOD);
               FatAdresGetir(carkod, FATADRKOD);
            }
            else
            {
               reader.Close();
               if (Baglan.State == ConnectionState.Open)
               {
                  Baglan.Close();
               }
               var frm = new ObredexCariForms.FrmListCarKart(true);
               frm.txtAra.Text = txtFatFisCarKod.Text.Trim().ToUpper();
               if (frm.ShowDialog() == DialogResult.OK)
               {
                  CariGetir(frm.Result[0].CarKod);
                  return;
               }
            }
            // The picture has its own try, so a failure while loading it is shown but does not
            // stop the accounting info and the balance from loading.
            try
            {
               if (Baglan.State == ConnectionState.Open)
               {
                  Baglan.Close();
               }
               Baglan.Open();
               cmm.Connection = Baglan;
               cmm.Parameters.Clear();
               // Only the row with RESIMMODUL '2', RESIMKONU 1, RESIMTIP 1 and RESIMITEMNO 1 is
               // used. When no row exists, the ResimYok resource is shown instead.
               cmm.CommandText = "SELECT TOP 1 RESIMDETAY FROM " + Islemler.SirketName + "..RESIMLER WHERE RESIMMODUL='" + Conversions.ToString(2) + "' AND RESIMKONU=1 AND RESIMTIP=1 AND RESIMKOD=@resimkod AND RESIMITEMNO=1";
               cmm.Parameters.AddWithValue("resimkod", carkod);
               reader = cmm.ExecuteReader();
               if (reader.Read())
               {
                  var imgBytes = (byte[])reader["RESIMDETAY"];
                  // Image.FromStream needs its stream to stay open for as long as the image is in
                  // use, so the MemoryStream is not disposed here.
                  var stream = new MemoryStream(imgBytes);
                  var img = Image.FromStream(stream);
                  PictureLogo.Image = img;
               }
               else
               {
                  PictureLogo.Image = ObredexResources.My.Resources.Resources.ResimYok;
               }
               reader.Close();
               if (Baglan.State == ConnectionState.Open)
               {
                  Baglan.Close();
               }
            }
            catch (Exception ex)
            {
               ProjectData.SetProjectError(ex);
               Msg.Hata(ex);
               ProjectData.ClearProjectError();
            }
            // The accounting info uses the code now in the box, which was set from the stored
            // CARKOD. The balance control gets the code that was passed in.
            CariMuhasebeBilgiGetir(txtFatFisCarKod.Text.Trim(), Moduller.STK);
            UserCariBakiye1.Getir(carkod);
         }
         catch (Exception ex)
         {
            ProjectData.SetProjectError(ex);
            if (Baglan.State == ConnectionState.Open)
            {
               Baglan.Close();
            }
            Msg.Hata(ex);
            ProjectData.ClearProjectError();
         }
      }
      // The customer's address of that number (KIMLIKLER, module 2); an empty row when there is none.
      private DataRow AdresGetir(string carkod, int adrNo)
      {
         // SqlDataAdapter.Fill opens a closed connection and closes it again afterwards. Closing
         // Baglan first leaves it closed when this method returns.
         if (Baglan.State == ConnectionState.Open)
         {
            Baglan.Close();
         }
         var cmm = new SqlCommand("SELECT KIMADRES1,KIMADRES2,KIMADRES3,KIMIL,KIMILCE,KIMULKE,KIMPOSTAKOD,KIMYETKILI,KIMTELEFON FROM " + Islemler.SirketName + "..KIMLIKLER WITH(NOLOCK) WHERE KIMKOD=@carkod AND KIMMODUL=2 AND KIMITEMNO=@adrno", Baglan);
         cmm.Parameters.AddWithValue("@carkod", carkod);
         cmm.Parameters.AddWithValue("@adrno", adrNo);
         var dt = new DataTable();
         new SqlDataAdapter(cmm).Fill(dt);
         // A new row has DBNull in every column, and DBNull.ToString() is empty. So when no
         // address exists, callers clear their fields instead of failing.
         return dt.Rows.Count > 0 ? dt.Rows[0] : dt.NewRow();
      }
      /// <summary>
      /// Fills the shipping-address fields and stores adrNo even when no address row exists; in
      /// that case every text field is cleared. Errors are shown and not rethrown, so CariGetir
      /// continues after a failure here.
      /// </summary>
      public void SevkAdresGetir(string carkod, int adrNo)
      {
         try
         {
            var adr = AdresGetir(carkod, adrNo);
            txtSevkAdresNo.EditValue = adrNo;
            txtSevkAdres.Text = adr["KIMADRES1"].ToString().Trim();
            txtSevkAdres2.Text = adr["KIMADRES2"].ToString().Trim();
            txtSevkAdres3.Text = adr["KIMADRES3"].ToString().Trim();
            txtSevkIl.Text = adr["KIMIL"].ToString().Trim();
            txtSevkIlce.Text = adr["KIMILCE"].ToString().Trim();
            txtSevkUlke.Text = adr["KIMULKE"].ToString().Trim();
            txtSevkPostaKodu.Text = adr["KIMPOSTAKOD"].ToString().Trim();
            txtSevkYetkili.Text = adr["KIMYETKILI"].ToString().Trim();
            txtSevkAdrTelNo.Text = adr["KIMTELEFON"].ToString().Trim();
         }
         catch (Exception ex)
         {
            Msg.Hata(ex);
         }
      }
      /// <summary>
      /// Copies the same nine columns, through the shared AdresGetir, into the invoice-address
      /// fields. Both address blocks therefore follow one column mapping.
      /// </summary>
      public void FatAdresGetir(string carkod, int adrNo)
      {
         try
         {
            var adr = AdresGetir(carkod, adrNo);
            txtFatAdresNo.EditValue = adrNo;
            txtFatAdr1.Text = adr["KIMADRES1"].ToString().Trim();
            txtFatAdr2.Text = adr["KIMADRES2"].ToString().Trim();
            txtFatAdr3.Text = adr["KIMADRES3"].ToString().Trim();
            txtFatAdrIl.Text = adr["KIMIL"].ToString().Trim();
            txtFatAdrIlce.Text = adr["KIMILCE"].ToString().Trim();
            txtFatAdrUlke.Text = adr["KIMULKE"].ToString().Trim();
            txtFatPostaKodu.Text = adr["KIMPOSTAKOD"].ToString().Trim();
            txtFatAdrYetkili.Text = adr["KIMYETKILI"].ToString().Trim();
            txtFatAdrTelNo.Text = adr["KIMTELEFON"].ToString().Trim();
         }
         catch (Exception ex)
         {
            Msg.Hata(ex);
         }
      }
      // Payment days (from the invoice date), payment method and delivery method kept for the
      // customer and module in CARMUHBILGI, one row per CariMuhasebeBilgi.
      public void CariMuhasebeBilgiGetir(string carkod, Moduller modul)
      {
         try
         {
            // Fill manages the connection itself, so Baglan only needs to be closed first, as in
            // AdresGetir.
            if (Baglan.State == ConnectionState.Open)
            {
               Baglan.Close();
            }
            var cmm = new SqlCommand("SELECT CMBKONU,CMBDEGER FROM " + Islemler.SirketName + "..CARMUHBILGI WITH(NOLOCK) WHERE CMBCARKOD=@carkod AND CMBMODUL=@modul", Baglan);
            cmm.Parameters.AddWithValue("@carkod", carkod);
            cmm.Parameters.AddWithValue("@modul", (int)modul);
            var dt = new DataTable();
            new SqlDataAdapter(cmm).Fill(dt);
            // Both fields are reset first, so an account with no rows does not keep the previous
            // account's values; -1 stands for no delivery method. The due date is not reset and
            // keeps the value CariGetir computed.
            txtodemesekli.Text = "";
            txtteslimatsekli.EditValue = -1;
            foreach (DataRow dr in dt.Rows)
            {
               string deger = dr["CMBDEGER"].ToString().Trim();
               // CMBKONU values outside the enum match no case and are skipped. If one topic has
               // several rows, the last row wins. A non-numeric CMBDEGER throws, and the rows
               // after it are not applied.
               switch ((CariMuhasebeBilgi)Conversions.ToInteger(dr["CMBKONU"]))
               {
                  case CariMuhasebeBilgi.OdemeGun:
                     // The days are counted from the invoice date when txtFatFisTAR holds a
                     // DateTime, and from today otherwise. For example, with 45 days the due date
                     // is the invoice date plus 45 days.
                     txtFatFisVadeTar.EditValue = (txtFatFisTAR.EditValue is DateTime tarih ? tarih : DateTime.Today).AddDays(Conversions.ToDouble(deger));
                     break;
                  case CariMuhasebeBilgi.OdemeSekli:
                     txtodemesekli.Text = deger;
                     break;
                  case CariMuhasebeBilgi.TeslimatSekli:
                     txtteslimatsekli.EditValue = Conversions.ToInteger(deger);
                     break;
               }
            }
         }
         catch (Exception ex)
         {
            Msg.Hata(ex);
         }
      }
   }
}
