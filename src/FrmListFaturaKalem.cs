/*
 * Lists invoice line records in a read-only grid. Each row is one FATHAR line left-joined to its
 * FATFIS header, so line and header columns appear together. On load the form registers layout
 * saving, fills the grid through Liste, attaches column editors and binds the salesperson lookup.
 * Activating a row by double-click, Enter or the Düzenle button does one of two things. In dialog
 * mode it appends that line to Result and closes with OK; otherwise it opens FrmFatura on the
 * line's invoice. Liste and PlasiyerGetir share the single connection Baglan, which Liste opens
 * and closes around each query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ObredexComponents;
using ObredexCommon.Obredex.Data.Eta.Repository;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Views;
using ObredexForms;

namespace PriveVio
{
    /// <summary>
    /// The form runs in one of two modes fixed at construction: a browser that opens invoices, or a
    /// picker that hands back one selected line through Result.
    /// </summary>
    public class FrmListFaturaKalem : XtraForm
    {
        /// <summary>
        /// The order matters. Load is subscribed before InitializeComponent, and Result is created
        /// up front so the row-activation handler can Add to it without a null check. FormDialog is
        /// only read later, in Load and on row activation. So although it is first reset to false
        /// and set from the argument last, the value is in place before any reader runs. The
        /// connection object is created here but not opened; Liste opens it per query.
        /// </summary>
        public FrmListFaturaKalem(bool _FormDialog)
        {
            // Load event
            Load += FrmListFaturaKalem_Load;
            FormDialog = false;
            Result = new List<IResult>();
            Baglan = new System.Data.SqlClient.SqlConnection(ObredexCommon.Islemler.Command.Connection.ConnectionString);
            InitializeComponent();
            this.FormDialog = _FormDialog;
        }

        /// <summary>
        /// One picked invoice line, built in GridControl2_DoubleClick from the focused row's
        /// FATHARREFNO, FATHARKODTIP, FATHARSTKKOD and FATHARMIKTAR columns. Callers read these
        /// from Result after the dialog returns OK.
        /// </summary>
        public class IResult
        {
            public int FatRefNo { get; set; }
            public int KodTipi { get; set; }
            public string StkKod { get; set; }
            public decimal Miktar { get; set; }
        }

        /// <summary>
        /// Owns components created with it, such as BarManager1; Dispose releases them through this
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region DesignerGenerated: GroupControl1
        private DevExpress.XtraEditors.GroupControl _GroupControl1;
        internal virtual DevExpress.XtraEditors.GroupControl GroupControl1 { get => _GroupControl1; set => _GroupControl1 = value; }
        #endregion
        #region DesignerGenerated: GridColumn32
        private GridColumn _GridColumn32;
        internal virtual GridColumn GridColumn32 { get => _GridColumn32; set => _GridColumn32 = value; }
        #endregion
        #region DesignerGenerated: GridColumn42
        private GridColumn _GridColumn42;
        internal virtual GridColumn GridColumn42 { get => _GridColumn42; set => _GridColumn42 = value; }
        #endregion
        #region DesignerGenerated: GridColumn11
        private GridColumn _GridColumn11;
        internal virtual GridColumn GridColumn11 { get => _GridColumn11; set => _GridColumn11 = value; }
        #endregion
        #region DesignerGenerated: GridColumn12
        private GridColumn _GridColumn12;
        internal virtual GridColumn GridColumn12 { get => _GridColumn12; set => _GridColumn12 = value; }
        #endregion
        #region DesignerGenerated: GridColumn13
        private GridColumn _GridColumn13;
        internal virtual GridColumn GridColumn13 { get => _GridColumn13; set => _GridColumn13 = value; }
        #endregion
        #region DesignerGenerated: GridColumn29
        private GridColumn _GridColumn29;
        internal virtual GridColumn GridColumn29 { get => _GridColumn29; set => _GridColumn29 = value; }
        #endregion
        #region DesignerGenerated: GridColumn28
        private GridColumn _GridColumn28;
        internal virtual GridColumn GridColumn28 { get => _GridColumn28; set => _GridColumn28 = value; }
        #endregion
        #region DesignerGenerated: GridColumn27
        private GridColumn _GridColumn27;
        internal virtual GridColumn GridColumn27 { get => _GridColumn27; set => _GridColumn27 = value; }
        #endregion
        #region DesignerGenerated: GridColumn26
        private GridColumn _GridColumn26;
        internal virtual GridColumn GridColumn26 { get => _GridColumn26; set => _GridColumn26 = value; }
        #endregion
        #region DesignerGenerated: GridColumn17
        private GridColumn _GridColumn17;
        internal virtual GridColumn GridColumn17 { get => _GridColumn17; set => _GridColumn17 = value; }
        #endregion
        #region DesignerGenerated: GridColumn14
        private GridColumn _GridColumn14;
        internal virtual GridColumn GridColumn14 { get => _GridColumn14; set => _GridColumn14 = value; }
        #endregion
        #region DesignerGenerated: GridColumn15
        private GridColumn _GridColumn15;
        internal virtual GridColumn GridColumn15 { get => _GridColumn15; set => _GridColumn15 = value; }
        #endregion
        #region DesignerGenerated: GridColumn16
        private GridColumn _GridColumn16;
        internal virtual GridColumn GridColumn16 { get => _GridColumn16; set => _GridColumn16 = value; }
        #endregion
        #region DesignerGenerated: GridColumn33
        private GridColumn _GridColumn33;
        internal virtual GridColumn GridColumn33 { get => _GridColumn33; set => _GridColumn33 = value; }
        #endregion
        #region DesignerGenerated: GridColumn34
        private GridColumn _GridColumn34;
        internal virtual GridColumn GridColumn34 { get => _GridColumn34; set => _GridColumn34 = value; }
        #endregion
        #region DesignerGenerated: GridColumn35
        private GridColumn _GridColumn35;
        internal virtual GridColumn GridColumn35 { get => _GridColumn35; set => _GridColumn35 = value; }
        #endregion
        #region DesignerGenerated: GridColumn36
        private GridColumn _GridColumn36;
        internal virtual GridColumn GridColumn36 { get => _GridColumn36; set => _GridColumn36 = value; }
        #endregion
        #region DesignerGenerated: GridColumn37
        private GridColumn _GridColumn37;
        internal virtual GridColumn GridColumn37 { get => _GridColumn37; set => _GridColumn37 = value; }
        #endregion
        #region DesignerGenerated: GridColumn38
        private GridColumn _GridColumn38;
        internal virtual GridColumn GridColumn38 { get => _GridColumn38; set => _GridColumn38 = value; }
        #endregion
        #region DesignerGenerated: GridColumn39
        private GridColumn _GridColumn39;
        internal virtual GridColumn GridColumn39 { get => _GridColumn39; set => _GridColumn39 = value; }
        #endregion
        #region DesignerGenerated: GridColumn40
        private GridColumn _GridColumn40;
        internal virtual GridColumn GridColumn40 { get => _GridColumn40; set => _GridColumn40 = value; }
        #endregion
        #region DesignerGenerated: GridColumn41
        private GridColumn _GridColumn41;
        internal virtual GridColumn GridColumn41 { get => _GridColumn41; set => _GridColumn41 = value; }
        #endregion
        #region DesignerGenerated: GridColumn52
        private GridColumn _GridColumn52;
        internal virtual GridColumn GridColumn52 { get => _GridColumn52; set => _GridColumn52 = value; }
        #endregion
        #region DesignerGenerated: GridColumn53
        private GridColumn _GridColumn53;
        internal virtual GridColumn GridColumn53 { get => _GridColumn53; set => _GridColumn53 = value; }
        #endregion
        #region DesignerGenerated: GridColumn55
        private GridColumn _GridColumn55;
        internal virtual GridColumn GridColumn55 { get => _GridColumn55; set => _GridColumn55 = value; }
        #endregion
        #region DesignerGenerated: GridColumn56
        private GridColumn _GridColumn56;
        internal virtual GridColumn GridColumn56 { get => _GridColumn56; set => _GridColumn56 = value; }
        #endregion
        #region DesignerGenerated: GridColumn54
        private GridColumn _GridColumn54;
        internal virtual GridColumn GridColumn54 { get => _GridColumn54; set => _GridColumn54 = value; }
        #endregion
        #region DesignerGenerated: GridColumn57
        private GridColumn _GridColumn57;
        internal virtual GridColumn GridColumn57 { get => _GridColumn57; set => _GridColumn57 = value; }
        #endregion
        #region DesignerGenerated: GridColumn58
        private GridColumn _GridColumn58;
        internal virtual GridColumn GridColumn58 { get => _GridColumn58; set => _GridColumn58 = value; }
        #endregion
        #region DesignerGenerated: GridColumn59
        private GridColumn _GridColumn59;
        internal virtual GridColumn GridColumn59 { get => _GridColumn59; set => _GridColumn59 = value; }
        #endregion
        #region DesignerGenerated: GridColumn60
        private GridColumn _GridColumn60;
        internal virtual GridColumn GridColumn60 { get => _GridColumn60; set => _GridColumn60 = value; }
        #endregion
        #region DesignerGenerated: GridColumn61
        private GridColumn _GridColumn61;
        internal virtual GridColumn GridColumn61 { get => _GridColumn61; set => _GridColumn61 = value; }
        #endregion
        #region DesignerGenerated: GridColumn62
        private GridColumn _GridColumn62;
        internal virtual GridColumn GridColumn62 { get => _GridColumn62; set => _GridColumn62 = value; }
        #endregion
        #region DesignerGenerated: GridColumn63
        private GridColumn _GridColumn63;
        internal virtual GridColumn GridColumn63 { get => _GridColumn63; set => _GridColumn63 = value; }
        #endregion
        #region DesignerGenerated: BarManager1
        private BarManager _BarManager1;
        internal virtual BarManager BarManager1 { get => _BarManager1; set => _BarManager1 = value; }
        #endregion
        #region DesignerGenerated: Bar2
        private Bar _Bar2;
        internal virtual Bar Bar2 { get => _Bar2; set => _Bar2 = value; }
        #endregion
        #region DesignerGenerated: btnYenile
        private BarButtonItem _btnYenile;
        /// <summary>
        /// The synchronized setter moves the click handler from the old item to the new one.
        /// Assigning a new item, as InitializeComponent does, leaves exactly one live subscription
        /// instead of stacking handlers. The other toolbar buttons and the grid properties below
        /// follow the same pattern.
        /// </summary>
        internal virtual BarButtonItem btnYenile
        {
            get => _btnYenile;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ItemClickEventHandler handler = btnYenile_ItemClick;
                if (_btnYenile != null)
                {
                    _btnYenile.ItemClick -= handler;
                }
                _btnYenile = value;
                if (_btnYenile != null)
                {
                    _btnYenile.ItemClick += handler;
                }
            }
        }
        #endregion
        #region DesignerGenerated: barDockControlTop
        private BarDockControl _barDockControlTop;
        internal virtual BarDockControl barDockControlTop { get => _barDockControlTop; set => _barDockControlTop = value; }
        #endregion
        #region DesignerGenerated: barDockControlBottom
        private BarDockControl _barDockControlBottom;
        internal virtual BarDockControl barDockControlBottom { get => _barDockControlBottom; set => _barDockControlBottom = value; }
        #endregion
        #region DesignerGenerated: barDockControlLeft
        private BarDockControl _barDockControlLeft;
        internal virtual BarDockControl barDockControlLeft { get => _barDockControlLeft; set => _barDockControlLeft = value; }
        #endregion
        #region DesignerGenerated: barDockControlRight
        private BarDockControl _barDockControlRight;
        internal virtual BarDockControl barDockControlRight { get => _barDockControlRight; set => _barDockControlRight = value; }
        #endregion
        #region DesignerGenerated: btnKapat
        private BarButtonItem _btnKapat;
        internal virtual BarButtonItem btnKapat
        {
            get => _btnKapat;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ItemClickEventHandler handler = btnKapat_ItemClick;
                if (_btnKapat != null)
                {
                    _btnKapat.ItemClick -= handler;
                }
                _btnKapat = value;
                if (_btnKapat != null)
                {
                    _btnKapat.ItemClick += handler;
                }
            }
        }
        #endregion
        #region DesignerGenerated: btnDuzenle
        private BarButtonItem _btnDuzenle;
        internal virtual BarButtonItem btnDuzenle
        {
            get => _btnDuzenle;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ItemClickEventHandler handler = btnDuzenle_ItemClick;
                if (_btnDuzenle != null)
                {
                    _btnDuzenle.ItemClick -= handler;
                }
                _btnDuzenle = value;
                if (_btnDuzenle != null)
                {
                    _btnDuzenle.ItemClick += handler;
                }
            }
        }
        #endregion
        #region DesignerGenerated: btnDisaVer
        private BarButtonItem _btnDisaVer;
        internal virtual BarButtonItem btnDisaVer
        {
            get => _btnDisaVer;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ItemClickEventHandler handler = btnDisaVer_ItemClick;
                if (_btnDisaVer != null)
                {
                    _btnDisaVer.ItemClick -= handler;
                }
                _btnDisaVer = value;
                if (_btnDisaVer != null)
                {
                    _btnDisaVer.ItemClick += handler;
                }
            }
        }
        #endregion
        #region DesignerGenerated: GridColumn1
        private GridColumn _GridColumn1;
        internal virtual GridColumn GridColumn1 { get => _GridColumn1; set => _GridColumn1 = value; }
        #endregion
        #region DesignerGenerated: GridColumn2
        private GridColumn _GridColumn2;
        internal virtual GridColumn GridColumn2 { get => _GridColumn2; set => _GridColumn2 = value; }
        #endregion
        #region DesignerGenerated: GridColumn3
        private GridColumn _GridColumn3;
        internal virtual GridColumn GridColumn3 { get => _GridColumn3; set => _GridColumn3 = value; }
        #endregion
        #region DesignerGenerated: GridColumn4
        private GridColumn _GridColumn4;
        internal virtual GridColumn GridColumn4 { get => _GridColumn4; set => _GridColumn4 = value; }
        #endregion
        #region DesignerGenerated: GridColumn5
        private GridColumn _GridColumn5;
        internal virtual GridColumn GridColumn5 { get => _GridColumn5; set => _GridColumn5 = value; }
        #endregion
        #region DesignerGenerated: GridColumn6
        private GridColumn _GridColumn6;
        internal virtual GridColumn GridColumn6 { get => _GridColumn6; set => _GridColumn6 = value; }
        #endregion
        #region DesignerGenerated: GridColumn7
        private GridColumn _GridColumn7;
        internal virtual GridColumn GridColumn7 { get => _GridColumn7; set => _GridColumn7 = value; }
        #endregion
        #region DesignerGenerated: GridColumn8
        private GridColumn _GridColumn8;
        internal virtual GridColumn GridColumn8 { get => _GridColumn8; set => _GridColumn8 = value; }
        #endregion
        #region DesignerGenerated: GridColumn9
        private GridColumn _GridColumn9;
        internal virtual GridColumn GridColumn9 { get => _GridColumn9; set => _GridColumn9 = value; }
        #endregion
        #region DesignerGenerated: GridColumn10
        private GridColumn _GridColumn10;
        internal virtual GridColumn GridColumn10 { get => _GridColumn10; set => _GridColumn10 = value; }
        #endregion
        #region DesignerGenerated: GridColumn18
        private GridColumn _GridColumn18;
        internal virtual GridColumn GridColumn18 { get => _GridColumn18; set => _GridColumn18 = value; }
        #endregion
        #region DesignerGenerated: GridColumn19
        private GridColumn _GridColumn19;
        internal virtual GridColumn GridColumn19 { get => _GridColumn19; set => _GridColumn19 = value; }
        #endregion
        #region DesignerGenerated: GridColumn20
        private GridColumn _GridColumn20;
        internal virtual GridColumn GridColumn20 { get => _GridColumn20; set => _GridColumn20 = value; }
        #endregion
        #region DesignerGenerated: GridColumn21
        private GridColumn _GridColumn21;
        internal virtual GridColumn GridColumn21 { get => _GridColumn21; set => _GridColumn21 = value; }
        #endregion
        #region DesignerGenerated: GridColumn22
        private GridColumn _GridColumn22;
        internal virtual GridColumn GridColumn22 { get => _GridColumn22; set => _GridColumn22 = value; }
        #endregion
        #region DesignerGenerated: GridColumn23
        private GridColumn _GridColumn23;
        internal virtual GridColumn GridColumn23 { get => _GridColumn23; set => _GridColumn23 = value; }
        #endregion
        #region DesignerGenerated: GridColumn24
        private GridColumn _GridColumn24;
        internal virtual GridColumn GridColumn24 { get => _GridColumn24; set => _GridColumn24 = value; }
        #endregion
        #region DesignerGenerated: colFATHARIPTALFLAG
        private GridColumn _colFATHARIPTALFLAG;
        internal virtual GridColumn colFATHARIPTALFLAG { get => _colFATHARIPTALFLAG; set => _colFATHARIPTALFLAG = value; }
        #endregion
        #region DesignerGenerated: RepositoryItemCheckEdit1
        private RepositoryItemCheckEdit _RepositoryItemCheckEdit1;
        internal virtual RepositoryItemCheckEdit RepositoryItemCheckEdit1 { get => _RepositoryItemCheckEdit1; set => _RepositoryItemCheckEdit1 = value; }
        #endregion
        #region DesignerGenerated: btnYeni
        private BarButtonItem _btnYeni;
        internal virtual BarButtonItem btnYeni
        {
            get => _btnYeni;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ItemClickEventHandler handler = btnYeni_ItemClick;
                if (_btnYeni != null)
                {
                    _btnYeni.ItemClick -= handler;
                }
                _btnYeni = value;
                if (_btnYeni != null)
                {
                    _btnYeni.ItemClick += handler;
                }
            }
        }
        #endregion
        #region DesignerGenerated: GridViewKalemListesi
        private GridView _GridViewKalemListesi;
        /// <summary>
        /// Assigning the view rewires RowStyle, which colours cancelled lines, and KeyDown, which
        /// handles Enter and Escape. A replaced view therefore stops driving these handlers.
        /// </summary>
        public virtual GridView GridViewKalemListesi
        {
            get => _GridViewKalemListesi;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                RowStyleEventHandler hGridViewKalemListesi_RowStyle = GridViewKalemListesi_RowStyle;
                KeyEventHandler hGridViewKalemListesi_KeyDown = GridViewKalemListesi_KeyDown;
                if (_GridViewKalemListesi != null)
                {
                    _GridViewKalemListesi.RowStyle -= hGridViewKalemListesi_RowStyle;
                    _GridViewKalemListesi.KeyDown -= hGridViewKalemListesi_KeyDown;
                }

                _GridViewKalemListesi = value;
                if (_GridViewKalemListesi != null)
                {
                    _GridViewKalemListesi.RowStyle += hGridViewKalemListesi_RowStyle;
                    _GridViewKalemListesi.KeyDown += hGridViewKalemListesi_KeyDown;
                }
            }
        }
        #endregion
        #region DesignerGenerated: GridControl2
        private GridControl _GridControl2;
        /// <summary>
        /// Double-click on the grid control is the main row-activation entry point; Enter and the
        /// Düzenle button call the same handler.
        /// </summary>
        public virtual GridControl GridControl2
        {
            get => _GridControl2;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler hGridControl2_DoubleClick = GridControl2_DoubleClick;
                if (_GridControl2 != null)
                {
                    _GridControl2.DoubleClick -= hGridControl2_DoubleClick;
                }

                _GridControl2 = value;
                if (_GridControl2 != null)
                {
                    _GridControl2.DoubleClick += hGridControl2_DoubleClick;
                }
            }
        }
        #endregion
        #region DesignerGenerated: GridColumn25
        private GridColumn _GridColumn25;
        internal virtual GridColumn GridColumn25 { get => _GridColumn25; set => _GridColumn25 = value; }
        #endregion
        #region DesignerGenerated: colFATFISULKE
        private GridColumn _colFATFISULKE;
        internal virtual GridColumn colFATFISULKE { get => _colFATFISULKE; set => _colFATFISULKE = value; }
        #endregion
        #region DesignerGenerated: colFATFISIL
        private GridColumn _colFATFISIL;
        internal virtual GridColumn colFATFISIL { get => _colFATFISIL; set => _colFATFISIL = value; }
        #endregion
        #region DesignerGenerated: colFATFISILCE
        private GridColumn _colFATFISILCE;
        internal virtual GridColumn colFATFISILCE { get => _colFATFISILCE; set => _colFATFISILCE = value; }
        #endregion
        #region DesignerGenerated: secPlasiyer
        private RepositoryItemLookUpEdit _secPlasiyer;
        internal virtual RepositoryItemLookUpEdit secPlasiyer { get => _secPlasiyer; set => _secPlasiyer = value; }
        #endregion

        #region Dispose
        /// <summary>
        /// Only the components container is released here; the base class disposes the child
        /// controls added to the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds the layout between BeginInit/EndInit so the grid and bar manager apply settings
        /// in one batch. Column FieldNames must match columns returned by Liste's query, including
        /// FATHARIADE2, FATHARIPTALFLAG2 and FATTIP, which exist only as aliases there. The two
        /// flag aliases use toggle editors. Footer summaries count FATHARKODTIP and sum quantities
        /// and amounts. GridColumn37 and GridColumn38 never set Visible, so they start hidden. F5
        /// triggers Yenile and Escape triggers Kapat. The Plasiyer column's lookup gets its data
        /// later, in PlasiyerGetir.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmListFaturaKalem));
            GroupControl1 = new DevExpress.XtraEditors.GroupControl();
            GridControl2 = new DevExpress.XtraGrid.GridControl();
            GridViewKalemListesi = new DevExpress.XtraGrid.Views.Grid.GridView();
            GridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn42 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn34 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn35 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn36 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn37 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn38 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn39 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn40 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn41 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn52 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn53 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn55 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn56 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn54 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn57 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn58 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn59 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn60 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn61 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn62 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn63 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            RepositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            GridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            colFATHARIPTALFLAG = new DevExpress.XtraGrid.Columns.GridColumn();
            GridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            colFATFISULKE = new DevExpress.XtraGrid.Columns.GridColumn();
            colFATFISIL = new DevExpress.XtraGrid.Columns.GridColumn();
            colFATFISILCE = new DevExpress.XtraGrid.Columns.GridColumn();
            secPlasiyer = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            BarManager1 = new DevExpress.XtraBars.BarManager(components);
            Bar2 = new DevExpress.XtraBars.Bar();
            btnYeni = new DevExpress.XtraBars.BarButtonItem();
            btnDuzenle = new DevExpress.XtraBars.BarButtonItem();
            btnYenile = new DevExpress.XtraBars.BarButtonItem();
            btnDisaVer = new DevExpress.XtraBars.BarButtonItem();
            btnKapat = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)GroupControl1).BeginInit();
            GroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridControl2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridViewKalemListesi).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)secPlasiyer).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BarManager1).BeginInit();
            SuspendLayout();
            // 
            // GroupControl1
            // 
            GroupControl1.CaptionImageOptions.Image = (System.Drawing.Image)resources.GetObject("GroupControl1.CaptionImageOptions.Image");
            GroupControl1.Controls.Add(GridControl2);
            GroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            GroupControl1.Location = new System.Drawing.Point(0, 28);
            GroupControl1.Name = "GroupControl1";
            GroupControl1.Size = new System.Drawing.Size(1382, 660);
            GroupControl1.TabIndex = 0;
            GroupControl1.Text = "Fatura Kalem Listesi";
            // 
            // GridControl2
            // 
            GridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            GridControl2.Location = new System.Drawing.Point(2, 27);
            GridControl2.MainView = GridViewKalemListesi;
            GridControl2.Name = "GridControl2";
            GridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { RepositoryItemCheckEdit1, secPlasiyer });
            GridControl2.Size = new System.Drawing.Size(1378, 631);
            GridControl2.TabIndex = 1;
            GridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { GridViewKalemListesi });
            // 
            // GridViewKalemListesi
            // 
            GridViewKalemListesi.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Navy;
            GridViewKalemListesi.Appearance.HeaderPanel.Options.UseForeColor = true;
            GridViewKalemListesi.Appearance.HeaderPanel.Options.UseTextOptions = true;
            GridViewKalemListesi.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            GridViewKalemListesi.ColumnPanelRowHeight = 35;
            GridViewKalemListesi.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { GridColumn32, GridColumn42, GridColumn11, GridColumn12, GridColumn13, GridColumn29, GridColumn28, GridColumn27, GridColumn26, GridColumn17, GridColumn14, GridColumn15, GridColumn16, GridColumn33, GridColumn34, GridColumn35, GridColumn36, GridColumn37, GridColumn38, GridColumn39, GridColumn40, GridColumn41, GridColumn52, GridColumn53, GridColumn55, GridColumn56, GridColumn54, GridColumn57, GridColumn58, GridColumn59, GridColumn60, GridColumn61, GridColumn62, GridColumn63, GridColumn1, GridColumn2, GridColumn3, GridColumn4, GridColumn5, GridColumn6, GridColumn7, GridColumn8, GridColumn9, GridColumn10, GridColumn18, GridColumn19, GridColumn20, GridColumn21, GridColumn22, GridColumn23, GridColumn24, colFATHARIPTALFLAG, GridColumn25, colFATFISULKE, colFATFISIL, colFATFISILCE });
            GridViewKalemListesi.GridControl = GridControl2;
            GridViewKalemListesi.IndicatorWidth = 40;
            GridViewKalemListesi.Name = "GridViewKalemListesi";
            GridViewKalemListesi.OptionsBehavior.Editable = false;
            GridViewKalemListesi.OptionsView.ColumnAutoWidth = false;
            GridViewKalemListesi.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            GridViewKalemListesi.OptionsView.ShowFooter = true;
            GridViewKalemListesi.OptionsView.ShowGroupPanel = false;
            // 
            // GridColumn32
            // 
            GridColumn32.Caption = "Barkod";
            GridColumn32.FieldName = "FATHARBARKOD";
            GridColumn32.Name = "GridColumn32";
            GridColumn32.Visible = true;
            GridColumn32.VisibleIndex = 41;
            GridColumn32.Width = 133;
            // 
            // GridColumn42
            // 
            GridColumn42.Caption = "Kod Tipi";
            GridColumn42.FieldName = "FATHARKODTIP";
            GridColumn42.Name = "GridColumn42";
            GridColumn42.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "FATHARKODTIP", "{0:n0}") });
            GridColumn42.Visible = true;
            GridColumn42.VisibleIndex = 11;
            GridColumn42.Width = 92;
            // 
            // GridColumn11
            // 
            GridColumn11.Caption = "Ürün Kodu";
            GridColumn11.FieldName = "FATHARSTKKOD";
            GridColumn11.Name = "GridColumn11";
            GridColumn11.Visible = true;
            GridColumn11.VisibleIndex = 12;
            GridColumn11.Width = 111;
            // 
            // GridColumn12
            // 
            GridColumn12.Caption = "Ürün Cinsi";
            GridColumn12.FieldName = "FATHARSTKCINS";
            GridColumn12.Name = "GridColumn12";
            GridColumn12.Visible = true;
            GridColumn12.VisibleIndex = 13;
            GridColumn12.Width = 246;
            // 
            // GridColumn13
            // 
            GridColumn13.Caption = "Miktar";
            GridColumn13.DisplayFormat.FormatString = "n4";
            GridColumn13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn13.FieldName = "FATHARMIKTAR";
            GridColumn13.GroupFormat.FormatString = "n4";
            GridColumn13.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn13.Name = "GridColumn13";
            GridColumn13.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATHARMIKTAR", "{0:n4}") });
            GridColumn13.Visible = true;
            GridColumn13.VisibleIndex = 17;
            // 
            // GridColumn29
            // 
            GridColumn29.Caption = "Miktar 2";
            GridColumn29.DisplayFormat.FormatString = "n4";
            GridColumn29.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn29.FieldName = "FATHARMIKTAR2";
            GridColumn29.GroupFormat.FormatString = "n4";
            GridColumn29.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn29.Name = "GridColumn29";
            GridColumn29.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATHARMIKTAR2", "{0:n4}") });
            GridColumn29.Visible = true;
            GridColumn29.VisibleIndex = 18;
            // 
            // GridColumn28
            // 
            GridColumn28.Caption = "Miktar 3";
            GridColumn28.DisplayFormat.FormatString = "n4";
            GridColumn28.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn28.FieldName = "FATHARMIKTAR3";
            GridColumn28.GroupFormat.FormatString = "n4";
            GridColumn28.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn28.Name = "GridColumn28";
            GridColumn28.Visible = true;
            GridColumn28.VisibleIndex = 19;
            // 
            // GridColumn27
            // 
            GridColumn27.Caption = "Miktar 4";
            GridColumn27.DisplayFormat.FormatString = "n4";
            GridColumn27.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn27.FieldName = "FATHARMIKTAR4";
            GridColumn27.GroupFormat.FormatString = "n4";
            GridColumn27.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn27.Name = "GridColumn27";
            GridColumn27.Visible = true;
            GridColumn27.VisibleIndex = 20;
            // 
            // GridColumn26
            // 
            GridColumn26.Caption = "Miktar 5";
            GridColumn26.DisplayFormat.FormatString = "n4";
            GridColumn26.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn26.FieldName = "FATHARMIKTAR5";
            GridColumn26.GroupFormat.FormatString = "n4";
            GridColumn26.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn26.Name = "GridColumn26";
            GridColumn26.Visible = true;
            GridColumn26.VisibleIndex = 21;
            // 
            // GridColumn17
            // 
            GridColumn17.Caption = "Net Fiyat";
            GridColumn17.DisplayFormat.FormatString = "N2";
            GridColumn17.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn17.FieldName = "FATHARNETFIYAT";
            GridColumn17.GroupFormat.FormatString = "n2";
            GridColumn17.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn17.Name = "GridColumn17";
            GridColumn17.Visible = true;
            GridColumn17.VisibleIndex = 25;
            // 
            // GridColumn14
            // 
            GridColumn14.Caption = "Fiyat";
            GridColumn14.DisplayFormat.FormatString = "n2";
            GridColumn14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn14.FieldName = "FATHARFIYAT";
            GridColumn14.GroupFormat.FormatString = "n2";
            GridColumn14.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn14.Name = "GridColumn14";
            GridColumn14.Visible = true;
            GridColumn14.VisibleIndex = 22;
            // 
            // GridColumn15
            // 
            GridColumn15.Caption = "Tutar";
            GridColumn15.DisplayFormat.FormatString = "n2";
            GridColumn15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn15.FieldName = "FATHARTUTAR";
            GridColumn15.GroupFormat.FormatString = "n2";
            GridColumn15.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn15.Name = "GridColumn15";
            GridColumn15.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATHARTUTAR", "{0:n2}") });
            GridColumn15.Visible = true;
            GridColumn15.VisibleIndex = 23;
            // 
            // GridColumn16
            // 
            GridColumn16.Caption = "Kdv (%)";
            GridColumn16.DisplayFormat.FormatString = "N0";
            GridColumn16.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn16.FieldName = "FATHARKDVYUZ";
            GridColumn16.GroupFormat.FormatString = "n0";
            GridColumn16.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn16.Name = "GridColumn16";
            GridColumn16.Visible = true;
            GridColumn16.VisibleIndex = 24;
            // 
            // GridColumn33
            // 
            GridColumn33.Caption = "Net Tutar";
            GridColumn33.DisplayFormat.FormatString = "N2";
            GridColumn33.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn33.FieldName = "FATHARNETTUTAR";
            GridColumn33.GroupFormat.FormatString = "n2";
            GridColumn33.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn33.Name = "GridColumn33";
            GridColumn33.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATHARNETTUTAR", "{0:N2}") });
            GridColumn33.Visible = true;
            GridColumn33.VisibleIndex = 26;
            // 
            // GridColumn34
            // 
            GridColumn34.Caption = "İsk. 1 (%)";
            GridColumn34.DisplayFormat.FormatString = "n2";
            GridColumn34.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn34.FieldName = "FATHARISKYUZ1";
            GridColumn34.GroupFormat.FormatString = "n2";
            GridColumn34.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn34.Name = "GridColumn34";
            GridColumn34.Visible = true;
            GridColumn34.VisibleIndex = 29;
            // 
            // GridColumn35
            // 
            GridColumn35.Caption = "İsk. 2 (%)";
            GridColumn35.DisplayFormat.FormatString = "n2";
            GridColumn35.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn35.FieldName = "FATHARISKYUZ2";
            GridColumn35.GroupFormat.FormatString = "n2";
            GridColumn35.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn35.Name = "GridColumn35";
            GridColumn35.Visible = true;
            GridColumn35.VisibleIndex = 30;
            // 
            // GridColumn36
            // 
            GridColumn36.Caption = "İsk. 3 (%)";
            GridColumn36.DisplayFormat.FormatString = "n2";
            GridColumn36.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn36.FieldName = "FATHARISKYUZ3";
            GridColumn36.GroupFormat.FormatString = "n2";
            GridColumn36.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn36.Name = "GridColumn36";
            GridColumn36.Visible = true;
            GridColumn36.VisibleIndex = 31;
            // 
            // GridColumn37
            // 
            GridColumn37.Caption = "İsk. 4 (%)";
            GridColumn37.DisplayFormat.FormatString = "n2";
            GridColumn37.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn37.FieldName = "FATHARISKYUZ4";
            GridColumn37.GroupFormat.FormatString = "n2";
            GridColumn37.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn37.Name = "GridColumn37";
            // 
            // GridColumn38
            // 
            GridColumn38.Caption = "İsk. 5 (%)";
            GridColumn38.DisplayFormat.FormatString = "n2";
            GridColumn38.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn38.FieldName = "FATHARISKYUZ5";
            GridColumn38.GroupFormat.FormatString = "n2";
            GridColumn38.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn38.Name = "GridColumn38";
            // 
            // GridColumn39
            // 
            GridColumn39.Caption = "En (mm)";
            GridColumn39.DisplayFormat.FormatString = "N4";
            GridColumn39.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn39.FieldName = "FATHAREBTEN";
            GridColumn39.GroupFormat.FormatString = "n4";
            GridColumn39.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn39.Name = "GridColumn39";
            GridColumn39.Visible = true;
            GridColumn39.VisibleIndex = 14;
            // 
            // GridColumn40
            // 
            GridColumn40.Caption = "Boy (mm)";
            GridColumn40.DisplayFormat.FormatString = "n4";
            GridColumn40.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn40.FieldName = "FATHAREBTBOY";
            GridColumn40.GroupFormat.FormatString = "n4";
            GridColumn40.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn40.Name = "GridColumn40";
            GridColumn40.Visible = true;
            GridColumn40.VisibleIndex = 15;
            // 
            // GridColumn41
            // 
            GridColumn41.Caption = "Kalınlık (mm)";
            GridColumn41.DisplayFormat.FormatString = "n4";
            GridColumn41.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn41.FieldName = "FATHAREBTYUK";
            GridColumn41.GroupFormat.FormatString = "n4";
            GridColumn41.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn41.Name = "GridColumn41";
            GridColumn41.Visible = true;
            GridColumn41.VisibleIndex = 16;
            // 
            // GridColumn52
            // 
            GridColumn52.Caption = "Depo Kodu";
            GridColumn52.FieldName = "FATHARDEPOKOD";
            GridColumn52.Name = "GridColumn52";
            GridColumn52.Visible = true;
            GridColumn52.VisibleIndex = 39;
            // 
            // GridColumn53
            // 
            GridColumn53.Caption = "Parti No";
            GridColumn53.FieldName = "FATHARPARTINO";
            GridColumn53.Name = "GridColumn53";
            GridColumn53.Visible = true;
            GridColumn53.VisibleIndex = 40;
            // 
            // GridColumn55
            // 
            GridColumn55.Caption = "Benzer Kod";
            GridColumn55.FieldName = "FATHARBENZERKOD";
            GridColumn55.Name = "GridColumn55";
            GridColumn55.Visible = true;
            GridColumn55.VisibleIndex = 42;
            // 
            // GridColumn56
            // 
            GridColumn56.Caption = "Özdeş Kod";
            GridColumn56.FieldName = "FATHAROZDESKOD";
            GridColumn56.Name = "GridColumn56";
            GridColumn56.Visible = true;
            GridColumn56.VisibleIndex = 43;
            // 
            // GridColumn54
            // 
            GridColumn54.Caption = "Masraf Merkezi";
            GridColumn54.FieldName = "FATHARMASMER";
            GridColumn54.Name = "GridColumn54";
            GridColumn54.Visible = true;
            GridColumn54.VisibleIndex = 44;
            // 
            // GridColumn57
            // 
            GridColumn57.Caption = "Açıklama";
            GridColumn57.FieldName = "FATHARACIKLAMA";
            GridColumn57.Name = "GridColumn57";
            GridColumn57.Visible = true;
            GridColumn57.VisibleIndex = 45;
            // 
            // GridColumn58
            // 
            GridColumn58.Caption = "Açıklama 1";
            GridColumn58.FieldName = "FATHARACIKLAMA1";
            GridColumn58.Name = "GridColumn58";
            GridColumn58.Visible = true;
            GridColumn58.VisibleIndex = 46;
            // 
            // GridColumn59
            // 
            GridColumn59.Caption = "Açıklama 2";
            GridColumn59.FieldName = "FATHARACIKLAMA2";
            GridColumn59.Name = "GridColumn59";
            GridColumn59.Visible = true;
            GridColumn59.VisibleIndex = 47;
            // 
            // GridColumn60
            // 
            GridColumn60.Caption = "Açıklama 3";
            GridColumn60.FieldName = "FATHARACIKLAMA3";
            GridColumn60.Name = "GridColumn60";
            GridColumn60.Visible = true;
            GridColumn60.VisibleIndex = 48;
            // 
            // GridColumn61
            // 
            GridColumn61.Caption = "Tevkifat Kodu";
            GridColumn61.FieldName = "FATHAREKCHAR1";
            GridColumn61.Name = "GridColumn61";
            GridColumn61.Visible = true;
            GridColumn61.VisibleIndex = 49;
            // 
            // GridColumn62
            // 
            GridColumn62.Caption = "Kdv Tutarı";
            GridColumn62.DisplayFormat.FormatString = "n2";
            GridColumn62.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn62.FieldName = "FATHARKDVTUTAR";
            GridColumn62.GroupFormat.FormatString = "n2";
            GridColumn62.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn62.Name = "GridColumn62";
            GridColumn62.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATHARKDVTUTAR", "{0:n2}") });
            GridColumn62.Visible = true;
            GridColumn62.VisibleIndex = 27;
            // 
            // GridColumn63
            // 
            GridColumn63.Caption = "Kdv Matrahı";
            GridColumn63.DisplayFormat.FormatString = "n2";
            GridColumn63.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn63.FieldName = "FATHARKDVMATRAH";
            GridColumn63.GroupFormat.FormatString = "n2";
            GridColumn63.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn63.Name = "GridColumn63";
            GridColumn63.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FATHARKDVMATRAH", "{0:n2}") });
            GridColumn63.Visible = true;
            GridColumn63.VisibleIndex = 28;
            // 
            // GridColumn1
            // 
            GridColumn1.Caption = "Alış / Satış";
            GridColumn1.FieldName = "FATHARGCFLAG";
            GridColumn1.Name = "GridColumn1";
            GridColumn1.Visible = true;
            GridColumn1.VisibleIndex = 50;
            // 
            // GridColumn2
            // 
            GridColumn2.Caption = "Iade Mi ?";
            GridColumn2.ColumnEdit = RepositoryItemCheckEdit1;
            GridColumn2.FieldName = "FATHARIADE2";
            GridColumn2.Name = "GridColumn2";
            GridColumn2.Visible = true;
            GridColumn2.VisibleIndex = 10;
            // 
            // RepositoryItemCheckEdit1
            // 
            RepositoryItemCheckEdit1.AutoHeight = false;
            RepositoryItemCheckEdit1.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgToggle3;
            RepositoryItemCheckEdit1.Name = "RepositoryItemCheckEdit1";
            // 
            // GridColumn3
            // 
            GridColumn3.Caption = "Fiş Tipi";
            GridColumn3.FieldName = "FATHARTIPI";
            GridColumn3.Name = "GridColumn3";
            GridColumn3.Visible = true;
            GridColumn3.VisibleIndex = 4;
            // 
            // GridColumn4
            // 
            GridColumn4.Caption = "Fiş Cinsi";
            GridColumn4.FieldName = "FATTIP";
            GridColumn4.Name = "GridColumn4";
            GridColumn4.Visible = true;
            GridColumn4.VisibleIndex = 5;
            // 
            // GridColumn5
            // 
            GridColumn5.Caption = "Cari Ünvan";
            GridColumn5.FieldName = "FATFISCARUNVAN";
            GridColumn5.Name = "GridColumn5";
            GridColumn5.Visible = true;
            GridColumn5.VisibleIndex = 2;
            // 
            // GridColumn6
            // 
            GridColumn6.Caption = "Cari Kod";
            GridColumn6.FieldName = "FATFISCARKOD";
            GridColumn6.Name = "GridColumn6";
            GridColumn6.Visible = true;
            GridColumn6.VisibleIndex = 1;
            // 
            // GridColumn7
            // 
            GridColumn7.Caption = "Vade Tarihi";
            GridColumn7.FieldName = "FATFISVADETAR";
            GridColumn7.Name = "GridColumn7";
            GridColumn7.Visible = true;
            GridColumn7.VisibleIndex = 3;
            // 
            // GridColumn8
            // 
            GridColumn8.Caption = "Fatura No";
            GridColumn8.FieldName = "FATFISEVRAKNO1";
            GridColumn8.Name = "GridColumn8";
            GridColumn8.Visible = true;
            GridColumn8.VisibleIndex = 6;
            // 
            // GridColumn9
            // 
            GridColumn9.Caption = "Bilgi İşlem No";
            GridColumn9.FieldName = "FATFISEVRAKNO2";
            GridColumn9.Name = "GridColumn9";
            GridColumn9.Visible = true;
            GridColumn9.VisibleIndex = 7;
            // 
            // GridColumn10
            // 
            GridColumn10.Caption = "İrsaliye No";
            GridColumn10.FieldName = "FATFISIRSNO";
            GridColumn10.Name = "GridColumn10";
            GridColumn10.Visible = true;
            GridColumn10.VisibleIndex = 8;
            // 
            // GridColumn18
            // 
            GridColumn18.Caption = "Muhasebe Kodu";
            GridColumn18.FieldName = "FATHARMUHKOD";
            GridColumn18.Name = "GridColumn18";
            GridColumn18.Visible = true;
            GridColumn18.VisibleIndex = 38;
            // 
            // GridColumn19
            // 
            GridColumn19.Caption = "Döviz Kodu";
            GridColumn19.FieldName = "FATHARDOVKOD";
            GridColumn19.Name = "GridColumn19";
            GridColumn19.Visible = true;
            GridColumn19.VisibleIndex = 32;
            // 
            // GridColumn20
            // 
            GridColumn20.Caption = "Döviz Kuru";
            GridColumn20.DisplayFormat.FormatString = "n2";
            GridColumn20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn20.FieldName = "FATHARDOVKUR";
            GridColumn20.GroupFormat.FormatString = "n2";
            GridColumn20.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn20.Name = "GridColumn20";
            GridColumn20.Visible = true;
            GridColumn20.VisibleIndex = 34;
            // 
            // GridColumn21
            // 
            GridColumn21.Caption = "Döviz Tutarı";
            GridColumn21.DisplayFormat.FormatString = "n2";
            GridColumn21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn21.FieldName = "FATHARDOVTUTAR";
            GridColumn21.GroupFormat.FormatString = "n2";
            GridColumn21.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn21.Name = "GridColumn21";
            GridColumn21.Visible = true;
            GridColumn21.VisibleIndex = 36;
            // 
            // GridColumn22
            // 
            GridColumn22.Caption = "Döviz Fiyatı";
            GridColumn22.DisplayFormat.FormatString = "n2";
            GridColumn22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn22.FieldName = "FATHARDOVFIYAT";
            GridColumn22.GroupFormat.FormatString = "n2";
            GridColumn22.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridColumn22.Name = "GridColumn22";
            GridColumn22.Visible = true;
            GridColumn22.VisibleIndex = 35;
            // 
            // GridColumn23
            // 
            GridColumn23.Caption = "Döviz Türü";
            GridColumn23.FieldName = "FATHARDOVTUR";
            GridColumn23.Name = "GridColumn23";
            GridColumn23.Visible = true;
            GridColumn23.VisibleIndex = 33;
            // 
            // GridColumn24
            // 
            GridColumn24.Caption = "Fatura Tarihi";
            GridColumn24.FieldName = "FATHARTAR";
            GridColumn24.Name = "GridColumn24";
            GridColumn24.Visible = true;
            GridColumn24.VisibleIndex = 0;
            GridColumn24.Width = 82;
            // 
            // colFATHARIPTALFLAG
            // 
            colFATHARIPTALFLAG.Caption = "İptal Mi ?";
            colFATHARIPTALFLAG.ColumnEdit = RepositoryItemCheckEdit1;
            colFATHARIPTALFLAG.FieldName = "FATHARIPTALFLAG2";
            colFATHARIPTALFLAG.Name = "colFATHARIPTALFLAG";
            colFATHARIPTALFLAG.Visible = true;
            colFATHARIPTALFLAG.VisibleIndex = 9;
            // 
            // GridColumn25
            // 
            GridColumn25.Caption = "Plasiyer";
            GridColumn25.ColumnEdit = secPlasiyer;
            GridColumn25.FieldName = "FATFISSATKOD";
            GridColumn25.Name = "GridColumn25";
            GridColumn25.Visible = true;
            GridColumn25.VisibleIndex = 37;
            // 
            // colFATFISULKE
            // 
            colFATFISULKE.Caption = "Ülke";
            colFATFISULKE.FieldName = "FATFISULKE";
            colFATFISULKE.Name = "colFATFISULKE";
            colFATFISULKE.Visible = true;
            colFATFISULKE.VisibleIndex = 51;
            colFATFISULKE.Width = 90;
            // 
            // colFATFISIL
            // 
            colFATFISIL.Caption = "İl";
            colFATFISIL.FieldName = "FATFISIL";
            colFATFISIL.Name = "colFATFISIL";
            colFATFISIL.Visible = true;
            colFATFISIL.VisibleIndex = 52;
            colFATFISIL.Width = 90;
            // 
            // colFATFISILCE
            // 
            colFATFISILCE.Caption = "İlçe";
            colFATFISILCE.FieldName = "FATFISILCE";
            colFATFISILCE.Name = "colFATFISILCE";
            colFATFISILCE.Visible = true;
            colFATFISILCE.VisibleIndex = 53;
            colFATFISILCE.Width = 90;
            // 
            // secPlasiyer
            // 
            secPlasiyer.AutoHeight = false;
            secPlasiyer.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            secPlasiyer.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SATPLSKOD", "Plasiyer Kodu"), new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SATPLSUNVAN", "Plasiyer Unvan") });
            secPlasiyer.Name = "secPlasiyer";
            // 
            // BarManager1
            // 
            BarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { Bar2 });
            BarManager1.DockControls.Add(barDockControlTop);
            BarManager1.DockControls.Add(barDockControlBottom);
            BarManager1.DockControls.Add(barDockControlLeft);
            BarManager1.DockControls.Add(barDockControlRight);
            BarManager1.Form = this;
            BarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnYenile, btnKapat, btnDuzenle, btnDisaVer, btnYeni });
            BarManager1.MaxItemId = 5;
            // 
            // Bar2
            // 
            Bar2.DockCol = 0;
            Bar2.DockRow = 0;
            Bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            Bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnYeni, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnDuzenle, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnYenile, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnDisaVer, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnKapat, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
            Bar2.OptionsBar.AllowQuickCustomization = false;
            Bar2.OptionsBar.DrawDragBorder = false;
            Bar2.OptionsBar.MultiLine = true;
            Bar2.OptionsBar.UseWholeRow = true;
            // 
            // btnYeni
            // 
            btnYeni.Caption = "Yeni";
            btnYeni.Id = 4;
            btnYeni.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnYeni.ImageOptions.Image");
            btnYeni.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnYeni.ImageOptions.LargeImage");
            btnYeni.Name = "btnYeni";
            // 
            // btnDuzenle
            // 
            btnDuzenle.Caption = "Düzenle";
            btnDuzenle.Id = 2;
            btnDuzenle.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnDuzenle.ImageOptions.Image");
            btnDuzenle.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnDuzenle.ImageOptions.LargeImage");
            btnDuzenle.Name = "btnDuzenle";
            // 
            // btnYenile
            // 
            btnYenile.Caption = "Yenile";
            btnYenile.Id = 0;
            btnYenile.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnYenile.ImageOptions.Image");
            btnYenile.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnYenile.ImageOptions.LargeImage");
            btnYenile.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            btnYenile.Name = "btnYenile";
            // 
            // btnDisaVer
            // 
            btnDisaVer.Caption = "Dışa Ver";
            btnDisaVer.Id = 3;
            btnDisaVer.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnDisaVer.ImageOptions.Image");
            btnDisaVer.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnDisaVer.ImageOptions.LargeImage");
            btnDisaVer.Name = "btnDisaVer";
            // 
            // btnKapat
            // 
            btnKapat.Caption = "Kapat";
            btnKapat.Id = 1;
            btnKapat.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnKapat.ImageOptions.Image");
            btnKapat.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnKapat.ImageOptions.LargeImage");
            btnKapat.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Escape);
            btnKapat.Name = "btnKapat";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = BarManager1;
            barDockControlTop.Size = new System.Drawing.Size(1382, 28);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 688);
            barDockControlBottom.Manager = BarManager1;
            barDockControlBottom.Size = new System.Drawing.Size(1382, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 28);
            barDockControlLeft.Manager = BarManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 660);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1382, 28);
            barDockControlRight.Manager = BarManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 660);
            // 
            // FrmListFaturaKalem
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1382, 688);
            Controls.Add(GroupControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.Image = (System.Drawing.Image)resources.GetObject("FrmListFaturaKalem.IconOptions.Image");
            Name = "FrmListFaturaKalem";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Fatura Kalem Listesi";
            ((System.ComponentModel.ISupportInitialize)GroupControl1).EndInit();
            GroupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)GridControl2).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridViewKalemListesi).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)secPlasiyer).EndInit();
            ((System.ComponentModel.ISupportInitialize)BarManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        /// <summary>
        /// When true, the toolbar is hidden on load and row activation returns the line through
        /// Result instead of opening the invoice.
        /// </summary>
        private bool FormDialog;
        /// <summary>
        /// Accumulates picked lines. Each activation in dialog mode adds one entry; nothing here
        /// clears it.
        /// </summary>
        public List<IResult> Result;
        /// <summary>
        /// Every handler in this form catches its exceptions and passes them to Msg.Hata, so
        /// failures do not propagate to the caller.
        /// </summary>
        private ObredexCommon.Obredex.Editors.Messages Msg = new ObredexCommon.Obredex.Editors.Messages(ObredexCommon.Islemler.ApplicationName);
        /// <summary>
        /// Shared by Liste and PlasiyerGetir; each leaves it closed when it finishes.
        /// </summary>
        private System.Data.SqlClient.SqlConnection Baglan;

        /// <summary>
        /// Steps run in order inside one try. An exception in any step skips the remaining ones,
        /// for example the column editors and the salesperson lookup.
        /// </summary>
        private void FrmListFaturaKalem_Load(object sender, EventArgs e)
        {
            try
            {
                var save = new ObredexCommon.Obredex.Editors.SaveRestore(ObredexCommon.Islemler.LayoutPath, ObredexCommon.Islemler.KulKod);
                save.EventObject(GridViewKalemListesi, this.Name);

                ObredexCommon.Obredex.Views.Grid grid = new ObredexCommon.Obredex.Views.Grid(this.GridViewKalemListesi, this.BarManager1);
                // grid.ListeAyar is given 45 and true; the layout restore above is registered before
                // the data is loaded.
                grid.ListeAyar(45, true);
                // In dialog mode the toolbar is hidden, so row activation by double-click or
                // Enter, and Escape, are the ways left to act on the form.
                if(FormDialog)
                    Bar2.Visible = false;

                Liste();

                // The editors are assigned after the data is bound. They replace whatever editor
                // these columns had: the Kod Tipi column (FATHARKODTIP) and the Alış / Satış
                // column (FATHARGCFLAG).
                GridColumn42.ColumnEdit = new KodTipGrid();
                GridColumn1.ColumnEdit = new GcFlagGrid();

                PlasiyerGetir();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Public so it can be called again to reload. Each call builds a new DataTable and
        /// replaces the grid's DataSource, so earlier rows are discarded rather than merged.
        /// </summary>
        public void Liste()
        {
            try
            {
                // The shared connection is closed first so Open never fails on an already open
                // connection. It is closed again after Fill, or when an exception occurs.
                if (Baglan.State == ConnectionState.Open) Baglan.Close();
                Baglan.Open();

                System.Data.SqlClient.SqlCommand SQLCommand = new System.Data.SqlClient.SqlCommand();
                SQLCommand.Connection = Baglan;

                // SELECT * brings both FATHAR and FATFIS columns. The subquery adds the slip type
                // description as FATTIP, and the casts expose FATHARIADE and FATHARIPTALFLAG as
                // BIT aliases for the toggle columns. Every table name is prefixed with the
                // database named by SirketName. WHERE 1=1 keeps the statement valid whatever
                // condition CariKisit.ExistsSorgu appends for FATFIS.FATFISCARKOD. Ordering by
                // date, then reference number, then line number keeps each invoice's lines
                // together and in sequence.
                SQLCommand.CommandText = @"SELECT *,(SELECT FATFTACIKLAMA FROM "+ObredexCommon.Islemler.SirketName+ @"..FATFISTIP WHERE FATFTNO=FATHARTIPI) FATTIP,
                                cast(FATHARIADE as BIT) FATHARIADE2,
                                cast(FATHARIPTALFLAG as BIT) FATHARIPTALFLAG2
                                FROM "+ObredexCommon.Islemler.SirketName+ @"..FATHAR  WITH(NOLOCK)  
                                LEFT JOIN "+ObredexCommon.Islemler.SirketName+ @"..FATFIS WITH(NOLOCK) ON FATHAR.FATHARREFNO=FATFIS.FATFISREFNO 
                                WHERE 1=1 " + CariKisit.ExistsSorgu("FATFIS.FATFISCARKOD")+ @"
                                ORDER BY FATHARTAR,FATHARREFNO,FATHARSIRANO";
                System.Data.SqlClient.SqlDataAdapter SQLAdapter = new System.Data.SqlClient.SqlDataAdapter(SQLCommand);
                System.Data.DataTable SQLTable = new System.Data.DataTable();
                // Fill runs the query and loads every matching line into memory at once; the whole
                // result becomes the grid's data.
                SQLAdapter.Fill(SQLTable);
                GridControl2.DataSource = SQLTable;

                if (Baglan.State == ConnectionState.Open) Baglan.Close();
            }
            catch (Exception ex)
            {
                // On failure the connection is closed unconditionally. The grid keeps whatever
                // DataSource it had before, because the assignment above was not reached.
                Baglan.Close();
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Colours a row only for real data rows. Negative handles, such as group rows, are skipped
        /// by the check below.
        /// </summary>
        private void GridViewKalemListesi_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                if (e.RowHandle >= 0)
                {
                    // Reads the raw FATHARIPTALFLAG column, not the BIT alias FATHARIPTALFLAG2.
                    // The alias would format as "True" and never equal "1". A stored value of 1
                    // becomes "1" and the row is painted; a DBNull formats as an empty string and
                    // the row keeps its normal look.
                    string iptalFlag = GridViewKalemListesi.GetRowCellValue(e.RowHandle, "FATHARIPTALFLAG").ToString().Trim();
                    if (iptalFlag == "1")
                    {
                        e.Appearance.BackColor = DXSkinColors.FillColors.Danger;
                        e.Appearance.ForeColor = Color.White;
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Runs for double-click and is reused by Enter and the Düzenle button; all three act on
        /// the focused row, not on the clicked cell.
        /// </summary>
        private void GridControl2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The row is fetched before the handle is checked; with no focused row dataRow is
                // null but is never used, because the check below fails first.
                DataRow dataRow = this.GridViewKalemListesi.GetDataRow(GridViewKalemListesi.FocusedRowHandle);
                if (GridViewKalemListesi.FocusedRowHandle >= 0)
                {
                    if (this.FormDialog)
                    {
                        // Each value is converted through its string form. For example,
                        // FATHARREFNO 1042 becomes "1042" and then 1042. Quantity goes through
                        // Convert.ToDecimal, then ToString and decimal.Parse under the same
                        // culture, so 12.5000 comes back as 12.5000. A value that fails to parse
                        // throws, is passed to Msg.Hata, and nothing is added.
                        this.Result.Add(new IResult
                        {
                            FatRefNo = int.Parse(dataRow["FATHARREFNO"].ToString()),
                            KodTipi = int.Parse(dataRow["FATHARKODTIP"].ToString()),
                            Miktar = decimal.Parse(Convert.ToDecimal(dataRow["FATHARMIKTAR"]).ToString()),
                            StkKod = dataRow["FATHARSTKKOD"].ToString()
                        });
                        // Setting DialogResult closes a form shown with ShowDialog and returns OK
                        // to the caller, which then reads Result.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // Browser mode opens the line's parent invoice, loaded by its reference
                        // number, in a separate non-modal form, so this list stays open and
                        // usable.
                        FrmFatura Frm = new FrmFatura();
                        Frm.EskiFatura(int.Parse(dataRow["FATHARREFNO"].ToString()));
                        Frm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Lets the grid act without the mouse. Enter passes through the same row activation as
        /// double-click. Escape closes the form; on a modal dialog, Close without a set
        /// DialogResult returns Cancel, so the caller gets no pick.
        /// </summary>
        private void GridViewKalemListesi_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                    GridControl2_DoubleClick(sender, e);
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                    this.Close();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Binds the salesperson lookup used by the Plasiyer column. Its stored value is matched
        /// against each row's FATFISSATKOD, and unmatched codes show no name.
        /// </summary>
        public void PlasiyerGetir()
        {
            try
            {
                // The salesperson lookup takes ObredexCommon.Islemler.DtPlasiyerler as given, with
                // SATPLSKOD as the stored value matched against FATFISSATKOD and SATPLSUNVAN
                // shown.
                this.secPlasiyer.DataSource = ObredexCommon.Islemler.DtPlasiyerler;
                this.secPlasiyer.ValueMember = "SATPLSKOD";
                this.secPlasiyer.DisplayMember = "SATPLSUNVAN";

                // Leaves the shared connection closed; nothing in this method opens it.
                if (this.Baglan.State == System.Data.ConnectionState.Open) this.Baglan.Close();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Same as double-click: opens the focused line's invoice, or returns it in dialog mode.
        /// </summary>
        private void btnDuzenle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                GridControl2_DoubleClick(sender, e);
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Reloads every line from the database through Liste, also reachable with F5. Liste
        /// reports its own errors, so this catch only sees failures outside it.
        /// </summary>
        private void btnYenile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Liste();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Hands the live view to FrmExport with a title, so the export follows the view's current
        /// columns, filters and sorting. The dialog is modal and blocks this form until it closes.
        /// </summary>
        private void btnDisaVer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                FrmExport Frm = new FrmExport(GridViewKalemListesi, "Fatura Kalem Listesi");
                Frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Also bound to Escape through the button's shortcut.
        /// </summary>
        private void btnKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Creating an invoice takes two modal steps. First the user picks a slip type in
        /// FrmFatFisTipList; only on OK is the first entry of its Result used. Then FrmFatura is
        /// prepared with YeniFatura for that type. This list is not reloaded afterwards; Yenile or
        /// F5 shows the new lines.
        /// </summary>
        private void btnYeni_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                FrmFatFisTipList Frm = new FrmFatFisTipList();
                if (Frm.ShowDialog() == DialogResult.OK)
                {
                    int FisTipNo = Frm.Result[0].FisTipNo;
                    FrmFatura FrmFatura = new FrmFatura();
                    FrmFatura.YeniFatura(FisTipNo);
                    FrmFatura.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }
    }
}
