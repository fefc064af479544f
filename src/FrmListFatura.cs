/*
 * Shows a searchable list of saved invoices and hands the chosen reference number back to the
 * caller. The constructor restores the user's grid layout and then fills the grid through Liste.
 * Liste runs one SQL query filtered by the search box, and every change to the box runs it again,
 * so the grid always matches the current text. Key handlers move focus between the box and the
 * grid. A row pick counts only in dialog mode: it appends an IResult and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.VisualBasic.CompilerServices;
using ObredexCommon.Obredex.Editors;

namespace PriveVio
{
    /// <summary>
    /// "Fatura Listesi": the saved invoices with customer, date, type, document number and total. A double-click
    /// or Enter on a row fills Result and closes with OK (FrmFatura opens the chosen invoice).
    /// </summary>
    public class FrmListFatura : DevExpress.XtraEditors.XtraForm
    {
        public enum Tip { Tumu }

        private IContainer components;
        internal DevExpress.XtraEditors.GroupControl GroupControl1;
        internal DevExpress.XtraEditors.ButtonEdit txtara;
        internal DevExpress.XtraEditors.GroupControl GroupControl2;
        internal GridControl GridControl1;
        internal GridView GridView1;

        /// <summary>
        /// One connection serves every Liste call. Liste opens and closes it around each query, and
        /// FrmListFatura_FormClosing closes it if it is still open.
        /// </summary>
        private System.Data.SqlClient.SqlConnection Baglan;
        /// <summary>
        /// Starts empty and gains one entry per pick. A pick also sets DialogResult to OK, so a
        /// caller that gets OK finds at least one entry here.
        /// </summary>
        public List<FrmListFatura.IResult> Result;
        /// <summary>
        /// True when the list is opened to pick an invoice; only then does a choice close the form.
        /// </summary>
        private bool FormDialog;
        /// <summary>
        /// Every handler in this form catches its exceptions and shows them through Msg, so no
        /// error leaves a UI event.
        /// </summary>
        private ObredexCommon.Obredex.Editors.Messages Msg;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.GroupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtara = new DevExpress.XtraEditors.ButtonEdit();
            this.GroupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.GridControl1 = new GridControl();
            this.GridView1 = new GridView();
            ((ISupportInitialize)this.GridView1).BeginInit();
            this.SuspendLayout();
            // 
            // GroupControl1
            // 
            this.GroupControl1.Controls.Add(this.txtara);
            this.GroupControl1.Dock = DockStyle.Top;
            this.GroupControl1.Name = "GroupControl1";
            this.GroupControl1.ShowCaption = false;
            this.GroupControl1.Size = new System.Drawing.Size(899, 47);
            // 
            // txtara
            // 
            this.txtara.Location = new System.Drawing.Point(12, 12);
            this.txtara.Name = "txtara";
            this.txtara.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            this.txtara.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtara.Properties.NullValuePrompt = "Aramak İstediğiniz Fatura Bilgilerini Buraya Yazınız ...";
            this.txtara.Size = new System.Drawing.Size(521, 20);
            this.txtara.ButtonClick += new ButtonPressedEventHandler(this.txtara_ButtonClick);
            this.txtara.TextChanged += new EventHandler(this.txtAra_TextChanged);
            this.txtara.KeyDown += new KeyEventHandler(this.txtAra_KeyDown);
            // 
            // GroupControl2
            // 
            this.GroupControl2.Controls.Add(this.GridControl1);
            this.GroupControl2.Dock = DockStyle.Fill;
            this.GroupControl2.Name = "GroupControl2";
            this.GroupControl2.Text = "Liste";
            // 
            // GridControl1
            // 
            this.GridControl1.Dock = DockStyle.Fill;
            this.GridControl1.MainView = this.GridView1;
            this.GridControl1.Name = "GridControl1";
            this.GridControl1.DoubleClick += new EventHandler(this.GridControl1_DoubleClick);
            this.GridControl1.KeyDown += new KeyEventHandler(this.GridControl1_EditorKeyDown);
            // 
            // GridView1
            // 
            this.GridView1.Columns.AddRange(new GridColumn[]
            {
                Kolon("FATFISREFNO", "Ref No", 60), Kolon("FATFISTAR", "Tarih", 80), Kolon("FATFTACIKLAMA", "Fiş Tipi", 140),
                Kolon("FATFISEVRAKNO1", "Evrak No", 100), Kolon("FATFISCARKOD", "Cari Kod", 80), Kolon("CARUNVAN", "Cari Ünvan", 220),
                Kolon("FATFISGENTOPLAM", "Genel Toplam", 100)
            });
            this.GridView1.Columns["FATFISTAR"].DisplayFormat.FormatType = FormatType.DateTime;
            this.GridView1.Columns["FATFISTAR"].DisplayFormat.FormatString = "dd.MM.yyyy";
            this.GridView1.Columns["FATFISGENTOPLAM"].DisplayFormat.FormatType = FormatType.Numeric;
            this.GridView1.Columns["FATFISGENTOPLAM"].DisplayFormat.FormatString = "n2";
            this.GridView1.GridControl = this.GridControl1;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsBehavior.Editable = false;
            this.GridView1.OptionsView.ColumnAutoWidth = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.OptionsView.ShowIndicator = false;
            // 
            // FrmListFatura
            // 
            this.ClientSize = new System.Drawing.Size(899, 481);
            this.Controls.Add(this.GroupControl2);
            this.Controls.Add(this.GroupControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmListFatura";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fatura Listesi";
            this.FormClosing += new FormClosingEventHandler(this.FrmListFatura_FormClosing);
            ((ISupportInitialize)this.GridView1).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gives each column a Name of "col" plus the field, for example FATFISTAR gives
        /// colFATFISTAR. The FieldName must equal a column alias of the Liste query.
        /// </summary>
        private static GridColumn Kolon(string alan, string baslik, int genislik)
        {
            return new GridColumn() { FieldName = alan, Caption = baslik, Name = "col" + alan, Visible = true, Width = genislik };
        }

        /// <summary>
        /// The list is filled in the constructor, so the form opens with every saved invoice the user may see.
        /// Tip.Tumu lists invoices of every type.
        /// </summary>
        public FrmListFatura(bool _FormDialog, FrmListFatura.Tip _Tip)
        {
            this.Baglan = new System.Data.SqlClient.SqlConnection(ObredexCommon.Islemler.Command.Connection.ConnectionString);
            this.Result = new List<FrmListFatura.IResult>();
            this.Msg = new ObredexCommon.Obredex.Editors.Messages(ObredexCommon.Islemler.ApplicationName);
            this.InitializeComponent();
            this.FormDialog = _FormDialog;
            try
            {
                // The saved layout for this user and form name is attached before any data
                // arrives. A failure here is only reported, and the list still loads.
                new SaveRestore(ObredexCommon.Islemler.LayoutPath, ObredexCommon.Islemler.KulKod).EventObject(this.GridView1, this.Name);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
            this.Liste();
        }

        public void Liste()
        {
            try
            {
                // A connection left open by an earlier call is closed first, so the Open below
                // never runs on an already open connection.
                if (this.Baglan.State == ConnectionState.Open)
                    this.Baglan.Close();
                this.Baglan.Open();
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = this.Baglan;
                // The search text is matched against the reference number, document number, customer code and
                // title joined by spaces; '*' works as the SQL wildcard. Customers the user may not see are left out.
                string db = ObredexCommon.Islemler.SirketName;
                // The active company's database name is put in front of all three tables. The LEFT
                // JOINs keep invoices that have no type row or customer card, and for those ISNULL
                // shows the title stored on the invoice. Rows are sorted newest date first, and
                // within a date by the higher reference number first.
                command.CommandText = "SELECT FATFISREFNO, FATFISTAR, FATFTACIKLAMA, FATFISEVRAKNO1, FATFISCARKOD, ISNULL(CARUNVAN, FATFISCARUNVAN) AS CARUNVAN, FATFISGENTOPLAM\r\n" +
                    "FROM " + db + "..FATFIS LEFT JOIN " + db + "..FATFISTIP ON FATFTNO=FATFISTIPI LEFT JOIN " + db + "..CARKART ON CARKOD=FATFISCARKOD\r\n" +
                    "WHERE CAST(FATFISREFNO AS VARCHAR) + ' ' + FATFISEVRAKNO1 + ' ' + FATFISCARKOD + ' ' + ISNULL(CARUNVAN, FATFISCARUNVAN) LIKE '%' + @Ara + '%'" +
                    CariKisit.ExistsSorgu("FATFIS.FATFISCARKOD") + "\r\nORDER BY FATFISTAR DESC, FATFISREFNO DESC";
                // The text is trimmed and '*' becomes '%', so " AB*12 " becomes "AB%12" and the
                // pattern becomes '%AB%12%'. An empty box gives '%%', which matches any text.
                command.Parameters.AddWithValue("@Ara", this.txtara.Text.Trim().Replace("*", "%"));
                System.Data.DataTable dataTable = new System.Data.DataTable();
                new System.Data.SqlClient.SqlDataAdapter(command).Fill(dataTable);
                // Each call binds a new table, so the previous result is replaced, not merged.
                this.GridControl1.DataSource = dataTable;
                this.Baglan.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void GridControl1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens outside dialog mode, or when no data row is focused (the handle
                // is negative, for example on an empty grid).
                if (!this.FormDialog || this.GridView1.FocusedRowHandle < 0)
                    return;
                DataRow dataRow = this.GridView1.GetDataRow(this.GridView1.FocusedRowHandle);
                this.Result.Add(new FrmListFatura.IResult()
                {
                    FatRefNo = Conversions.ToInteger(dataRow["FATFISREFNO"])
                });
                // Setting DialogResult on a modally shown form closes it, so this line ends the
                // pick.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void FrmListFatura_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Baglan.State == ConnectionState.Open)
                this.Baglan.Close();
        }

        private void txtara_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Clearing the text raises TextChanged, which reloads the full list.
            this.txtara.Text = "";
        }

        private void GridControl1_EditorKeyDown(object sender, KeyEventArgs e)
        {
            // Enter picks the focused invoice, Escape closes, PageUp on the first row goes back to the search box.
            if (e.KeyCode == Keys.Return)
                this.GridControl1_DoubleClick(sender, e);
            else if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.Prior && this.GridView1.FocusedRowHandle == 0)
                this.txtara.Focus();
        }

        private void txtAra_TextChanged(object sender, EventArgs e)
        {
            // The editor button shows the Delete glyph while the box is empty and the Close glyph
            // once text is typed. Either glyph clears the box through txtara_ButtonClick.
            this.txtara.Properties.Buttons[0].Kind = Operators.CompareString(this.txtara.Text.Trim(), "", false) == 0 ? ButtonPredefines.Delete : ButtonPredefines.Close;
            // The list is queried again on every keystroke.
            this.Liste();
        }

        private void txtAra_KeyDown(object sender, KeyEventArgs e)
        {
            // PageDown or Down moves from the search box into the grid. This pairs with PageUp on
            // the first row, which moves back to the box.
            if (e.KeyCode == Keys.Next || e.KeyCode == Keys.Down)
                this.GridView1.Focus();
        }

        /// <summary>
        /// The chosen invoice's reference number, which FrmFatura loads.
        /// </summary>
        public class IResult
        {
            public int FatRefNo { get; set; }
        }
    }
}
