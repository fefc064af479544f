using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ObredexCommon.Obredex.Enums;

namespace ObredexCommon.Obredex.Data.Eta.Repository
{
    // The user-defined captions of a module's special-code fields, from SirketName..SAHABASLIK; undefined ones keep the standard caption.
    public class Titles
    {
        public enum Type { Satir = 1 }
        public class IResult { public string Saha1, Saha2, Saha3; }

        private readonly SqlCommand komut;
        private readonly Moduller modul;

        public Titles(SqlCommand komut, Moduller modul) { this.komut = komut; this.modul = modul; }

        public IResult Islem(Type tip)
        {
            var r = new IResult { Saha1 = "Özel Kod 1", Saha2 = "Özel Kod 2", Saha3 = "Özel Kod 3" };
            using (var dr = Sql.Komut(komut.Connection, komut.Transaction, "SELECT SBSAHA1, SBSAHA2, SBSAHA3 FROM " + Islemler.SirketName +
                "..SAHABASLIK WHERE SBMODUL=@MODUL AND SBTIP=@TIP", "@MODUL", (int)modul, "@TIP", (int)tip).ExecuteReader())
                if (dr.Read())
                {
                    string S(int i, string d) => dr.IsDBNull(i) || dr.GetString(i).Trim() == "" ? d : dr.GetString(i).Trim();
                    r = new IResult { Saha1 = S(0, r.Saha1), Saha2 = S(1, r.Saha2), Saha3 = S(2, r.Saha3) };
                }
            return r;
        }
    }

    // Fills a lookup with an enum's members: the value is the member's number, the text "number- name".
    public class DinamikLookUpEdit
    {
        public DinamikLookUpEdit(LookUpEdit editor, System.Type enumType)
        {
            var dt = new Convert().EnumToDatatable(enumType);
            foreach (DataRow r in dt.Rows) r["NAME"] = r["ID"] + "- " + r["NAME"];
            editor.Properties.ValueMember = "ID";
            editor.Properties.DisplayMember = "NAME";
            editor.Properties.NullText = "";
            editor.Properties.DataSource = dt;
        }
    }

    // Grid editors of the invoice-line list: a line's code type (FATHARKODTIP) and its purchase or sales flag (FATHARGCFLAG) as text.
    public class KodTipGrid : RepositoryItemLookUpEdit
    {
        public KodTipGrid() { DataSource = new Convert().EnumToDatatable(typeof(Enums.Eta.KodTipi)); ValueMember = "ID"; DisplayMember = "NAME"; }
    }

    public class GcFlagGrid : RepositoryItemLookUpEdit
    {
        public GcFlagGrid()
        {
            var dt = new Convert().EnumToDatatable(typeof(Enums.Eta.KodTipi)).Clone();
            dt.Rows.Add(1, "Alış");
            dt.Rows.Add(2, "Satış");
            DataSource = dt; ValueMember = "ID"; DisplayMember = "NAME";
        }
    }
}

namespace ObredexCommon.Obredex.Data.TTech.Repository
{
    // Fills the delivery-method lookup from SirketName..TESLIMATTIP: the value is TESNO, the text TESACIKLAMA.
    public class TeslimatTip
    {
        public TeslimatTip(SqlCommand komut, LookUpEdit editor)
        {
            var dt = new DataTable();
            new SqlDataAdapter(Sql.Komut(komut.Connection, komut.Transaction, "SELECT TESNO, TESACIKLAMA FROM " + Islemler.SirketName + "..TESLIMATTIP ORDER BY TESNO")).Fill(dt);
            editor.Properties.ValueMember = "TESNO";
            editor.Properties.DisplayMember = "TESACIKLAMA";
            editor.Properties.NullText = "";
            editor.Properties.DataSource = dt;
        }
    }
}

namespace ObredexCommon.Obredex.Data.Editors.Models
{
    public class Genel
    {
        private readonly SqlCommand komut;
        public Genel(SqlCommand komut) { this.komut = komut; }

        // The rate of a VAT number from masterName..KDVKISIM; an unknown number is 0.
        public decimal GetKdvOran(int kdvNo, string masterName) =>
            Sql.Deger(komut, "SELECT KDVKISORAN FROM " + masterName + "..KDVKISIM WHERE KDVKISNO=@KDVNO", "@KDVNO", kdvNo) is object v && !(v is System.DBNull) ? System.Convert.ToDecimal(v) : 0m;
    }
}
