/*
 * Turns one or more delivery notes from the IRSFIS, IRSHAR and IRSFISTOPLAM tables into an unsaved
 * invoice on the FrmFatura form. The method first resets the form through YeniFatura, then copies
 * header fields from the first note. It writes the merged line items into GridViewFaturaKalem row
 * by row, applies the extra-detail rows keyed by FFTKONU, and finishes with Fatura_alttoplam. All
 * three queries share one SqlCommand on the form's Baglan connection, whose @Ref parameters are
 * added once and reused. The form fields IrsaliyeRefList, IrsaliyedenGeliyor and YanBekle are set
 * along the way as shared form state.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PriveVio
{
    public partial class FrmFatura
    {
        /// <summary>
        /// Builds a new invoice in the form from the delivery notes in RefNo. Only RefNo[0]
        /// supplies the header and the extra-detail rows; line items come from every note in the
        /// list, grouped so identical lines are merged. Any exception is shown as an error, and a
        /// failure part way through leaves the form partly filled.
        /// </summary>
        public void IrsaliyeToFatura(List<int> RefNo, int FisTipi)
        {
            // Every step below, including the SQL work and the type conversions, runs inside this
            // try. Any failure jumps to the catch, which keeps the fields already written, so the
            // form is left as it stood at the failing line.
            try
            {
                // YeniFatura runs before anything else so that the values written below land on
                // the form state it sets up. Reversing the order could let it overwrite the copied
                // fields. FisTipi is used only in this call.
                YeniFatura(FisTipi);

                // Keeps the caller's list of delivery-note reference numbers in a form field. The
                // same list object is stored, not a copy.
                IrsaliyeRefList = RefNo;
                // Marks the form as being filled from delivery notes before any field is written.
                IrsaliyedenGeliyor = true;

                // Builds the comma-separated parameter placeholder list for the IN clause of the
                // line-item query.
                string refs = "";
                // Appends one placeholder per note. For example, RefNo = [15, 22, 31] gives
                // "@Ref0,@Ref1,@Ref2," before trimming.
                for (int i = 0; i <= RefNo.Count - 1; i++)
                    refs = refs + "@Ref" + i + ",";
                // Drops the trailing comma, so the example becomes "@Ref0,@Ref1,@Ref2". With an
                // empty RefNo the string is empty, Substring(0, -1) throws
                // ArgumentOutOfRangeException, and the catch shows it after YeniFatura has already
                // run.
                refs = refs.Substring(0, refs.Length - 1);

                // Opening a SqlConnection that is already open throws InvalidOperationException,
                // so an open Baglan is closed first. This guarantees the Open below starts from a
                // closed state.
                if (Baglan.State == ConnectionState.Open)
                    Baglan.Close();
                // The connection stays open after the reader and both adapters finish, because
                // Fill leaves an already-open connection open.
                Baglan.Open();

                // One command object serves all three queries. Only CommandText changes between
                // them, while the parameter collection stays the same.
                var cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = Baglan;
                // Adds @Ref0 through @RefN-1, matching the placeholders built above, each holding
                // the note number as a string. The header and extra-detail queries reference only
                // @Ref0. SQL Server accepts the unused parameters that are still declared on those
                // queries.
                for (int i = 0; i <= RefNo.Count - 1; i++)
                    cmd.Parameters.AddWithValue("@Ref" + i, Conversions.ToString(RefNo[i]));

                // Reads the header of the first note only, without taking shared locks
                // (WITH(NOLOCK)). The text returned by CariKisit.ExistsSorgu for the IRSFISCARKOD
                // column is appended to the WHERE clause. If that condition excludes the note,
                // Read returns false and no header field is copied.
                cmd.CommandText = "SELECT * FROM " + ObredexCommon.Islemler.SirketName + "..IRSFIS WITH(NOLOCK) WHERE IRSFISREFNO=@Ref0" + CariKisit.ExistsSorgu("IRSFISCARKOD");
                // A SqlDataReader holds the connection until it is closed. It must be closed
                // before the same command and connection are used again below.
                var dr = cmd.ExecuteReader();
                // Only the first returned row is read. Each field below is trimmed text or
                // converted from text.
                if (dr.Read())
                {
                    // The three note description columns feed the payment-method, delivery-method
                    // and note controls, in that order.
                    txtodemesekli.Text = dr["IRSFISACIKLAMA1"].ToString().Trim();
                    txtteslimatsekli.EditValue = dr["IRSFISACIKLAMA2"].ToString().Trim();
                    txtNot.Text = dr["IRSFISACIKLAMA3"].ToString().Trim();
                    // The text of IRSFISEFATFLAG is parsed to an integer through
                    // Conversions.ToInteger before it is assigned as the editor value.
                    txtFatFisEFatFlag.EditValue = Conversions.ToInteger(dr["IRSFISEFATFLAG"].ToString().Trim());
                    txtSevkAdres.Text = dr["IRSFISADRES1"].ToString().Trim();
                    txtSevkAdres2.Text = dr["IRSFISADRES2"].ToString().Trim();
                    txtSevkAdres3.Text = dr["IRSFISADRES3"].ToString().Trim();
                    // The account code, main warehouse and account title are copied as they are,
                    // so the invoice starts with the same account as the first note.
                    txtFatFisCarKod.Text = dr["IRSFISCARKOD"].ToString().Trim();
                    txtFatFisANADEPO.Text = dr["IRSFISANADEPO"].ToString().Trim();
                    txtFatFisCarUnvan.Text = dr["IRSFISCARUNVAN"].ToString().Trim();
                    txtFatFisDISKOD.Text = dr["IRSFISDISKOD"].ToString().Trim();
                    txtFatFisDISTIP.Text = dr["IRSFISDISTIP"].ToString().Trim();
                    txtFatFisDOVKOD.Text = dr["IRSFISDOVKOD"].ToString().Trim();
                    // The exchange rate is converted to decimal and then formatted with five
                    // decimals and culture group separators. For example, 32.5 becomes "32.50000"
                    // under an invariant or en-US style culture.
                    txtFatFisDOVKUR.EditValue = Conversions.ToDecimal(dr["IRSFISDOVKUR"]).ToString("n5").Trim();
                    // A stored date whose year is 1900 is shown as an empty field. Any other date
                    // goes through Conversions.ToString, so 1900-01-01 gives "" and a 2021 date
                    // gives its culture date text. The (object) cast gives both branches of the
                    // conditional the same type. The same pattern repeats for the other optional
                    // dates below.
                    txtFatFisDOVTAR.Text = Conversions.ToString(Conversions.ToDate(dr["IRSFISDOVTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dr["IRSFISDOVTAR"].ToString().Trim()));
                    txtFatFisDOVTUR.Text = dr["IRSFISDOVTUR"].ToString().Trim();
                    // The invoice's own document number starts blank rather than taking a value
                    // from the note.
                    txtFatFisEvrakNo.Text = "";
                    // IRSFISEVRAKNO1 fills both this field and txtFatFisIrsNo below, while
                    // IRSFISEVRAKNO3 goes to txtFatFisEvrakNo3.
                    txtFatFisEvrakNo2.Text = dr["IRSFISEVRAKNO1"].ToString().Trim();
                    txtFatFisEvrakNo3.Text = dr["IRSFISEVRAKNO3"].ToString().Trim();
                    txtFatFisIrsNo.Text = dr["IRSFISEVRAKNO1"].ToString().Trim();
                    // The note date, with the 1900 rule applied, fills the delivery-note date
                    // field. The same column also sets the invoice date further down without that
                    // rule.
                    txtFatFisIrsTar.Text = Conversions.ToString(Conversions.ToDate(dr["IRSFISTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dr["IRSFISTAR"].ToString().Trim()));
                    txtFatFisGCFLAG.Text = dr["IRSFISGCFLAG"].ToString().Trim();
                    // This currency total comes from the first note alone, not from the sum of all
                    // notes in RefNo.
                    txtFatFisGENDOVTOP.EditValue = Conversions.ToDecimal(dr["IRSFISGENDOVTOP"]);
                    txtFatFisHAZKOD.Text = dr["IRSFISHAZKOD"].ToString().Trim();
                    txtFatFisHAZNOT.Text = dr["IRSFISHAZNOT"].ToString().Trim();
                    txtFatFisHAZTAR.Text = Conversions.ToString(Conversions.ToDate(dr["IRSFISHAZTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dr["IRSFISHAZTAR"].ToString().Trim()));
                    txtFatFisIADEFLAG.Text = dr["IRSFISIADEFLAG"].ToString().Trim();
                    txtSevkIl.Text = dr["IRSFISIL"].ToString().Trim();
                    txtSevkIlce.Text = dr["IRSFISILCE"].ToString().Trim();
                    // Flag columns are turned into text and then parsed by Conversions.ToBoolean
                    // to set the check boxes. The same pattern is used for every other Checked
                    // assignment in this block.
                    txtFatFisIptalFlag.Checked = Conversions.ToBoolean(dr["IRSFISIPTALFLAG"].ToString().Trim());
                    txtFatFisISYKOD.Text = dr["IRSFISISYKOD"].ToString().Trim();
                    txtFatFisKapFlag.Checked = Conversions.ToBoolean(dr["IRSFISKAPFLAG"].ToString().Trim());
                    txtFatFisKdvDahilFlag.Checked = Conversions.ToBoolean(dr["IRSFISKDVDAHILFLAG"].ToString().Trim());
                    txtFatFisKDVORANI.Text = dr["IRSFISKDVORANI"].ToString().Trim();
                    txtFatFisKDVVADETAR.Text = Conversions.ToString(Conversions.ToDate(dr["IRSFISKDVVADETAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dr["IRSFISKDVVADETAR"].ToString().Trim()));
                    txtFatFisKONTKOD.Text = dr["IRSFISKONTKOD"].ToString().Trim();
                    txtFatFisKONTNOT.Text = dr["IRSFISKONTNOT"].ToString().Trim();
                    txtFatFisKONTTAR.Text = Conversions.ToString(Conversions.ToDate(dr["IRSFISKONTTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dr["IRSFISKONTTAR"].ToString().Trim()));
                    txtFatFisMASMER.Text = dr["IRSFISMASMER"].ToString().Trim();
                    txtFatFisODEMEKOD.Text = dr["IRSFISODEMEKOD"].ToString().Trim();
                    txtFatFisONAYKOD.Text = dr["IRSFISONAYKOD"].ToString().Trim();
                    txtFatFisONAYNOT.Text = dr["IRSFISONAYNOT"].ToString().Trim();
                    txtFatFisONAYTAR.Text = Conversions.ToString(Conversions.ToDate(dr["IRSFISONAYTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dr["IRSFISONAYTAR"].ToString().Trim()));
                    txtFatFisOTVFLAG.Checked = Conversions.ToBoolean(dr["IRSFISOTVFLAG"].ToString().Trim());
                    txtFatFisOTVKDVBLOKAJ.Checked = Conversions.ToBoolean(dr["IRSFISOTVKDVBLOKAJ"].ToString().Trim());
                    txtFatFisOZKOD1.Text = dr["IRSFISOZKOD1"].ToString().Trim();
                    txtFatFisOZKOD2.Text = dr["IRSFISOZKOD2"].ToString().Trim();
                    txtFatFisOZKOD3.Text = dr["IRSFISOZKOD3"].ToString().Trim();
                    txtFatFisPARTIKOD.Text = dr["IRSFISPARTIKOD"].ToString().Trim();
                    txtSevkPostaKodu.Text = dr["IRSFISPOSTAKOD"].ToString().Trim();
                    txtFatFisSATKOD.Text = dr["IRSFISSATKOD"].ToString().Trim();
                    // The time field takes the current local time as "HH:mm", not any time stored
                    // on the note.
                    txtFatFisSaat.EditValue = DateTime.Now.ToString("HH:mm");
                    txtFatFisSEVNO.Text = dr["IRSFISSEVNO"].ToString().Trim();
                    txtFatFisSTKREFNO.Text = dr["IRSFISSTKREFNO"].ToString().Trim();
                    // The invoice date is taken straight from IRSFISTAR with no 1900 check, so a
                    // 1900 value would appear here as a real date.
                    txtFatFisTAR.EditValue = Conversions.ToDate(dr["IRSFISTAR"].ToString().Trim());
                    txtFatFisTcKimlikNo.Text = dr["IRSFISTCKIMLIKNO"].ToString().Trim();
                    txtFatFisTEVKIFATFLAG.Checked = Conversions.ToBoolean(dr["IRSFISTEVKIFATFLAG"].ToString().Trim());
                    txtFatFisTEVNO.Text = dr["IRSFISTEVNO"].ToString().Trim();
                    txtFatFisTEVORAN.Text = dr["IRSFISTEVORAN"].ToString().Trim();
                    txtFatFisTEVTUTAR.Text = dr["IRSFISTEVTUTAR"].ToString().Trim();
                    txtFatFisTIPI.Text = dr["IRSFISTIPI"].ToString().Trim();
                    txtFatFisTOPOTV.Text = dr["IRSFISTOPOTV"].ToString().Trim();
                    txtFatFisTRNREFNO.Text = dr["IRSFISTRNREFNO"].ToString().Trim();
                    txtFatFisTRNTAR.Text = Conversions.ToString(Conversions.ToDate(dr["IRSFISTRNTAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dr["IRSFISTRNTAR"].ToString().Trim()));
                    txtFatFisTRNTIPI.Checked = Conversions.ToBoolean(dr["IRSFISTRNTIPI"].ToString().Trim());
                    txtSevkUlke.Text = dr["IRSFISULKE"].ToString().Trim();
                    txtFatFisVadeTar.Text = Conversions.ToString(Conversions.ToDate(dr["IRSFISVADETAR"].ToString().Trim()).Year == 1900 ? "" : (object)Conversions.ToDate(dr["IRSFISVADETAR"].ToString().Trim()));
                    txtFatFisVerDaire.Text = dr["IRSFISVERDAIRE"].ToString().Trim();
                    txtFatFisVerHesNo.Text = dr["IRSFISVERHESNO"].ToString().Trim();
                    txtFatFisBasFlag.Checked = Conversions.ToBoolean(dr["IRSFISBASFLAG"].ToString().Trim());
                }
                else
                    dr.Close();
                // Closes the reader so the connection is free for the adapter queries that follow.
                // By default a SqlConnection allows only one open reader at a time.
                dr.Close();

                // Collects the line items of every note in RefNo. Each non-summed column is listed
                // in GROUP BY, so lines that match on all of them become one row with quantities
                // and amounts summed. For example, two notes each holding 5 units of one stock at
                // the same price, VAT and description give one row with IRSHARMIKTAR = 10. A
                // difference in any grouped column, such as a description, keeps the lines
                // separate. With no ORDER BY, the order of the resulting rows is not fixed.
                cmd.CommandText = @"
                        SELECT IRSHARTIPI, IRSHARGCFLAG, IRSHARKAYONC, IRSHARIPTALFLAG, IRSHARKAYNAK, IRSHARIADE, IRSHARCARKOD, IRSHARKODTIP, IRSHARSTKKOD, IRSHARSTKCINS, IRSHARSTKBRM, IRSHARDEPOKOD, IRSHARBARKOD, 
                         IRSHAROZDESKOD, IRSHARBENZERKOD, SUM(IRSHARMIKTAR) AS IRSHARMIKTAR, SUM(IRSHARMIKTAR2) AS IRSHARMIKTAR2, SUM(IRSHARMIKTAR3) AS IRSHARMIKTAR3, SUM(IRSHARMIKTAR4) AS IRSHARMIKTAR4, 
                         SUM(IRSHARMIKTAR5) AS IRSHARMIKTAR5, IRSHARFIYTIP, IRSHARFIYAT, SUM(IRSHARTUTAR) AS IRSHARTUTAR, IRSHARDOVKOD, IRSHARDOVTUR, SUM(IRSHARDOVTUTAR) AS IRSHARDOVTUTAR, IRSHAROZKOD, IRSHARACIKLAMA, IRSHARKDVYUZ, 
                         IRSHARISKYUZ1, IRSHARISKYUZ2, IRSHARISKYUZ3, IRSHARISKYUZ4, IRSHARISKYUZ5, SUM(IRSHARISKYTUT1) AS IRSHARISKYTUT1, SUM(IRSHARISKYTUT2) AS IRSHARISKYTUT2, 
                         SUM(IRSHARISKYTUT3) AS IRSHARISKYTUT3, SUM(IRSHARISKYTUT4) AS IRSHARISKYTUT4, SUM(IRSHARISKYTUT5) AS IRSHARISKYTUT5, SUM(IRSHARISKGTUT1) AS IRSHARISKGTUT1, 
                         SUM(IRSHARISKGTUT2) AS IRSHARISKGTUT2, SUM(IRSHARISKGTUT3) AS IRSHARISKGTUT3, SUM(IRSHARISKGTUT4) AS IRSHARISKGTUT4, SUM(IRSHARISKGTUT5) AS IRSHARISKGTUT5, 
                         SUM(IRSHARDIGERIND) AS IRSHARDIGERIND, SUM(IRSHARTOPLAMIND) AS IRSHARTOPLAMIND, SUM(IRSHARKDVMATRAH) AS IRSHARKDVMATRAH, SUM(IRSHARKDVTUTAR) AS IRSHARKDVTUTAR, SUM(IRSHARTOPLAMTUT) 
                         AS IRSHARTOPLAMTUT, IRSHARVADETAR, IRSHARACIKLAMA1, IRSHARACIKLAMA2, IRSHARACIKLAMA3, IRSHARPARTINO, IRSHARMASMER, IRSHARSERINO1, IRSHARSERINO2, IRSHARRB1, IRSHARRB2, IRSHARRB3, 
                         IRSHARRB4, IRSHARRB5, IRSHARSATKOD, IRSHARODEMEKOD, SUM(IRSHARTOPLAMMAS) AS IRSHARTOPLAMMAS, SUM(IRSHARNETTUTAR) AS IRSHARNETTUTAR, IRSHARNETFIYAT, 
                         IRSHARMALIYET, SUM(IRSHAROTVMATRAH) AS IRSHAROTVMATRAH, IRSHAROTVORAN, IRSHAROTVFIYAT, IRSHARTOPOTV, SUM(IRSHAROTVTUTAR) AS IRSHAROTVTUTAR, IRSHARMUHKOD, 
                         IRSHARMUHYANIND, IRSHARMUHYANMAS, IRSHARDOVFIYAT, IRSHAREBTEN, IRSHAREBTBOY, IRSHAREBTYUK, IRSHAREBTHCM, IRSHAREBTAGR, IRSHAREKCHAR1, IRSHAREKCHAR2, IRSHAREKINT1, IRSHAREKINT2, 
                         IRSHAREKDATE1, IRSHAREKDATE2, IRSHAREKTUT1, IRSHAREKTUT2, IRSHAREKMIK1, IRSHAREKMIK2, IRSHAREKDOVTUT1, IRSHAREKDOVTUT2, IRSHAREKORAN1, IRSHAREKORAN2, IRSHARDOVKUR, IRSHAREFATFLAG, 
                         IRSHAROTVVERKOD, IRSHAREKVERGI, IRSHARDISTIP, IRSHARDISKOD
                        FROM " + ObredexCommon.Islemler.SirketName + @"..IRSHAR
                        WHERE  IRSHARREFNO IN(" + refs + @")
                        GROUP BY IRSHARTIPI, IRSHARGCFLAG, IRSHARKAYONC, IRSHARIPTALFLAG, IRSHARKAYNAK, IRSHARIADE, IRSHARCARKOD, IRSHARKODTIP, IRSHARSTKKOD, IRSHARSTKCINS, IRSHARSTKBRM, IRSHARDEPOKOD, IRSHARBARKOD, 
                         IRSHAROZDESKOD, IRSHARBENZERKOD, IRSHARFIYTIP, IRSHARDOVKOD, IRSHARDOVTUR, IRSHAROZKOD, IRSHARACIKLAMA, IRSHARKDVYUZ, IRSHARISKYUZ1, IRSHARISKYUZ2, IRSHARISKYUZ3, 
                         IRSHARISKYUZ4, IRSHARISKYUZ5, IRSHARVADETAR, IRSHARACIKLAMA1, IRSHARACIKLAMA2, IRSHARACIKLAMA3, IRSHARPARTINO, IRSHARMASMER, IRSHARSERINO1, IRSHARSERINO2, IRSHARRB1, 
                         IRSHARRB2, IRSHARRB3, IRSHARRB4, IRSHARRB5, IRSHARSATKOD, IRSHARODEMEKOD, IRSHARMALIYET, IRSHAROTVFIYAT, IRSHARTOPOTV, IRSHARMUHKOD, IRSHARMUHYANIND, IRSHARMUHYANMAS, 
                         IRSHARDOVFIYAT, IRSHAREBTEN, IRSHAREBTBOY, IRSHAREBTYUK, IRSHAREBTHCM, IRSHAREBTAGR, IRSHAREKCHAR1, IRSHAREKCHAR2, IRSHAREKINT1, IRSHAREKINT2, IRSHAREKDATE1, IRSHAREKDATE2, 
                         IRSHAREKTUT1, IRSHAREKTUT2, IRSHAREKMIK1, IRSHAREKMIK2, IRSHAREKDOVTUT1, IRSHAREKDOVTUT2, IRSHAREKORAN1, IRSHAREKORAN2, IRSHARDOVKUR, IRSHAREFATFLAG, IRSHAROTVVERKOD, IRSHAREKVERGI, 
                         IRSHARDISTIP, IRSHARDISKOD, IRSHARFIYAT, IRSHARNETFIYAT, IRSHAROTVORAN";

                // The adapter wraps the same command, so it uses the SQL just set and all the @Ref
                // parameters.
                var da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                var tblIrsalErp = new DataTable();
                // Fill runs on the already-open Baglan and leaves it open.
                da.Fill(tblIrsalErp);

                // YanBekle is false while the grid cells are written and is set back to true after
                // the totals call, or in the catch if anything fails.
                YanBekle = false;
                // Grid row handle i receives result row i, one to one in the order the query
                // returned them. Each statement reads row i again through ElementAtOrDefault and
                // writes one FATHAR column from the matching IRSHAR column.
                for (int i = 0; i <= tblIrsalErp.Rows.Count - 1; i++)
                {
                    // Integer-typed columns are read as trimmed text and parsed with
                    // Conversions.ToInteger before being written to the cell.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTIPI", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARTIPI"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARGCFLAG", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARGCFLAG"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKAYONC", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARKAYONC"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARIPTALFLAG", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARIPTALFLAG"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKAYNAK", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARKAYNAK"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARIADE", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARIADE"].ToString().Trim()));
                    // Code and text columns are written as trimmed strings without conversion.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARCARKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARCARKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKODTIP", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARKODTIP"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSTKKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARSTKKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSTKCINS", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARSTKCINS"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSTKBRM", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARSTKBRM"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDEPOKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDEPOKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARBARKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARBARKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROZDESKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAROZDESKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARBENZERKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARBENZERKOD"].ToString().Trim());
                    // The five quantity columns carry the SUM results from the query, so they hold
                    // totals across the merged lines.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMIKTAR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR2", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMIKTAR2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR3", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMIKTAR3"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR4", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMIKTAR4"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMIKTAR5", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMIKTAR5"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARFIYTIP", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARFIYTIP"].ToString().Trim());
                    // The unit price is a grouped column, not a sum. It holds the shared price of
                    // the merged lines, while FATHARTUTAR below holds their summed amount.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARFIYAT", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARFIYAT"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTUTAR", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARTUTAR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDOVKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVTUR", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDOVTUR"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVTUTAR", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDOVTUTAR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROZKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAROZKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARACIKLAMA", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARACIKLAMA"].ToString().Trim());
                    // The VAT rate and the five discount rates are grouped columns and so are the
                    // same for every merged line. The matching discount amounts (ISKYTUT, ISKGTUT)
                    // are sums.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKDVYUZ", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARKDVYUZ"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ1", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYUZ1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ2", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYUZ2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ3", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYUZ3"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ4", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYUZ4"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYUZ5", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYUZ5"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT1", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYTUT1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT2", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYTUT2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT3", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYTUT3"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT4", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYTUT4"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKYTUT5", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKYTUT5"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT1", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKGTUT1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT2", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKGTUT2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT3", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKGTUT3"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT4", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKGTUT4"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARISKGTUT5", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARISKGTUT5"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDIGERIND", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDIGERIND"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTOPLAMIND", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARTOPLAMIND"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKDVMATRAH", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARKDVMATRAH"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARKDVTUTAR", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARKDVTUTAR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTOPLAMTUT", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARTOPLAMTUT"].ToString().Trim()));
                    // Date columns are written as DateTime values parsed from the row's text, with
                    // no 1900 check as in the header.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARVADETAR", Conversions.ToDate(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARVADETAR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARACIKLAMA1", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARACIKLAMA1"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARACIKLAMA2", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARACIKLAMA2"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARACIKLAMA3", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARACIKLAMA3"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARPARTINO", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARPARTINO"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMASMER", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMASMER"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSERINO1", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARSERINO1"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSERINO2", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARSERINO2"].ToString().Trim());
                    // The five RB columns are parsed to integers and are part of the grouping key.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB1", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARRB1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB2", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARRB2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB3", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARRB3"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB4", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARRB4"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARRB5", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARRB5"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARSATKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARSATKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARODEMEKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARODEMEKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTOPLAMMAS", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARTOPLAMMAS"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARNETTUTAR", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARNETTUTAR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARNETFIYAT", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARNETFIYAT"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMALIYET", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMALIYET"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVMATRAH", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAROTVMATRAH"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVORAN", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAROTVORAN"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVFIYAT", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAROTVFIYAT"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARTOPOTV", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARTOPOTV"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVTUTAR", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAROTVTUTAR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMUHKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMUHKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMUHYANIND", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMUHYANIND"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARMUHYANMAS", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARMUHYANMAS"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVFIYAT", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDOVFIYAT"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTEN", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREBTEN"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTBOY", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREBTBOY"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTYUK", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREBTYUK"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTHCM", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREBTHCM"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREBTAGR", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREBTAGR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKCHAR1", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKCHAR1"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKCHAR2", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKCHAR2"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKINT1", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKINT1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKINT2", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKINT2"].ToString().Trim()));
                    // The two extra date columns are parsed the same way as the due date above.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKDATE1", Conversions.ToDate(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKDATE1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKDATE2", Conversions.ToDate(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKDATE2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKTUT1", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKTUT1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKTUT2", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKTUT2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKMIK1", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKMIK1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKMIK2", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKMIK2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKDOVTUT1", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKDOVTUT1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKDOVTUT2", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKDOVTUT2"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKORAN1", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKORAN1"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKORAN2", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKORAN2"].ToString().Trim()));
                    // The line exchange rate is grouped, so lines with different rates stay on
                    // separate rows.
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDOVKUR", Conversions.ToDecimal(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDOVKUR"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREFATFLAG", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREFATFLAG"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAROTVVERKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAROTVVERKOD"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHAREKVERGI", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHAREKVERGI"].ToString().Trim());
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDISTIP", Conversions.ToInteger(tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDISTIP"].ToString().Trim()));
                    GridViewFaturaKalem.SetRowCellValue(i, "FATHARDISKOD", tblIrsalErp.AsEnumerable().ElementAtOrDefault(i)["IRSHARDISKOD"].ToString().Trim());
                }

                // Reads the extra-detail rows of the first note only, ordered by FFTKONU, again
                // through the same command and its @Ref0 parameter.
                cmd.CommandText = "SELECT * FROM " + ObredexCommon.Islemler.SirketName + "..IRSFISTOPLAM WHERE IFTREFNO =@Ref0 order by FFTKONU";
                var daIrsalEk = new System.Data.SqlClient.SqlDataAdapter(cmd);
                var tblIrsalEK = new DataTable();
                // The connection is still open here, so Fill reuses it as before.
                daIrsalEk.Fill(tblIrsalEK);

                // Each row is applied to a form control chosen by its FFTKONU value. If two rows
                // carry the same code, the later row overwrites the earlier one.
                for (int i = 0; i <= tblIrsalEK.Rows.Count - 1; i++)
                {
                    // The code is compared as text, so only the exact strings listed below match.
                    // Rows with any other code are skipped.
                    switch (tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTKONU"].ToString())
                    {
                        // Code 80 is the only address case that reads the integer column
                        // IFTTAMSAYI1 instead of the text column FFTACIKLAMA1.
                        case "80":
                            {
                                txtFatAdresNo.EditValue = Conversions.ToInteger(tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["IFTTAMSAYI1"].ToString());
                                break;
                            }

                        // Codes 81 through 96, except 95, each copy FFTACIKLAMA1 as it is, without
                        // trimming, into one shipping, invoice-address or carrier control.
                        case "81":
                            {
                                txtSevkYetkili.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "82":
                            {
                                txtSevkAdrTelNo.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "83":
                            {
                                txtFatAdrYetkili.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "84":
                            {
                                txtFatAdrTelNo.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "85":
                            {
                                txtFatAdr1.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "86":
                            {
                                txtFatAdr2.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "87":
                            {
                                txtFatAdr3.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "88":
                            {
                                txtFatAdrUlke.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "89":
                            {
                                txtFatAdrIl.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "90":
                            {
                                txtFatAdrIlce.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "91":
                            {
                                txtFatPostaKodu.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "92":
                            {
                                txtAdrTasKod.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "93":
                            {
                                txtAdrTasYetkili.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        case "94":
                            {
                                txtAdrTasVerHNo.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        // Code 95 is matched but changes nothing, so such a row is consumed
                        // without effect.
                        case "95":
                            {
                                break;
                            }

                        case "96":
                            {
                                txtAdrTasTakipNo.Text = tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["FFTACIKLAMA1"].ToString();
                                break;
                            }

                        // Code 31 is the only case that fills two controls, taking a rate from
                        // IFTORAN and an amount from IFTTUTAR.
                        case "31":
                            {
                                // Both values are parsed from text to decimal. Non-numeric text
                                // throws and ends the method in the catch.
                                txtGenelIndirimOrani.EditValue = Conversions.ToDecimal(tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["IFTORAN"].ToString());
                                txtGenelIndirimTutari.EditValue = Conversions.ToDecimal(tblIrsalEK.AsEnumerable().ElementAtOrDefault(i)["IFTTUTAR"].ToString());
                                break;
                            }
                    }
                }

                // Sets the flag again right before Fatura_alttoplam, so it is true when that call
                // runs.
                IrsaliyedenGeliyor = true;
                // Fatura_alttoplam is called only after the header, the grid rows and the general
                // discount controls are filled, so it runs on the final form values.
                Fatura_alttoplam();
                // Restores YanBekle after the grid and totals work, on the success path.
                YanBekle = true;
            }
            catch (Exception ex)
            {
                // Records the exception in the Visual Basic runtime's error state, matching
                // ProjectData.ClearProjectError below.
                ProjectData.SetProjectError(ex);
                // Restores YanBekle on failure as well, so the flag is not left false after an
                // exception thrown during the grid loop.
                YanBekle = true;
                // Msg.Hata receives the exception. Nothing done before the failure is rolled back.
                Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }
    }
}
