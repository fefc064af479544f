/*
 * A dialog asks for a target file and an export layout, then passes the grid view, the title and
 * the chosen format to Exports.Yaz, which writes the file. The path box starts in the user's
 * Personal folder, with the title as the file name. Its button opens a save dialog seeded with
 * that name. The Export button, which is also the Accept button, runs Aktar. Aktar closes the
 * dialog with OK only when the write returns without throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ObredexCommon.Obredex.Editors;

namespace ObredexForms
{
    // Exports a grid's rows to an .xlsx file the user picks: the visible columns under their captions, or every column under its field name.
    public class FrmExport : XtraForm
    {
        readonly Messages Msg = new Messages();
        readonly GridView view;
        readonly string baslik;
        readonly ButtonEdit txtDosya = new ButtonEdit { Name = "txtDosya", Location = new Point(12, 78), Size = new Size(400, 22) };
        /// <summary>
        /// This option is checked by default, so the visible-columns layout is used unless the user
        /// picks rdTumu. Both radio buttons sit directly on the form, so checking one clears the
        /// other.
        /// </summary>
        readonly RadioButton rdGorunum = new RadioButton { Name = "rdGorunum", Text = "Görünen sütunlar, başlıklarıyla", Checked = true, Location = new Point(12, 12), AutoSize = true };
        readonly RadioButton rdTumu = new RadioButton { Name = "rdTumu", Text = "Tüm sütunlar, alan adlarıyla (içe aktarmaya uygun)", Location = new Point(12, 38), AutoSize = true };

        public FrmExport(GridView view, string title)
        {
            this.view = view;
            baslik = title;
            Text = "Dışa Aktar - " + title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(424, 150);
            // The default target is the user's Personal folder joined with the title and the .xlsx
            // extension.
            txtDosya.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), title + ".xlsx");
            txtDosya.ButtonClick += (s, e) =>
            {
                using (var d = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = System.IO.Path.GetFileName(txtDosya.Text), Title = Text })
                    if (d.ShowDialog(this) == DialogResult.OK) txtDosya.Text = d.FileName;
            };
            var btnAktar = new SimpleButton { Name = "btnAktar", Text = "Dışa Aktar", Location = new Point(232, 112), Size = new Size(90, 26) };
            var btnKapat = new SimpleButton { Text = "Kapat", Location = new Point(328, 112), Size = new Size(84, 26), DialogResult = DialogResult.Cancel };
            btnAktar.Click += (s, e) => Aktar();
            Controls.AddRange(new Control[] { rdGorunum, rdTumu, txtDosya, btnAktar, btnKapat });
            AcceptButton = btnAktar;
            CancelButton = btnKapat;
        }

        void Aktar()
        {
            try
            {
                // A path of only spaces counts as empty. The trimmed text is what goes to the
                // writer.
                if (txtDosya.Text.Trim() == "") { Msg.Mesaj("Dosya adı giriniz.", true); return; }
                // Commits any cell still open in an editor, so a value the user is typing is
                // included in the export.
                view.PostEditor();
                Exports.Yaz(view, baslik, rdGorunum.Checked ? Exports.ExcelFormat.View : Exports.ExcelFormat.Grid, txtDosya.Text.Trim());
                // Setting DialogResult closes the modal form with OK. After an exception the form
                // stays open and the error is shown instead.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }
    }
}
