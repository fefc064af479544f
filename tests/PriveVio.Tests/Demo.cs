using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObredexCommon;

namespace PriveVio.Tests
{
    // Sets the program up on the demo databases and drives its forms as a user would.
    static class Demo
    {
        // Every message box is answered (with Cancel unless a test says otherwise), so none can stall a test.
        public static void Ayarla(string kulKod = "ADMIN", bool fresh = false)
        {
            Cevapla();
            Islemler.Ayarla(fresh ? SqlServerFixture.FreshDatabase() : SqlServerFixture.ConnectionString,
                new NameValueCollection { { "SirketName", "DEMO" }, { "MasterName", "DEMOMASTER" }, { "KulKod", kulKod }, { "MdlFatura", "1" }, { "MdlEFatura", "1" } });
        }

        // Shows the form modally and, once its message loop runs, presses the key on the given control (null: the
        // form's active control); a key that doesn't close the form leaves it with Abort. A form kept by its caller
        // can be shown this way again.
        public static DialogResult Tus(Form f, Control hedef, Keys tus)
        {
            EventHandler gosterilince = null;
            gosterilince = (s, e) => f.BeginInvoke((Action)(() =>
            {
                f.Shown -= gosterilince;
                Bas(hedef ?? f.ActiveControl, tus);
                if (!f.IsDisposed && f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.Abort;
            }));
            f.Shown += gosterilince;
            return f.ShowDialog();
        }

        // Delivers a key press to the control the way the message loop does: pre-processing, then the window
        // procedure of the control that has the focus inside it.
        public static void Bas(Control hedef, Keys tus)
        {
            hedef.Focus();
            var c = hedef;
            while (c.Controls.Count > 0) c = c.Controls.Cast<Control>().FirstOrDefault(k => k.ContainsFocus) ?? c.Controls[0];
            var m = Message.Create(c.Handle, 0x100, (IntPtr)tus, IntPtr.Zero);
            if (!c.PreProcessMessage(ref m))
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
        }

        // Raises the control's mouse event (OnDoubleClick, OnMouseUp, ...) as the user's mouse does.
        public static void Fare(Control c, string olay, EventArgs e) =>
            typeof(Control).GetMethod(olay, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });

        // Clicks the toolbar button with that caption on a shown form, as the user does.
        public static void Tikla(Control c, string baslik)
        {
            foreach (Control k in c.Controls)
                if (k is ToolStrip t) t.Items.OfType<ToolStripButton>().FirstOrDefault(i => i.Text == baslik)?.PerformClick(); else Tikla(k, baslik);
        }

        static Timer zamanlayici;
        static readonly List<Func<Form, bool>> acilinca = new List<Func<Form, bool>>();
        static readonly HashSet<Form> gorulen = new HashSet<Form>();

        // Answers the message boxes the program shows from now on, in order, with the given results (Cancel once
        // they run out), and returns the list their texts are added to; forgets the forms waited for with Acilinca.
        public static List<string> Cevapla(params DialogResult[] cevaplar)
        {
            var metinler = new List<string>();
            acilinca.Clear();
            acilinca.Add(f =>
            {
                if (f.GetType().Name != "MessageBoxForm") return false;
                metinler.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                f.DialogResult = metinler.Count <= cevaplar.Length ? cevaplar[metinler.Count - 1] : DialogResult.Cancel;
                return true;
            });
            if (zamanlayici == null)
            {
                zamanlayici = new Timer { Interval = 30 };
                zamanlayici.Tick += (s, e) =>
                {
                    gorulen.RemoveWhere(f => !f.Visible); // a dialog shown again is acted on again
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !gorulen.Contains(f)).ToArray())
                        if (acilinca.ToArray().Any(islem => islem(f))) gorulen.Add(f);
                };
                zamanlayici.Start();
            }
            return metinler;
        }

        // When the next form of type T shows (a dialog the program opens by itself), does what the user would do on it,
        // from the form's own message loop, so the boxes and dialogs that this opens are answered too.
        public static void Acilinca<T>(Action<T> islem) where T : Form
        {
            Func<Form, bool> bir = null;
            bir = f => { if (!(f is T t)) return false; acilinca.Remove(bir); t.BeginInvoke(islem, t); return true; };
            acilinca.Add(bir);
        }

        // A model as the form's save builds it: every text empty and every date 1900-01-01 (the program's "no date").
        public static T Bos<T>() where T : new()
        {
            var m = new T();
            foreach (var p in typeof(T).GetProperties())
                if (p.PropertyType == typeof(string)) p.SetValue(m, "");
                else if (p.PropertyType == typeof(DateTime)) p.SetValue(m, new DateTime(1900, 1, 1));
            return m;
        }

        // Saves the invoice the way the form's save does, by the given user.
        public static ObredexCommon.Obredex.Data.Eta.Manage.ManageFatura.Sonuc Kaydet(ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATFIS f, string kulKod = "ADMIN", bool stok = true) =>
            new ObredexCommon.Obredex.Data.Eta.Manage.ManageFatura(Islemler.Command, Islemler.MasterName, kulKod) { StokBaglantisiKurma = stok }
                .CreateFatura(Islemler.SirketName, new List<ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATFIS> { f })[0];

        // The control of that name on a form.
        public static T Bul<T>(Control c, string ad) where T : Control => (T)c.Controls.Find(ad, true).Single();
    }
}
