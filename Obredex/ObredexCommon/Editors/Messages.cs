/*
 * Wraps MessageBox so every dialog carries the same caption and holds the fixed prompts the forms
 * show. The caption is the application name given at construction or, by default,
 * Islemler.ApplicationName.
 */
using System;
using System.Windows.Forms;

namespace ObredexCommon.Obredex.Editors
{
    // The program's message boxes and their standard texts.
    public class Messages
    {
        private readonly string baslik;

        /// <summary>
        /// Reads Islemler.ApplicationName when the instance is built. Before Islemler.Ayarla has
        /// run that field is null, so the caption is empty.
        /// </summary>
        public Messages() : this(Islemler.ApplicationName) { }
        /// <summary>
        /// A null name becomes an empty caption.
        /// </summary>
        public Messages(string applicationName) { baslik = applicationName ?? ""; }

        public string AskAdd => "Ekrandaki bilgiler kaydedilmedi.\r\nYine de devam etmek istiyor musunuz?";
        public string AskNew => "Ekrandaki bilgiler kaydedilmedi.\r\nYeni kayda geçmek istiyor musunuz?";
        public string AskSave => "Kayıt yapılsın mı?";
        public string Saved => "Kayıt tamamlandı.";
        public string Seviye => "Bu kaydı değiştirmek için güvenlik seviyeniz yetersiz.";

        public void Hata(Exception ex) => Hata(ex.Message);
        public void Hata(string mesaj) => MessageBox.Show(mesaj, baslik, MessageBoxButtons.OK, MessageBoxIcon.Error);
        public void Mesaj(string mesaj, bool uyari = false) =>
            MessageBox.Show(mesaj, baslik, MessageBoxButtons.OK, uyari ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        /// <summary>
        /// Returns DialogResult.OK or DialogResult.Cancel. Callers go on only when it is OK.
        /// </summary>
        public DialogResult Sor(string soru, bool uyari = false) =>
            MessageBox.Show(soru, baslik, MessageBoxButtons.OKCancel, uyari ? MessageBoxIcon.Warning : MessageBoxIcon.Question);
    }
}
