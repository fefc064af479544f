/*
 * Shows a searchable picker grid over the rows of FATFISTIP joined with FATGENFISTIP and hands the
 * row the user picks back to the caller through the Result list. Both constructors build the
 * controls and then run Liste right away, so the grid is filled before the form appears. Every
 * change to the search box runs Liste again. A double-click or Enter on a row appends an IResult
 * and sets DialogResult to OK. Key handlers move focus between the search box and the grid and
 * wrap row focus at the top and bottom. GcFlag and Iade narrow the query, and a value of 0 turns
 * that filter off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ObredexCommon;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Enums.Eta;

namespace PriveVio
{
    [DesignerGenerated]
    public class FrmFatFisTipList : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;

        [AccessedThroughProperty("GroupControl1")]
        private DevExpress.XtraEditors.GroupControl _GroupControl1;

        [AccessedThroughProperty("txtara")]
        private DevExpress.XtraEditors.ButtonEdit _txtara;

        [AccessedThroughProperty("GroupControl2")]
        private DevExpress.XtraEditors.GroupControl _GroupControl2;

        [AccessedThroughProperty("GridControl1")]
        private GridControl _GridControl1;

        [AccessedThroughProperty("GridView1")]
        private GridView _GridView1;

        [AccessedThroughProperty("GridColumn1")]
        private GridColumn _GridColumn1;

        [AccessedThroughProperty("GridColumn2")]
        private GridColumn _GridColumn2;

        [AccessedThroughProperty("GridColumn3")]
        private GridColumn _GridColumn3;

        /// <summary>
        /// One connection shared by every Liste call; Liste opens it for each query and closes it
        /// again afterwards, so it is not held open between searches.
        /// </summary>
        private System.Data.SqlClient.SqlConnection Baglan;
        /// <summary>
        /// Filled only by GridControl1_DoubleClick, which appends one entry per pick; nothing shown
        /// clears it, so callers normally read it after DialogResult is OK.
        /// </summary>
        public List<FrmFatFisTipList.IResult> Result;
        /// <summary>
        /// Cast to int and written straight into the SQL text by Liste; 0 means every FATGENFTTIP
        /// value is accepted.
        /// </summary>
        private ObredexCommon.Obredex.Enums.Eta.Gcflag GcFlag;
        /// <summary>
        /// Written into the SQL text like GcFlag; 0 means every FATGENFTIADE value is accepted.
        /// </summary>
        private int Iade;
        private ObredexCommon.Obredex.Editors.Messages Msg;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Assigning controls through their properties (this.txtara = ..., this.GridControl1 = ...)
        /// runs the property setters, which attach the event handlers, so the handlers are live as
        /// soon as each control is created here.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            EditorButtonImageOptions buttonImageOptions = new EditorButtonImageOptions();
            SerializableAppearanceObject appearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject appearanceObject4 = new SerializableAppearanceObject();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmFatFisTipList));
            this.GroupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtara = new DevExpress.XtraEditors.ButtonEdit();
            this.GroupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.GridControl1 = new GridControl();
            this.GridView1 = new GridView();
            this.GridColumn1 = new GridColumn();
            this.GridColumn2 = new GridColumn();
            this.GridColumn3 = new GridColumn();
            ((ISupportInitialize)this.GroupControl1).BeginInit();
            this.GroupControl1.SuspendLayout();
            ((ISupportInitialize)this.txtara.Properties).BeginInit();
            ((ISupportInitialize)this.GroupControl2).BeginInit();
            this.GroupControl2.SuspendLayout();
            ((ISupportInitialize)this.GridControl1).BeginInit();
            ((ISupportInitialize)this.GridView1).BeginInit();
            this.SuspendLayout();
            // 
            // GroupControl1
            // 
            this.GroupControl1.Controls.Add(this.txtara);
            this.GroupControl1.Dock = DockStyle.Top;
            this.GroupControl1.Location = new System.Drawing.Point(0, 0);
            this.GroupControl1.Name = "GroupControl1";
            this.GroupControl1.ShowCaption = false;
            this.GroupControl1.Size = new System.Drawing.Size(899, 47);
            this.GroupControl1.TabIndex = 0;
            this.GroupControl1.Text = "GroupControl1";
            // 
            // txtara
            // 
            this.txtara.Location = new System.Drawing.Point(12, 12);
            this.txtara.Name = "txtara";
            this.txtara.Properties.Buttons.AddRange(new EditorButton[1]
            {
        new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, buttonImageOptions, new KeyShortcut(Keys.Delete), appearanceObject1, appearanceObject2, appearanceObject3, appearanceObject4, "", (object) null, (SuperToolTip) null, ToolTipAnchor.Default)
            });
            this.txtara.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtara.Properties.NullValuePrompt = "Aramak İstediğini Fiş Bilgilerini Buraya Yazınız ...";
            this.txtara.Size = new System.Drawing.Size(521, 20);
            this.txtara.TabIndex = 0;
            // 
            // GroupControl2
            // 
            this.GroupControl2.CaptionImageOptions.Image = (System.Drawing.Image)resources.GetObject("GroupControl2.CaptionImageOptions.Image");
            this.GroupControl2.Controls.Add(this.GridControl1);
            this.GroupControl2.Dock = DockStyle.Fill;
            this.GroupControl2.Location = new System.Drawing.Point(0, 47);
            this.GroupControl2.Name = "GroupControl2";
            this.GroupControl2.Size = new System.Drawing.Size(899, 434);
            this.GroupControl2.TabIndex = 0;
            this.GroupControl2.Text = "Liste";
            // 
            // GridControl1
            // 
            this.GridControl1.Dock = DockStyle.Fill;
            this.GridControl1.Location = new System.Drawing.Point(2, 23);
            this.GridControl1.MainView = this.GridView1;
            this.GridControl1.Name = "GridControl1";
            this.GridControl1.Size = new System.Drawing.Size(895, 409);
            this.GridControl1.TabIndex = 1;
            this.GridControl1.ViewCollection.AddRange(new BaseView[1]
            {
        this.GridView1
            });
            // 
            // GridView1
            // 
            this.GridView1.Appearance.FocusedRow.BackColor = SystemColors.Highlight;
            this.GridView1.Appearance.FocusedRow.ForeColor = Color.White;
            this.GridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.GridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.GridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.GridView1.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.GridView1.ColumnPanelRowHeight = 25;
            this.GridView1.Columns.AddRange(new GridColumn[3]
            {
        this.GridColumn1,
        this.GridColumn2,
        this.GridColumn3
            });
            this.GridView1.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            this.GridView1.GridControl = this.GridControl1;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsBehavior.Editable = false;
            this.GridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GridView1.OptionsView.ColumnAutoWidth = false;
            this.GridView1.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.OptionsView.ShowIndicator = false;
            this.GridView1.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.GridView1.RowHeight = 25;
            // 
            // GridColumn1
            // 
            this.GridColumn1.Caption = "Fiş Tip No";
            this.GridColumn1.FieldName = "FATFTNO";
            this.GridColumn1.Name = "GridColumn1";
            this.GridColumn1.Visible = true;
            this.GridColumn1.VisibleIndex = 0;
            // 
            // GridColumn2
            // 
            this.GridColumn2.Caption = "Fiş Kodu";
            this.GridColumn2.FieldName = "FATFTKOD";
            this.GridColumn2.Name = "GridColumn2";
            this.GridColumn2.Visible = true;
            this.GridColumn2.VisibleIndex = 1;
            this.GridColumn2.Width = 202;
            // 
            // GridColumn3
            // 
            this.GridColumn3.Caption = "Açıklama";
            this.GridColumn3.FieldName = "FATFTACIKLAMA";
            this.GridColumn3.Name = "GridColumn3";
            this.GridColumn3.Visible = true;
            this.GridColumn3.VisibleIndex = 2;
            this.GridColumn3.Width = 256;
            // 
            // FrmFatFisTipList
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 481);
            this.Controls.Add(this.GroupControl2);
            this.Controls.Add(this.GroupControl1);
            this.IconOptions.Image = (System.Drawing.Image)resources.GetObject("FrmFatFisTipList.IconOptions.Image");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFatFisTipList";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fatura Fiş Tip Listesi";
            ((ISupportInitialize)this.GroupControl1).EndInit();
            this.GroupControl1.ResumeLayout(false);
            ((ISupportInitialize)this.txtara.Properties).EndInit();
            ((ISupportInitialize)this.GroupControl2).EndInit();
            this.GroupControl2.ResumeLayout(false);
            ((ISupportInitialize)this.GridControl1).EndInit();
            ((ISupportInitialize)this.GridView1).EndInit();
            this.ResumeLayout(false);
        }

        internal virtual DevExpress.XtraEditors.GroupControl GroupControl1
        {
            get
            {
                return this._GroupControl1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GroupControl1 = value;
            }
        }

        internal virtual DevExpress.XtraEditors.ButtonEdit txtara
        {
            get
            {
                return this._txtara;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Fresh delegates are built on each set; removal from the old control still works
                // because delegates compare equal by target and method.
                ButtonPressedEventHandler buttonClickHandler = new ButtonPressedEventHandler(this.txtara_ButtonClick);
                EventHandler textChangedHandler = new EventHandler(this.txtAra_TextChanged);
                KeyEventHandler keyEventHandler = new KeyEventHandler(this.txtAra_KeyDown);
                if (this._txtara != null)
                {
                    this._txtara.ButtonClick -= buttonClickHandler;
                    this._txtara.TextChanged -= textChangedHandler;
                    this._txtara.KeyDown -= keyEventHandler;
                }
                this._txtara = value;
                // Assigning null only detaches the handlers from the previous control and leaves
                // no new subscription.
                if (this._txtara == null)
                    return;
                this._txtara.ButtonClick += buttonClickHandler;
                this._txtara.TextChanged += textChangedHandler;
                this._txtara.KeyDown += keyEventHandler;
            }
        }

        internal virtual DevExpress.XtraEditors.GroupControl GroupControl2
        {
            get
            {
                return this._GroupControl2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GroupControl2 = value;
            }
        }

        internal virtual GridControl GridControl1
        {
            get
            {
                return this._GridControl1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The handler named EditorKeyDown is attached to the grid control's own KeyDown
                // event, not to an editor event.
                EventHandler doubleClickHandler = new EventHandler(this.GridControl1_DoubleClick);
                KeyEventHandler keyEventHandler = new KeyEventHandler(this.GridControl1_EditorKeyDown);
                if (this._GridControl1 != null)
                {
                    this._GridControl1.DoubleClick -= doubleClickHandler;
                    this._GridControl1.KeyDown -= keyEventHandler;
                }
                this._GridControl1 = value;
                if (this._GridControl1 == null)
                    return;
                this._GridControl1.DoubleClick += doubleClickHandler;
                this._GridControl1.KeyDown += keyEventHandler;
            }
        }

        internal virtual GridView GridView1
        {
            get
            {
                return this._GridView1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GridView1 = value;
            }
        }

        internal virtual GridColumn GridColumn1
        {
            get
            {
                return this._GridColumn1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GridColumn1 = value;
            }
        }

        internal virtual GridColumn GridColumn2
        {
            get
            {
                return this._GridColumn2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GridColumn2 = value;
            }
        }

        internal virtual GridColumn GridColumn3
        {
            get
            {
                return this._GridColumn3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GridColumn3 = value;
            }
        }

        /// <summary>
        /// Order matters here: InitializeComponent must create GridView1 and txtara before
        /// SaveRestore and Liste use them, and GcFlag and Iade are set before Liste so the first
        /// query already uses the caller's filters.
        /// </summary>
        public FrmFatFisTipList(
          ObredexCommon.Obredex.Enums.Eta.Gcflag _GcFlag,
          int _Iade)
        {
            this.FormClosing += new FormClosingEventHandler(this.FrmFatFisTipList_FormClosing);
            this.Load += new EventHandler(this.FrmFatFisTipList_Load);
            this.Baglan = new System.Data.SqlClient.SqlConnection(ObredexCommon.Islemler.Command.Connection.ConnectionString);
            this.Result = new List<FrmFatFisTipList.IResult>();
            this.Msg = new ObredexCommon.Obredex.Editors.Messages(ObredexCommon.Islemler.ApplicationName);
            this.InitializeComponent();
            this.GcFlag = _GcFlag;
            this.Iade = _Iade;
            // Registers GridView1 with SaveRestore, keyed by this form's Name together with the
            // layout path and user code from Islemler.
            new SaveRestore(ObredexCommon.Islemler.LayoutPath, ObredexCommon.Islemler.KulKod).EventObject(this.GridView1, this.Name);
            this.Liste();
        }

        /// <summary>
        /// Defaults to Gcflag.Fatura with no Iade filter. A failure while setting up is shown
        /// through Msg.Hata, and Liste still runs afterwards.
        /// </summary>
        public FrmFatFisTipList()
        {
            this.FormClosing += new FormClosingEventHandler(this.FrmFatFisTipList_FormClosing);
            this.Load += new EventHandler(this.FrmFatFisTipList_Load);
            this.Baglan = new System.Data.SqlClient.SqlConnection(ObredexCommon.Islemler.Command.Connection.ConnectionString);
            this.Result = new List<FrmFatFisTipList.IResult>();
            this.Msg = new ObredexCommon.Obredex.Editors.Messages(ObredexCommon.Islemler.ApplicationName);
            this.InitializeComponent();
            try
            {
                this.GcFlag = Gcflag.Fatura;
                this.Iade = 0;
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

        /// <summary>
        /// Rebuilds the grid data from scratch. It closes the connection if it is open, opens it,
        /// runs the query into a new DataTable and binds that table to GridControl1. Any exception
        /// closes the connection and reports through Msg.Hata, and the grid keeps its previous
        /// DataSource.
        /// </summary>
        public void Liste()
        {
            try
            {
                if (this.Baglan.State == System.Data.ConnectionState.Open)
                    this.Baglan.Close();
                this.Baglan.Open();
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = this.Baglan;
                // The search matches against the string FATFTNO, FATFTKOD and FATFTACIKLAMA joined
                // with spaces. Each CASE compares a column to itself when the flag is 0, which
                // passes for any non-NULL value, and to the flag otherwise. With GcFlag 2 the
                // clause becomes FATGENFTTIP = 2. Only FATFTONAY=1 rows appear.
                command.CommandText = "select * from " + ObredexCommon.Islemler.SirketName + "..FATFISTIP INNER JOIN " + ObredexCommon.Islemler.MasterName + "..FATGENFISTIP ON FATFTNO=FATGENFISTIP.FATGENFTNO\r\nwhere FATFTONAY=1 and CAST(FATFTNO AS VARCHAR) + ' ' + FATFTKOD + ' ' + FATFTACIKLAMA LIKE '%' + @Ara + '%'\r\nand FATGENFTTIP=case when " + Conversions.ToString((int)this.GcFlag) + "=0 then FATGENFTTIP ELSE " + Conversions.ToString((int)this.GcFlag) + " END\r\nand FATGENFTIADE=case when " + Conversions.ToString(this.Iade) + "=0 then FATGENFTIADE ELSE " + Conversions.ToString(this.Iade) + " END";
                // Trims the search text and turns every * into a SQL wildcard. Typing "AB*12"
                // gives @Ara "AB%12" and the pattern '%AB%12%', which matches "5 ABX ITEM 12". The
                // ?? fallback keeps the parameter a string, so an empty box gives '%%' and lists
                // every row that passes the other filters.
                command.Parameters.AddWithValue("@Ara", Strings.Replace(this.txtara.Text.Trim(), "*", "%", 1, -1, CompareMethod.Binary) ?? "");
                System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(command);
                System.Data.DataTable dataTable = new System.Data.DataTable();
                sqlDataAdapter.Fill(dataTable);
                this.GridControl1.DataSource = dataTable;
                // The connection is closed after Fill, so the next Liste call starts from a closed
                // connection.
                if (this.Baglan.State != System.Data.ConnectionState.Open)
                    return;
                this.Baglan.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Baglan.Close();
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Shared by the grid's double-click and the Enter key. A negative FocusedRowHandle means
        /// no data row is focused, for example when the result is empty, and then nothing is
        /// returned.
        /// </summary>
        private void GridControl1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.GridView1.FocusedRowHandle < 0)
                    return;
                DataRow dataRow = this.GridView1.GetDataRow(this.GridView1.FocusedRowHandle);
                // Conversions.ToInteger and ToString take the column values from the focused
                // DataRow. A conversion failure is caught below and reported, and no entry is
                // added.
                this.Result.Add(new FrmFatFisTipList.IResult()
                {
                    FisTipNo = Conversions.ToInteger(dataRow["FATFTNO"]),
                    FisTipKod = Conversions.ToString(dataRow["FATFTKOD"]),
                    FisTipAciklama = Conversions.ToString(dataRow["FATFTACIKLAMA"])
                });
                // When the form is shown with ShowDialog, setting DialogResult closes it. That
                // raises FormClosing, which disposes the form.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Disposes the form on every close. Result is a plain list field, so the caller can still
        /// read it afterwards.
        /// </summary>
        private void FrmFatFisTipList_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.Dispose();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Clearing Text raises TextChanged, which switches the button back to Delete and reloads
        /// the full list.
        /// </summary>
        private void txtara_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                this.txtara.Text = "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Gives keyboard navigation with wrap-around. With 10 rows, Up on handle 0 jumps to handle
        /// 9, and Down or PageDown on handle 9 jumps to handle 0. PageUp on the first row returns
        /// focus to the search box. Enter selects the row the same way a double-click does, and
        /// Escape closes the form.
        /// </summary>
        private void GridControl1_EditorKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    if (this.GridView1.FocusedRowHandle != 0)
                        return;
                    this.GridView1.FocusedRowHandle = this.GridView1.DataRowCount - 1;
                }
                else if (e.KeyCode == Keys.Prior)
                {
                    if (this.GridView1.FocusedRowHandle != 0)
                        return;
                    this.txtara.Focus();
                }
                else if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Next) && this.GridView1.FocusedRowHandle == this.GridView1.DataRowCount - 1)
                    this.GridView1.FocusedRowHandle = 0;
                else if (e.KeyCode == Keys.Return)
                    this.GridControl1_DoubleClick(sender, e);
                else if (e.KeyCode == Keys.Escape)
                    this.Close();
                else
                {
                    // Down or PageDown on any row but the last falls through to here and is left
                    // to the grid. Every other unhandled key sends focus to the search box, so
                    // typing while in the grid continues the search.
                    if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Next || (e.KeyCode == Keys.Up || e.KeyCode == Keys.Prior) || e.KeyCode == Keys.Return)
                        return;
                    this.txtara.Focus();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Runs a full database query on every keystroke. The clear button shows as Delete while
        /// the box is blank and as Close once text is present.
        /// </summary>
        private void txtAra_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Operators.CompareString(this.txtara.Text.Trim(), "", false) == 0)
                    this.txtara.Properties.Buttons[0].Kind = ButtonPredefines.Delete;
                else
                    this.txtara.Properties.Buttons[0].Kind = ButtonPredefines.Close;
                this.Liste();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Down or PageDown in the search box moves focus into the grid, which pairs with PageUp in
        /// the grid returning focus here from the first row.
        /// </summary>
        private void txtAra_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode != Keys.Next && e.KeyCode != Keys.Down)
                    return;
                this.GridView1.Focus();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.Msg.Hata(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Attached by both constructors. The list is already loaded by the time Load fires,
        /// because each constructor calls Liste.
        /// </summary>
        private void FrmFatFisTipList_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Holds one picked row as copied from the FATFTNO, FATFTKOD and FATFTACIKLAMA columns;
        /// GridControl1_DoubleClick creates one instance per selection.
        /// </summary>
        public class IResult
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _FisTipNo;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _FisTipKod;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _FisTipAciklama;

            public IResult()
            {
            }

            public int FisTipNo
            {
                get
                {
                    return this._FisTipNo;
                }
                set
                {
                    this._FisTipNo = value;
                }
            }

            public string FisTipKod
            {
                get
                {
                    return this._FisTipKod;
                }
                set
                {
                    this._FisTipKod = value;
                }
            }

            public string FisTipAciklama
            {
                get
                {
                    return this._FisTipAciklama;
                }
                set
                {
                    this._FisTipAciklama = value;
                }
            }
        }
    }
}
