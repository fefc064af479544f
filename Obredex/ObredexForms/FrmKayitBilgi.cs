/*
 * A fixed dialog of four label pairs shows who created an invoice record, who last changed it, and
 * when. The values are read once in the constructor from the FATFIS row with the given reference.
 * Each user code is joined with its name from the master database's KULLANICI table. Any other
 * module, or a query error, is reported through Msg.Hata, and the dialog still opens with empty
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObredexCommon;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums;

namespace ObredexForms
{
    // Record history: who saved a document first and when, who changed it last and when (written by ManageFatura).
    public class FrmKayitBilgi : XtraForm
    {
        readonly Messages Msg = new Messages();

        // sirketName: the database of the record ("" = Islemler.SirketName).
        public FrmKayitBilgi(Moduller modul, int refNo, string sirketName)
        {
            Text = "Kayıt Bilgileri";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 150);
            // KeyPreview lets the form handle Escape before any child control does, so Escape
            // closes it.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            string[] basliklar = { "Kaydeden", "Kayıt Tarihi", "Değiştiren", "Değiştirme Tarihi" };
            // Entries left null because nothing was read are shown as empty text below.
            var degerler = new string[4];
            try
            {
                if (modul != Moduller.Fatura) throw new NotSupportedException(modul + " için kayıt bilgisi yok.");
                string db = string.IsNullOrEmpty(sirketName) ? Islemler.SirketName : sirketName, m = Islemler.MasterName + "..KULLANICI";
                using (var con = new System.Data.SqlClient.SqlConnection(Islemler.Command.Connection.ConnectionString))
                {
                    con.Open();
                    // The query returns six columns in two groups of three: user code, user name
                    // and timestamp, first for the creator and then for the last change.
                    using (var dr = Sql.Komut(con, null, "SELECT FATFISKAYKUL, (SELECT KULADI FROM " + m + " WHERE KULKOD=FATFISKAYKUL), FATFISKAYTAR, " +
                        "FATFISDEGKUL, (SELECT KULADI FROM " + m + " WHERE KULKOD=FATFISDEGKUL), FATFISDEGTAR FROM " + db + "..FATFIS WHERE FATFISREFNO=@R", "@R", refNo).ExecuteReader())
                        if (dr.Read())
                            for (int i = 0; i < 2; i++)
                            {
                                // i * 3 picks the group. i = 0 reads columns 0 to 2 (the creator)
                                // and i = 1 reads columns 3 to 5 (the last changer). The results
                                // go to degerler[0..1] and degerler[2..3], in the same order as
                                // basliklar.
                                string kod = Convert.ToString(dr[i * 3]).Trim(), ad = Convert.ToString(dr[i * 3 + 1]).Trim();
                                // A code with a name shows as "code - name", a code without a name
                                // shows as the code alone, and no code shows as empty.
                                degerler[i * 2] = kod == "" ? "" : ad == "" ? kod : kod + " - " + ad;
                                // A null timestamp, or one in the year 1900 or earlier, counts as
                                // unset and shows as empty.
                                degerler[i * 2 + 1] = dr.IsDBNull(i * 3 + 2) || dr.GetDateTime(i * 3 + 2).Year <= 1900 ? "" : dr.GetDateTime(i * 3 + 2).ToString("dd.MM.yyyy HH:mm:ss");
                            }
                }
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
            for (int i = 0; i < 4; i++)
            {
                // Headings are bold at x 16 and values sit at x 150, in rows 30 pixels apart
                // starting at y 18.
                Controls.Add(new LabelControl { Text = basliklar[i] + " :", Location = new Point(16, 18 + i * 30), AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                Controls.Add(new LabelControl { Name = "lbl" + i, Text = degerler[i] ?? "", Location = new Point(150, 18 + i * 30), AutoSize = true });
            }
        }
    }
}
