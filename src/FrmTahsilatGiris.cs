/*
 * Collects the payments for one invoice. It shows a grid of payment types, one amount per row with
 * installments, card type, currency, due date and cash or bank code, plus running totals.
 * FaturaRefNo and the invoice text boxes are public and nothing in this form fills them, so they
 * are set from outside. The grid is then loaded by OdemeTurleriniGetir (all payment types merged
 * with what was saved for the invoice) or by EskiTahsilat (saved rows only). Every cell edit
 * reruns AltToplam. Saving asks about shortfall, surplus or no payment, fills FatFisToplam with a
 * 2000 header entry and one entry per filled row, and closes with OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic.CompilerServices;

namespace PriveVio
{
    /// <summary>
    /// Each control sits in a private field behind a property. Some setters also attach event
    /// handlers, so the assignments inside InitializeComponent both build the layout and connect
    /// the events.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class FrmTahsilatGiris : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// components also owns BarManager1, which is created with it, so disposing the container
        /// releases the toolbar along with the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Gerekli tasarımcı değişkeni
        private System.ComponentModel.IContainer components;

        public int FaturaRefNo;
        /// <summary>
        /// This is the form's output. Load clears it, and saving clears it again when the user
        /// declines the bank question. After a successful save it holds the 2000 header entry
        /// first, then one entry per grid row that has an amount.
        /// </summary>
        public System.Collections.Generic.List<ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATFISTOPLAM> FatFisToplam;

        /// <summary>
        /// Lays out three panels: read-only invoice details at the top, the payment grid in the
        /// middle and the read-only totals at the bottom. The toolbar shows only Kaydet (F2) and
        /// Kapat (Escape). Grid FieldNames equal the column aliases of both queries, for example
        /// FFTFORMULL for FFTFORMUL. Tutar and Döviz Tutarı share the ClcKartTipi editor, and Kart
        /// Tipi uses the RSIKartKodu lookup. The currency and cash/bank columns use button editors
        /// whose clicks open pick lists. Ödeme Tipi Kodu, Ödeme Tipi and İşlem Tipi are read-only,
        /// and ODETIPSIRANO is never made visible.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTahsilatGiris));
            var EditorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            var SerializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            var SerializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            var SerializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            var SerializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            var EditorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            var SerializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            var SerializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            var SerializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            var SerializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            GroupControl1 = new DevExpress.XtraEditors.GroupControl();
            txtDovizTutari = new DevExpress.XtraEditors.TextEdit();
            BarManager1 = new DevExpress.XtraBars.BarManager(components);
            Bar3 = new DevExpress.XtraBars.Bar();
            btnKaydet = new DevExpress.XtraBars.BarButtonItem();
            btniptal = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            BarButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            btnkayitbil = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            btnurunkarti = new DevExpress.XtraBars.BarButtonItem();
            BarHeaderItem1 = new DevExpress.XtraBars.BarHeaderItem();
            BarButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            btncardetay = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            btncarekstre = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            BarHeaderItem2 = new DevExpress.XtraBars.BarHeaderItem();
            BarButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            btnYeni = new DevExpress.XtraBars.BarButtonItem();
            LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            txtDovTur = new DevExpress.XtraEditors.TextEdit();
            txtDovKod = new DevExpress.XtraEditors.TextEdit();
            LabelControl5 = new DevExpress.XtraEditors.LabelControl();
            txtFaturaToplami = new DevExpress.XtraEditors.TextEdit();
            LabelControl6 = new DevExpress.XtraEditors.LabelControl();
            txtFaturaTarihi = new DevExpress.XtraEditors.TextEdit();
            LabelControl3 = new DevExpress.XtraEditors.LabelControl();
            txtCariUnvan = new DevExpress.XtraEditors.TextEdit();
            LabelControl2 = new DevExpress.XtraEditors.LabelControl();
            txtCariKod = new DevExpress.XtraEditors.TextEdit();
            LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            GroupControl2 = new DevExpress.XtraEditors.GroupControl();
            GridControl1 = new DevExpress.XtraGrid.GridControl();
            GridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            GridFFTBASLIK = new DevExpress.XtraGrid.Columns.GridColumn();
            GridFFTTUTAR = new DevExpress.XtraGrid.Columns.GridColumn();
            ClcKartTipi = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            GridFFTVADESAYI = new DevExpress.XtraGrid.Columns.GridColumn();
            GridFFTONCELIK = new DevExpress.XtraGrid.Columns.GridColumn();
            RSIKartKodu = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            GridFFTDOVKOD = new DevExpress.XtraGrid.Columns.GridColumn();
            RSIDovizKodu = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            GridFFTDOVTUR = new DevExpress.XtraGrid.Columns.GridColumn();
            RSIDovizTuru = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            GridFFTDOVTUTAR = new DevExpress.XtraGrid.Columns.GridColumn();
            GridFFTVADETAR = new DevExpress.XtraGrid.Columns.GridColumn();
            GridFFTKARTKOD = new DevExpress.XtraGrid.Columns.GridColumn();
            RSIKasaBankaKodu = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            GridFFTFORMULL = new DevExpress.XtraGrid.Columns.GridColumn();
            GridFFTTAMSAYI1 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridFFTTAMSAYI2 = new DevExpress.XtraGrid.Columns.GridColumn();
            GridFFTKOSUL = new DevExpress.XtraGrid.Columns.GridColumn();
            GridODETIPSIRANO = new DevExpress.XtraGrid.Columns.GridColumn();
            Bar1 = new DevExpress.XtraBars.Bar();
            Bar2 = new DevExpress.XtraBars.Bar();
            GroupControl3 = new DevExpress.XtraEditors.GroupControl();
            chcVerildi = new DevExpress.XtraEditors.CheckEdit();
            txtOrtalamaGun = new DevExpress.XtraEditors.TextEdit();
            LabelControl12 = new DevExpress.XtraEditors.LabelControl();
            txtOrtalamaVade = new DevExpress.XtraEditors.TextEdit();
            LabelControl11 = new DevExpress.XtraEditors.LabelControl();
            txtVadliTahTop = new DevExpress.XtraEditors.TextEdit();
            LabelControl10 = new DevExpress.XtraEditors.LabelControl();
            txtParaUstu = new DevExpress.XtraEditors.TextEdit();
            LabelControl9 = new DevExpress.XtraEditors.LabelControl();
            txtEksikTutar = new DevExpress.XtraEditors.TextEdit();
            LabelControl8 = new DevExpress.XtraEditors.LabelControl();
            txtTahsilatTop = new DevExpress.XtraEditors.TextEdit();
            LabelControl7 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)GroupControl1).BeginInit();
            GroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtDovizTutari.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BarManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDovTur.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDovKod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtFaturaToplami.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtFaturaTarihi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCariUnvan.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCariKod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GroupControl2).BeginInit();
            GroupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ClcKartTipi).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RSIKartKodu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RSIDovizKodu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RSIDovizTuru).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RSIKasaBankaKodu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GroupControl3).BeginInit();
            GroupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chcVerildi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtOrtalamaGun.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtOrtalamaVade.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtVadliTahTop.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtParaUstu.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEksikTutar.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtTahsilatTop.Properties).BeginInit();
            SuspendLayout();
            // 
            // GroupControl1
            // 
            GroupControl1.CaptionImageOptions.Image = (System.Drawing.Image)resources.GetObject("GroupControl1.CaptionImageOptions.Image");
            GroupControl1.Controls.Add(txtDovizTutari);
            GroupControl1.Controls.Add(LabelControl4);
            GroupControl1.Controls.Add(txtDovTur);
            GroupControl1.Controls.Add(txtDovKod);
            GroupControl1.Controls.Add(LabelControl5);
            GroupControl1.Controls.Add(txtFaturaToplami);
            GroupControl1.Controls.Add(LabelControl6);
            GroupControl1.Controls.Add(txtFaturaTarihi);
            GroupControl1.Controls.Add(LabelControl3);
            GroupControl1.Controls.Add(txtCariUnvan);
            GroupControl1.Controls.Add(LabelControl2);
            GroupControl1.Controls.Add(txtCariKod);
            GroupControl1.Controls.Add(LabelControl1);
            GroupControl1.Dock = DockStyle.Top;
            GroupControl1.Location = new System.Drawing.Point(0, 24);
            GroupControl1.Name = "GroupControl1";
            GroupControl1.Size = new System.Drawing.Size(1198, 123);
            GroupControl1.TabIndex = 0;
            GroupControl1.Text = "Fatura Bilgileri";
            // 
            // txtDovizTutari
            // 
            txtDovizTutari.EditValue = "0,00";
            txtDovizTutari.Location = new System.Drawing.Point(523, 85);
            txtDovizTutari.MenuManager = BarManager1;
            txtDovizTutari.Name = "txtDovizTutari";
            txtDovizTutari.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            txtDovizTutari.Properties.Appearance.Options.UseBackColor = true;
            txtDovizTutari.Properties.DisplayFormat.FormatString = "n2";
            txtDovizTutari.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDovizTutari.Properties.ReadOnly = true;
            txtDovizTutari.RightToLeft = RightToLeft.Yes;
            txtDovizTutari.Size = new System.Drawing.Size(190, 20);
            txtDovizTutari.TabIndex = 11;
            // 
            // BarManager1
            // 
            BarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { Bar3 });
            BarManager1.DockControls.Add(barDockControlTop);
            BarManager1.DockControls.Add(barDockControlBottom);
            BarManager1.DockControls.Add(barDockControlLeft);
            BarManager1.DockControls.Add(barDockControlRight);
            BarManager1.Form = this;
            BarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnKaydet, btniptal, BarButtonItem3, BarButtonItem4, BarButtonItem5, BarButtonItem7, BarButtonItem8, BarButtonItem9, BarButtonItem10, BarButtonItem11, btnkayitbil, BarButtonItem13, BarButtonItem14, btnurunkarti, BarHeaderItem1, BarButtonItem15, btncardetay, BarButtonItem18, btncarekstre, BarButtonItem12, BarHeaderItem2, BarButtonItem2, btnYeni });
            BarManager1.MaxItemId = 32;
            // 
            // Bar3
            // 
            Bar3.BarName = "Tools";
            Bar3.DockCol = 0;
            Bar3.DockRow = 0;
            Bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            Bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnKaydet, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btniptal, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
            Bar3.OptionsBar.AllowQuickCustomization = false;
            Bar3.OptionsBar.DrawBorder = false;
            Bar3.OptionsBar.UseWholeRow = true;
            Bar3.Text = "Tools";
            // 
            // btnKaydet
            // 
            btnKaydet.Caption = "Kaydet";
            btnKaydet.Id = 0;
            btnKaydet.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnKaydet.ImageOptions.Image");
            btnKaydet.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnKaydet.ImageOptions.LargeImage");
            btnKaydet.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.F2);
            btnKaydet.Name = "btnKaydet";
            // 
            // btniptal
            // 
            btniptal.Caption = "Kapat";
            btniptal.Id = 1;
            btniptal.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btniptal.ImageOptions.Image");
            btniptal.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btniptal.ImageOptions.LargeImage");
            btniptal.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Escape);
            btniptal.Name = "btniptal";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = BarManager1;
            barDockControlTop.Size = new System.Drawing.Size(1198, 24);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 690);
            barDockControlBottom.Manager = BarManager1;
            barDockControlBottom.Size = new System.Drawing.Size(1198, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            barDockControlLeft.Manager = BarManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 666);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1198, 24);
            barDockControlRight.Manager = BarManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 666);
            // 
            // BarButtonItem3
            // 
            BarButtonItem3.Caption = "Görüntüle";
            BarButtonItem3.Id = 3;
            BarButtonItem3.Name = "BarButtonItem3";
            // 
            // BarButtonItem4
            // 
            BarButtonItem4.Caption = "Yazdır";
            BarButtonItem4.Id = 4;
            BarButtonItem4.Name = "BarButtonItem4";
            // 
            // BarButtonItem5
            // 
            BarButtonItem5.Caption = "Ödeme Listesi";
            BarButtonItem5.Id = 5;
            BarButtonItem5.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("BarButtonItem5.ImageOptions.Image");
            BarButtonItem5.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("BarButtonItem5.ImageOptions.LargeImage");
            BarButtonItem5.Name = "BarButtonItem5";
            // 
            // BarButtonItem7
            // 
            BarButtonItem7.Caption = "Satır Ekle";
            BarButtonItem7.Id = 10;
            BarButtonItem7.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("BarButtonItem7.ImageOptions.Image");
            BarButtonItem7.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("BarButtonItem7.ImageOptions.LargeImage");
            BarButtonItem7.Name = "BarButtonItem7";
            // 
            // BarButtonItem8
            // 
            BarButtonItem8.Caption = "Satır Sil";
            BarButtonItem8.Id = 11;
            BarButtonItem8.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("BarButtonItem8.ImageOptions.Image");
            BarButtonItem8.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("BarButtonItem8.ImageOptions.LargeImage");
            BarButtonItem8.Name = "BarButtonItem8";
            // 
            // BarButtonItem9
            // 
            BarButtonItem9.Caption = "Otomatik Genişlik";
            BarButtonItem9.Id = 12;
            BarButtonItem9.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("BarButtonItem9.ImageOptions.Image");
            BarButtonItem9.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("BarButtonItem9.ImageOptions.LargeImage");
            BarButtonItem9.Name = "BarButtonItem9";
            // 
            // BarButtonItem10
            // 
            BarButtonItem10.Caption = "Sütun Seçimi";
            BarButtonItem10.Id = 13;
            BarButtonItem10.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("BarButtonItem10.ImageOptions.Image");
            BarButtonItem10.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("BarButtonItem10.ImageOptions.LargeImage");
            BarButtonItem10.Name = "BarButtonItem10";
            // 
            // BarButtonItem11
            // 
            BarButtonItem11.Caption = "Dışa Ver";
            BarButtonItem11.Id = 14;
            BarButtonItem11.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("BarButtonItem11.ImageOptions.Image");
            BarButtonItem11.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("BarButtonItem11.ImageOptions.LargeImage");
            BarButtonItem11.Name = "BarButtonItem11";
            // 
            // btnkayitbil
            // 
            btnkayitbil.Caption = "Kayıt Bilgisi";
            btnkayitbil.Enabled = false;
            btnkayitbil.Id = 15;
            btnkayitbil.Name = "btnkayitbil";
            // 
            // BarButtonItem13
            // 
            BarButtonItem13.Caption = "Detay Açıklamalar";
            BarButtonItem13.Id = 16;
            BarButtonItem13.Name = "BarButtonItem13";
            // 
            // BarButtonItem14
            // 
            BarButtonItem14.Caption = "Ürün Listesi";
            BarButtonItem14.Id = 19;
            BarButtonItem14.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("BarButtonItem14.ImageOptions.Image");
            BarButtonItem14.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("BarButtonItem14.ImageOptions.LargeImage");
            BarButtonItem14.Name = "BarButtonItem14";
            // 
            // btnurunkarti
            // 
            btnurunkarti.Caption = "Ürün Kartı";
            btnurunkarti.Id = 20;
            btnurunkarti.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnurunkarti.ImageOptions.Image");
            btnurunkarti.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnurunkarti.ImageOptions.LargeImage");
            btnurunkarti.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.F6);
            btnurunkarti.Name = "btnurunkarti";
            // 
            // BarHeaderItem1
            // 
            BarHeaderItem1.Caption = "Cari";
            BarHeaderItem1.Id = 21;
            BarHeaderItem1.Name = "BarHeaderItem1";
            // 
            // BarButtonItem15
            // 
            BarButtonItem15.Caption = "Yeni Cari Kart";
            BarButtonItem15.Id = 22;
            BarButtonItem15.Name = "BarButtonItem15";
            // 
            // btncardetay
            // 
            btncardetay.Caption = "Seçili Cari Kart Bilgileri";
            btncardetay.Id = 23;
            btncardetay.Name = "btncardetay";
            // 
            // BarButtonItem18
            // 
            BarButtonItem18.Caption = "Ürün Hareket Detay";
            BarButtonItem18.Id = 25;
            BarButtonItem18.Name = "BarButtonItem18";
            // 
            // btncarekstre
            // 
            btncarekstre.Caption = "Cari Ekstre";
            btncarekstre.Id = 26;
            btncarekstre.Name = "btncarekstre";
            // 
            // BarButtonItem12
            // 
            BarButtonItem12.Caption = "Ürün Hareketleri";
            BarButtonItem12.Id = 27;
            BarButtonItem12.Name = "BarButtonItem12";
            // 
            // BarHeaderItem2
            // 
            BarHeaderItem2.Caption = "Ürün";
            BarHeaderItem2.Id = 28;
            BarHeaderItem2.Name = "BarHeaderItem2";
            // 
            // BarButtonItem2
            // 
            BarButtonItem2.Caption = "Yeni Ürün Kartı";
            BarButtonItem2.Id = 29;
            BarButtonItem2.Name = "BarButtonItem2";
            // 
            // btnYeni
            // 
            btnYeni.Caption = "Yeni Ödeme ";
            btnYeni.Id = 31;
            btnYeni.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnYeni.ImageOptions.Image");
            btnYeni.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnYeni.ImageOptions.LargeImage");
            btnYeni.Name = "btnYeni";
            // 
            // LabelControl4
            // 
            LabelControl4.Location = new System.Drawing.Point(417, 88);
            LabelControl4.Name = "LabelControl4";
            LabelControl4.Size = new System.Drawing.Size(57, 13);
            LabelControl4.TabIndex = 10;
            LabelControl4.Text = "Döviz Tutarı";
            // 
            // txtDovTur
            // 
            txtDovTur.Location = new System.Drawing.Point(623, 59);
            txtDovTur.Name = "txtDovTur";
            txtDovTur.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            txtDovTur.Properties.Appearance.Options.UseBackColor = true;
            txtDovTur.Properties.ReadOnly = true;
            txtDovTur.Size = new System.Drawing.Size(90, 20);
            txtDovTur.TabIndex = 9;
            // 
            // txtDovKod
            // 
            txtDovKod.Location = new System.Drawing.Point(523, 59);
            txtDovKod.MenuManager = BarManager1;
            txtDovKod.Name = "txtDovKod";
            txtDovKod.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            txtDovKod.Properties.Appearance.Options.UseBackColor = true;
            txtDovKod.Properties.ReadOnly = true;
            txtDovKod.Size = new System.Drawing.Size(90, 20);
            txtDovKod.TabIndex = 9;
            // 
            // LabelControl5
            // 
            LabelControl5.Location = new System.Drawing.Point(417, 62);
            LabelControl5.Name = "LabelControl5";
            LabelControl5.Size = new System.Drawing.Size(82, 13);
            LabelControl5.TabIndex = 8;
            LabelControl5.Text = "Döviz Kodu/ Türü";
            // 
            // txtFaturaToplami
            // 
            txtFaturaToplami.EditValue = "0,00";
            txtFaturaToplami.Location = new System.Drawing.Point(523, 33);
            txtFaturaToplami.MenuManager = BarManager1;
            txtFaturaToplami.Name = "txtFaturaToplami";
            txtFaturaToplami.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            txtFaturaToplami.Properties.Appearance.Options.UseBackColor = true;
            txtFaturaToplami.Properties.BeepOnError = false;
            txtFaturaToplami.Properties.DisplayFormat.FormatString = "n2";
            txtFaturaToplami.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtFaturaToplami.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtFaturaToplami.Properties.MaskSettings.Set("mask", "n2");
            txtFaturaToplami.Properties.ReadOnly = true;
            txtFaturaToplami.RightToLeft = RightToLeft.Yes;
            txtFaturaToplami.Size = new System.Drawing.Size(190, 20);
            txtFaturaToplami.TabIndex = 7;
            // 
            // LabelControl6
            // 
            LabelControl6.Location = new System.Drawing.Point(417, 36);
            LabelControl6.Name = "LabelControl6";
            LabelControl6.Size = new System.Drawing.Size(71, 13);
            LabelControl6.TabIndex = 6;
            LabelControl6.Text = "Fatura Toplamı";
            // 
            // txtFaturaTarihi
            // 
            txtFaturaTarihi.Location = new System.Drawing.Point(93, 85);
            txtFaturaTarihi.MenuManager = BarManager1;
            txtFaturaTarihi.Name = "txtFaturaTarihi";
            txtFaturaTarihi.Properties.ReadOnly = true;
            txtFaturaTarihi.Size = new System.Drawing.Size(190, 20);
            txtFaturaTarihi.TabIndex = 5;
            // 
            // LabelControl3
            // 
            LabelControl3.Location = new System.Drawing.Point(12, 88);
            LabelControl3.Name = "LabelControl3";
            LabelControl3.Size = new System.Drawing.Size(61, 13);
            LabelControl3.TabIndex = 4;
            LabelControl3.Text = "Fatura Tarihi";
            // 
            // txtCariUnvan
            // 
            txtCariUnvan.Location = new System.Drawing.Point(93, 59);
            txtCariUnvan.MenuManager = BarManager1;
            txtCariUnvan.Name = "txtCariUnvan";
            txtCariUnvan.Properties.ReadOnly = true;
            txtCariUnvan.Size = new System.Drawing.Size(190, 20);
            txtCariUnvan.TabIndex = 3;
            // 
            // LabelControl2
            // 
            LabelControl2.Location = new System.Drawing.Point(12, 62);
            LabelControl2.Name = "LabelControl2";
            LabelControl2.Size = new System.Drawing.Size(33, 13);
            LabelControl2.TabIndex = 2;
            LabelControl2.Text = "Ünvanı";
            // 
            // txtCariKod
            // 
            txtCariKod.Location = new System.Drawing.Point(93, 33);
            txtCariKod.MenuManager = BarManager1;
            txtCariKod.Name = "txtCariKod";
            txtCariKod.Properties.ReadOnly = true;
            txtCariKod.Size = new System.Drawing.Size(190, 20);
            txtCariKod.TabIndex = 1;
            // 
            // LabelControl1
            // 
            LabelControl1.Location = new System.Drawing.Point(12, 36);
            LabelControl1.Name = "LabelControl1";
            LabelControl1.Size = new System.Drawing.Size(40, 13);
            LabelControl1.TabIndex = 0;
            LabelControl1.Text = "Cari Kod";
            // 
            // GroupControl2
            // 
            GroupControl2.CaptionImageOptions.Image = (System.Drawing.Image)resources.GetObject("GroupControl2.CaptionImageOptions.Image");
            GroupControl2.Controls.Add(GridControl1);
            GroupControl2.Dock = DockStyle.Fill;
            GroupControl2.Location = new System.Drawing.Point(0, 147);
            GroupControl2.Name = "GroupControl2";
            GroupControl2.Size = new System.Drawing.Size(1198, 396);
            GroupControl2.TabIndex = 1;
            GroupControl2.Text = "Tahsilat Detayları";
            // 
            // GridControl1
            // 
            GridControl1.Dock = DockStyle.Fill;
            GridControl1.Location = new System.Drawing.Point(2, 23);
            GridControl1.MainView = GridView1;
            GridControl1.MenuManager = BarManager1;
            GridControl1.Name = "GridControl1";
            GridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { RSIDovizKodu, RSIDovizTuru, RSIKasaBankaKodu, ClcKartTipi, RSIKartKodu });
            GridControl1.Size = new System.Drawing.Size(1194, 371);
            GridControl1.TabIndex = 2;
            GridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { GridView1 });
            // 
            // GridView1
            // 
            GridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { GridFFTBASLIK, GridFFTTUTAR, GridFFTVADESAYI, GridFFTONCELIK, GridFFTDOVKOD, GridFFTDOVTUR, GridFFTDOVTUTAR, GridFFTVADETAR, GridFFTKARTKOD, GridFFTFORMULL, GridFFTTAMSAYI1, GridFFTTAMSAYI2, GridFFTKOSUL, GridODETIPSIRANO });
            GridView1.GridControl = GridControl1;
            GridView1.Name = "GridView1";
            // 
            // GridFFTBASLIK
            // 
            GridFFTBASLIK.Caption = "Ödeme Tipi Kodu";
            GridFFTBASLIK.FieldName = "FFTBASLIK";
            GridFFTBASLIK.Name = "GridFFTBASLIK";
            GridFFTBASLIK.OptionsColumn.ReadOnly = true;
            GridFFTBASLIK.Visible = true;
            GridFFTBASLIK.VisibleIndex = 0;
            GridFFTBASLIK.Width = 120;
            // 
            // GridFFTTUTAR
            // 
            GridFFTTUTAR.Caption = "Tutar";
            GridFFTTUTAR.ColumnEdit = ClcKartTipi;
            GridFFTTUTAR.DisplayFormat.FormatString = "N2";
            GridFFTTUTAR.DisplayFormat.FormatType = FormatType.Numeric;
            GridFFTTUTAR.FieldName = "FFTTUTAR";
            GridFFTTUTAR.Name = "GridFFTTUTAR";
            GridFFTTUTAR.Visible = true;
            GridFFTTUTAR.VisibleIndex = 1;
            GridFFTTUTAR.Width = 87;
            // 
            // ClcKartTipi
            // 
            ClcKartTipi.AutoHeight = false;
            ClcKartTipi.BeepOnError = false;
            ClcKartTipi.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ClcKartTipi.DisplayFormat.FormatString = "n2";
            ClcKartTipi.DisplayFormat.FormatType = FormatType.Numeric;
            ClcKartTipi.EditFormat.FormatString = "n2";
            ClcKartTipi.EditFormat.FormatType = FormatType.Numeric;
            ClcKartTipi.MaskSettings.Set("mask", "n2");
            ClcKartTipi.Name = "ClcKartTipi";
            // 
            // GridFFTVADESAYI
            // 
            GridFFTVADESAYI.Caption = "Taksit Sayisi";
            GridFFTVADESAYI.DisplayFormat.FormatType = FormatType.Numeric;
            GridFFTVADESAYI.FieldName = "FFTVADESAYI";
            GridFFTVADESAYI.Name = "GridFFTVADESAYI";
            GridFFTVADESAYI.Visible = true;
            GridFFTVADESAYI.VisibleIndex = 2;
            GridFFTVADESAYI.Width = 87;
            // 
            // GridFFTONCELIK
            // 
            GridFFTONCELIK.Caption = "Kart Tipi";
            GridFFTONCELIK.ColumnEdit = RSIKartKodu;
            GridFFTONCELIK.FieldName = "FFTONCELIK";
            GridFFTONCELIK.Name = "GridFFTONCELIK";
            GridFFTONCELIK.Visible = true;
            GridFFTONCELIK.VisibleIndex = 3;
            GridFFTONCELIK.Width = 87;
            // 
            // RSIKartKodu
            // 
            RSIKartKodu.AutoHeight = false;
            RSIKartKodu.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            RSIKartKodu.Name = "RSIKartKodu";
            RSIKartKodu.NullText = "";
            // 
            // GridFFTDOVKOD
            // 
            GridFFTDOVKOD.Caption = "Döviz Kodu";
            GridFFTDOVKOD.ColumnEdit = RSIDovizKodu;
            GridFFTDOVKOD.FieldName = "FFTDOVKOD";
            GridFFTDOVKOD.Name = "GridFFTDOVKOD";
            GridFFTDOVKOD.Visible = true;
            GridFFTDOVKOD.VisibleIndex = 4;
            GridFFTDOVKOD.Width = 87;
            // 
            // RSIDovizKodu
            // 
            RSIDovizKodu.AutoHeight = false;
            EditorButtonImageOptions1.Image = (System.Drawing.Image)resources.GetObject("EditorButtonImageOptions1.Image");
            RSIDovizKodu.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, EditorButtonImageOptions1, new KeyShortcut(Keys.None), SerializableAppearanceObject1, SerializableAppearanceObject2, SerializableAppearanceObject3, SerializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            RSIDovizKodu.Name = "RSIDovizKodu";
            // 
            // GridFFTDOVTUR
            // 
            GridFFTDOVTUR.Caption = "Döviz Türü";
            GridFFTDOVTUR.ColumnEdit = RSIDovizTuru;
            GridFFTDOVTUR.FieldName = "FFTDOVTUR";
            GridFFTDOVTUR.Name = "GridFFTDOVTUR";
            GridFFTDOVTUR.Visible = true;
            GridFFTDOVTUR.VisibleIndex = 5;
            GridFFTDOVTUR.Width = 87;
            // 
            // RSIDovizTuru
            // 
            RSIDovizTuru.AutoHeight = false;
            EditorButtonImageOptions2.Image = (System.Drawing.Image)resources.GetObject("EditorButtonImageOptions2.Image");
            RSIDovizTuru.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, EditorButtonImageOptions2, new KeyShortcut(Keys.None), SerializableAppearanceObject5, SerializableAppearanceObject6, SerializableAppearanceObject7, SerializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            RSIDovizTuru.Name = "RSIDovizTuru";
            // 
            // GridFFTDOVTUTAR
            // 
            GridFFTDOVTUTAR.Caption = "Döviz Tutarı";
            GridFFTDOVTUTAR.ColumnEdit = ClcKartTipi;
            GridFFTDOVTUTAR.DisplayFormat.FormatString = "n5";
            GridFFTDOVTUTAR.DisplayFormat.FormatType = FormatType.Numeric;
            GridFFTDOVTUTAR.FieldName = "FFTDOVTUTAR";
            GridFFTDOVTUTAR.Name = "GridFFTDOVTUTAR";
            GridFFTDOVTUTAR.Visible = true;
            GridFFTDOVTUTAR.VisibleIndex = 6;
            GridFFTDOVTUTAR.Width = 87;
            // 
            // GridFFTVADETAR
            // 
            GridFFTVADETAR.Caption = "Vade Tarihi";
            GridFFTVADETAR.DisplayFormat.FormatString = "d";
            GridFFTVADETAR.DisplayFormat.FormatType = FormatType.DateTime;
            GridFFTVADETAR.FieldName = "FFTVADETAR";
            GridFFTVADETAR.Name = "GridFFTVADETAR";
            GridFFTVADETAR.Visible = true;
            GridFFTVADETAR.VisibleIndex = 7;
            GridFFTVADETAR.Width = 87;
            // 
            // GridFFTKARTKOD
            // 
            GridFFTKARTKOD.Caption = "Kasa Banka Kodu";
            GridFFTKARTKOD.ColumnEdit = RSIKasaBankaKodu;
            GridFFTKARTKOD.FieldName = "FFTKARTKOD";
            GridFFTKARTKOD.Name = "GridFFTKARTKOD";
            GridFFTKARTKOD.Visible = true;
            GridFFTKARTKOD.VisibleIndex = 8;
            GridFFTKARTKOD.Width = 117;
            // 
            // RSIKasaBankaKodu
            // 
            RSIKasaBankaKodu.AutoHeight = false;
            RSIKasaBankaKodu.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            RSIKasaBankaKodu.Name = "RSIKasaBankaKodu";
            // 
            // GridFFTFORMULL
            // 
            GridFFTFORMULL.Caption = "Ödeme Tipi";
            GridFFTFORMULL.FieldName = "FFTFORMULL";
            GridFFTFORMULL.Name = "GridFFTFORMULL";
            GridFFTFORMULL.OptionsColumn.ReadOnly = true;
            GridFFTFORMULL.Visible = true;
            GridFFTFORMULL.VisibleIndex = 9;
            GridFFTFORMULL.Width = 92;
            // 
            // GridFFTTAMSAYI1
            // 
            GridFFTTAMSAYI1.Caption = "Fatura Kapama";
            GridFFTTAMSAYI1.FieldName = "FFTTAMSAYI1";
            GridFFTTAMSAYI1.Name = "GridFFTTAMSAYI1";
            GridFFTTAMSAYI1.Visible = true;
            GridFFTTAMSAYI1.VisibleIndex = 10;
            GridFFTTAMSAYI1.Width = 94;
            // 
            // GridFFTTAMSAYI2
            // 
            GridFFTTAMSAYI2.Caption = "İşlem Tipi";
            GridFFTTAMSAYI2.FieldName = "FFTTAMSAYI2";
            GridFFTTAMSAYI2.Name = "GridFFTTAMSAYI2";
            GridFFTTAMSAYI2.OptionsColumn.ReadOnly = true;
            GridFFTTAMSAYI2.Visible = true;
            GridFFTTAMSAYI2.VisibleIndex = 11;
            GridFFTTAMSAYI2.Width = 63;
            // 
            // GridFFTKOSUL
            // 
            GridFFTKOSUL.Caption = "Evrak No";
            GridFFTKOSUL.FieldName = "FFTKOSUL";
            GridFFTKOSUL.Name = "GridFFTKOSUL";
            GridFFTKOSUL.Visible = true;
            GridFFTKOSUL.VisibleIndex = 12;
            GridFFTKOSUL.Width = 76;
            // 
            // GridODETIPSIRANO
            // 
            GridODETIPSIRANO.Caption = "ODETIPSIRANO";
            GridODETIPSIRANO.FieldName = "ODETIPSIRANO";
            GridODETIPSIRANO.Name = "GridODETIPSIRANO";
            // 
            // Bar1
            // 
            Bar1.BarName = "Tools";
            Bar1.DockCol = 0;
            Bar1.DockRow = 0;
            Bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            Bar1.OptionsBar.AllowQuickCustomization = false;
            Bar1.OptionsBar.DrawBorder = false;
            Bar1.OptionsBar.UseWholeRow = true;
            Bar1.Text = "Tools";
            // 
            // Bar2
            // 
            Bar2.BarName = "Tools";
            Bar2.DockCol = 0;
            Bar2.DockRow = 0;
            Bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            Bar2.OptionsBar.AllowQuickCustomization = false;
            Bar2.OptionsBar.DrawBorder = false;
            Bar2.OptionsBar.UseWholeRow = true;
            Bar2.Text = "Tools";
            // 
            // GroupControl3
            // 
            GroupControl3.CaptionImageOptions.Image = (System.Drawing.Image)resources.GetObject("GroupControl3.CaptionImageOptions.Image");
            GroupControl3.Controls.Add(chcVerildi);
            GroupControl3.Controls.Add(txtOrtalamaGun);
            GroupControl3.Controls.Add(LabelControl12);
            GroupControl3.Controls.Add(txtOrtalamaVade);
            GroupControl3.Controls.Add(LabelControl11);
            GroupControl3.Controls.Add(txtVadliTahTop);
            GroupControl3.Controls.Add(LabelControl10);
            GroupControl3.Controls.Add(txtParaUstu);
            GroupControl3.Controls.Add(LabelControl9);
            GroupControl3.Controls.Add(txtEksikTutar);
            GroupControl3.Controls.Add(LabelControl8);
            GroupControl3.Controls.Add(txtTahsilatTop);
            GroupControl3.Controls.Add(LabelControl7);
            GroupControl3.Dock = DockStyle.Bottom;
            GroupControl3.Location = new System.Drawing.Point(0, 543);
            GroupControl3.Name = "GroupControl3";
            GroupControl3.Size = new System.Drawing.Size(1198, 147);
            GroupControl3.TabIndex = 6;
            GroupControl3.Text = "Toplam Değerler";
            // 
            // chcVerildi
            // 
            chcVerildi.Location = new System.Drawing.Point(289, 88);
            chcVerildi.MenuManager = BarManager1;
            chcVerildi.Name = "chcVerildi";
            chcVerildi.Properties.Caption = "Verildi";
            chcVerildi.Size = new System.Drawing.Size(75, 20);
            chcVerildi.TabIndex = 14;
            // 
            // txtOrtalamaGun
            // 
            txtOrtalamaGun.Enabled = false;
            txtOrtalamaGun.Location = new System.Drawing.Point(523, 84);
            txtOrtalamaGun.MenuManager = BarManager1;
            txtOrtalamaGun.Name = "txtOrtalamaGun";
            txtOrtalamaGun.Properties.BeepOnError = false;
            txtOrtalamaGun.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtOrtalamaGun.Properties.MaskSettings.Set("mask", "n0");
            txtOrtalamaGun.Properties.NullText = "0";
            txtOrtalamaGun.Properties.ReadOnly = true;
            txtOrtalamaGun.RightToLeft = RightToLeft.Yes;
            txtOrtalamaGun.Size = new System.Drawing.Size(190, 20);
            txtOrtalamaGun.TabIndex = 13;
            // 
            // LabelControl12
            // 
            LabelControl12.Location = new System.Drawing.Point(442, 87);
            LabelControl12.Name = "LabelControl12";
            LabelControl12.Size = new System.Drawing.Size(66, 13);
            LabelControl12.TabIndex = 12;
            LabelControl12.Text = "Ortalama Gün";
            // 
            // txtOrtalamaVade
            // 
            txtOrtalamaVade.Enabled = false;
            txtOrtalamaVade.Location = new System.Drawing.Point(523, 58);
            txtOrtalamaVade.MenuManager = BarManager1;
            txtOrtalamaVade.Name = "txtOrtalamaVade";
            txtOrtalamaVade.Properties.BeepOnError = false;
            txtOrtalamaVade.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.DateTimeMaskManager));
            txtOrtalamaVade.Properties.MaskSettings.Set("mask", "d");
            txtOrtalamaVade.Properties.ReadOnly = true;
            txtOrtalamaVade.Size = new System.Drawing.Size(190, 20);
            txtOrtalamaVade.TabIndex = 11;
            // 
            // LabelControl11
            // 
            LabelControl11.Location = new System.Drawing.Point(442, 61);
            LabelControl11.Name = "LabelControl11";
            LabelControl11.Size = new System.Drawing.Size(71, 13);
            LabelControl11.TabIndex = 10;
            LabelControl11.Text = "Ortalama Vade";
            // 
            // txtVadliTahTop
            // 
            txtVadliTahTop.Enabled = false;
            txtVadliTahTop.Location = new System.Drawing.Point(523, 32);
            txtVadliTahTop.MenuManager = BarManager1;
            txtVadliTahTop.Name = "txtVadliTahTop";
            txtVadliTahTop.Properties.BeepOnError = false;
            txtVadliTahTop.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtVadliTahTop.Properties.MaskSettings.Set("mask", "n2");
            txtVadliTahTop.Properties.NullText = "0,00";
            txtVadliTahTop.Properties.ReadOnly = true;
            txtVadliTahTop.RightToLeft = RightToLeft.Yes;
            txtVadliTahTop.Size = new System.Drawing.Size(190, 20);
            txtVadliTahTop.TabIndex = 9;
            // 
            // LabelControl10
            // 
            LabelControl10.Location = new System.Drawing.Point(442, 35);
            LabelControl10.Name = "LabelControl10";
            LabelControl10.Size = new System.Drawing.Size(74, 13);
            LabelControl10.TabIndex = 8;
            LabelControl10.Text = "Vadeli Tah. Top";
            // 
            // txtParaUstu
            // 
            txtParaUstu.Location = new System.Drawing.Point(93, 88);
            txtParaUstu.MenuManager = BarManager1;
            txtParaUstu.Name = "txtParaUstu";
            txtParaUstu.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            txtParaUstu.Properties.Appearance.Options.UseBackColor = true;
            txtParaUstu.Properties.BeepOnError = false;
            txtParaUstu.Properties.DisplayFormat.FormatString = "n2";
            txtParaUstu.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtParaUstu.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtParaUstu.Properties.MaskSettings.Set("mask", "n2");
            txtParaUstu.Properties.NullText = "0,00";
            txtParaUstu.Properties.ReadOnly = true;
            txtParaUstu.RightToLeft = RightToLeft.Yes;
            txtParaUstu.Size = new System.Drawing.Size(190, 20);
            txtParaUstu.TabIndex = 7;
            // 
            // LabelControl9
            // 
            LabelControl9.Location = new System.Drawing.Point(12, 91);
            LabelControl9.Name = "LabelControl9";
            LabelControl9.Size = new System.Drawing.Size(47, 13);
            LabelControl9.TabIndex = 6;
            LabelControl9.Text = "Para Üstü";
            // 
            // txtEksikTutar
            // 
            txtEksikTutar.Location = new System.Drawing.Point(93, 62);
            txtEksikTutar.MenuManager = BarManager1;
            txtEksikTutar.Name = "txtEksikTutar";
            txtEksikTutar.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            txtEksikTutar.Properties.Appearance.Options.UseBackColor = true;
            txtEksikTutar.Properties.BeepOnError = false;
            txtEksikTutar.Properties.DisplayFormat.FormatString = "n2";
            txtEksikTutar.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtEksikTutar.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtEksikTutar.Properties.MaskSettings.Set("mask", "n2");
            txtEksikTutar.Properties.NullText = "0,00";
            txtEksikTutar.Properties.ReadOnly = true;
            txtEksikTutar.RightToLeft = RightToLeft.Yes;
            txtEksikTutar.Size = new System.Drawing.Size(190, 20);
            txtEksikTutar.TabIndex = 5;
            // 
            // LabelControl8
            // 
            LabelControl8.Location = new System.Drawing.Point(12, 65);
            LabelControl8.Name = "LabelControl8";
            LabelControl8.Size = new System.Drawing.Size(52, 13);
            LabelControl8.TabIndex = 4;
            LabelControl8.Text = "Eksik Tutar";
            // 
            // txtTahsilatTop
            // 
            txtTahsilatTop.Location = new System.Drawing.Point(93, 36);
            txtTahsilatTop.MenuManager = BarManager1;
            txtTahsilatTop.Name = "txtTahsilatTop";
            txtTahsilatTop.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            txtTahsilatTop.Properties.Appearance.Options.UseBackColor = true;
            txtTahsilatTop.Properties.BeepOnError = false;
            txtTahsilatTop.Properties.DisplayFormat.FormatString = "n2";
            txtTahsilatTop.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTahsilatTop.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtTahsilatTop.Properties.MaskSettings.Set("mask", "n2");
            txtTahsilatTop.Properties.NullText = "0,00";
            txtTahsilatTop.Properties.ReadOnly = true;
            txtTahsilatTop.RightToLeft = RightToLeft.Yes;
            txtTahsilatTop.Size = new System.Drawing.Size(190, 20);
            txtTahsilatTop.TabIndex = 3;
            // 
            // LabelControl7
            // 
            LabelControl7.Location = new System.Drawing.Point(12, 39);
            LabelControl7.Name = "LabelControl7";
            LabelControl7.Size = new System.Drawing.Size(76, 13);
            LabelControl7.TabIndex = 2;
            LabelControl7.Text = "Tahsilat Toplamı";
            // 
            // FrmTahsilatGiris
            // 
            Appearance.BackColor = System.Drawing.SystemColors.ActiveBorder;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1198, 690);
            Controls.Add(GroupControl2);
            Controls.Add(GroupControl1);
            Controls.Add(GroupControl3);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.Image = (System.Drawing.Image)resources.GetObject("FrmTahsilatGiris.IconOptions.Image");
            Name = "FrmTahsilatGiris";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Tahsilat Girişi";
            ((System.ComponentModel.ISupportInitialize)GroupControl1).EndInit();
            GroupControl1.ResumeLayout(false);
            GroupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtDovizTutari.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)BarManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDovTur.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDovKod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtFaturaToplami.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtFaturaTarihi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCariUnvan.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCariKod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)GroupControl2).EndInit();
            GroupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)GridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)ClcKartTipi).EndInit();
            ((System.ComponentModel.ISupportInitialize)RSIKartKodu).EndInit();
            ((System.ComponentModel.ISupportInitialize)RSIDovizKodu).EndInit();
            ((System.ComponentModel.ISupportInitialize)RSIDovizTuru).EndInit();
            ((System.ComponentModel.ISupportInitialize)RSIKasaBankaKodu).EndInit();
            ((System.ComponentModel.ISupportInitialize)GroupControl3).EndInit();
            GroupControl3.ResumeLayout(false);
            GroupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chcVerildi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtOrtalamaGun.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtOrtalamaVade.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtVadliTahTop.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtParaUstu.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEksikTutar.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtTahsilatTop.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }


        private DevExpress.XtraEditors.GroupControl _GroupControl1;

        /// <summary>
        /// Setters that only store the control carry MethodImplOptions.Synchronized, so each one
        /// locks the form instance while it assigns. The same holds for every wrapper below.
        /// </summary>
        internal virtual DevExpress.XtraEditors.GroupControl GroupControl1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupControl1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupControl1 = value;
            }
        }

        private DevExpress.XtraEditors.GroupControl _GroupControl2;

        internal virtual DevExpress.XtraEditors.GroupControl GroupControl2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupControl2;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupControl2 = value;
            }
        }

        private DevExpress.XtraBars.Bar _Bar1;

        internal virtual DevExpress.XtraBars.Bar Bar1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Bar1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Bar1 = value;
            }
        }

        private DevExpress.XtraBars.Bar _Bar2;

        internal virtual DevExpress.XtraBars.Bar Bar2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Bar2;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Bar2 = value;
            }
        }

        private DevExpress.XtraBars.BarManager _BarManager1;

        /// <summary>
        /// BarManager1 owns Bar3 and all bar items, and is also the MenuManager of most editors on
        /// the form.
        /// </summary>
        internal virtual DevExpress.XtraBars.BarManager BarManager1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarManager1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarManager1 = value;
            }
        }

        private DevExpress.XtraBars.Bar _Bar3;

        internal virtual DevExpress.XtraBars.Bar Bar3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Bar3;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Bar3 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _btnKaydet;

        /// <summary>
        /// The assignment in InitializeComponent is what connects the Kaydet button and its F2
        /// shortcut to btnKaydet_ItemClick.
        /// </summary>
        internal virtual DevExpress.XtraBars.BarButtonItem btnKaydet
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnKaydet;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate for the same method and instance compares equal to the one
                // added earlier, so the -= below removes the old subscription.
                DevExpress.XtraBars.ItemClickEventHandler value_ItemClick = new DevExpress.XtraBars.ItemClickEventHandler(btnKaydet_ItemClick);
                if (_btnKaydet is object)
                {
                    _btnKaydet.ItemClick -= value_ItemClick;
                }

                // The handler moves from the old item to the new one, so replacing the item never
                // leaves two subscriptions.
                _btnKaydet = value;
                if (_btnKaydet is object)
                {
                    _btnKaydet.ItemClick += value_ItemClick;
                }
            }
        }

        private DevExpress.XtraBars.BarButtonItem _btnYeni;

        internal virtual DevExpress.XtraBars.BarButtonItem btnYeni
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnYeni;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnYeni = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem5;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem5;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem5 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _btniptal;

        /// <summary>
        /// Kapat and its Escape shortcut reach btniptal_ItemClick through this setter, in the same
        /// way as btnKaydet.
        /// </summary>
        internal virtual DevExpress.XtraBars.BarButtonItem btniptal
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btniptal;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                DevExpress.XtraBars.ItemClickEventHandler value_ItemClick = new DevExpress.XtraBars.ItemClickEventHandler(btniptal_ItemClick);
                if (_btniptal is object)
                {
                    _btniptal.ItemClick -= value_ItemClick;
                }

                _btniptal = value;
                if (_btniptal is object)
                {
                    _btniptal.ItemClick += value_ItemClick;
                }
            }
        }

        private DevExpress.XtraBars.BarDockControl _barDockControlTop;

        internal virtual DevExpress.XtraBars.BarDockControl barDockControlTop
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _barDockControlTop;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _barDockControlTop = value;
            }
        }

        private DevExpress.XtraBars.BarDockControl _barDockControlBottom;

        internal virtual DevExpress.XtraBars.BarDockControl barDockControlBottom
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _barDockControlBottom;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _barDockControlBottom = value;
            }
        }

        private DevExpress.XtraBars.BarDockControl _barDockControlLeft;

        internal virtual DevExpress.XtraBars.BarDockControl barDockControlLeft
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _barDockControlLeft;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _barDockControlLeft = value;
            }
        }

        private DevExpress.XtraBars.BarDockControl _barDockControlRight;

        internal virtual DevExpress.XtraBars.BarDockControl barDockControlRight
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _barDockControlRight;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _barDockControlRight = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem3;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem3;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem3 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem4;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem4;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem4 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem7;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem7
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem7;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem7 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem8;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem8
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem8;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem8 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem9;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem9
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem9;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem9 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem10;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem10
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem10;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem10 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem11;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem11
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem11;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem11 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _btnkayitbil;

        internal virtual DevExpress.XtraBars.BarButtonItem btnkayitbil
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnkayitbil;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnkayitbil = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem13;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem13
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem13;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem13 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem14;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem14
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem14;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem14 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _btnurunkarti;

        internal virtual DevExpress.XtraBars.BarButtonItem btnurunkarti
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnurunkarti;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnurunkarti = value;
            }
        }

        private DevExpress.XtraBars.BarHeaderItem _BarHeaderItem1;

        internal virtual DevExpress.XtraBars.BarHeaderItem BarHeaderItem1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarHeaderItem1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarHeaderItem1 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem15;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem15
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem15;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem15 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _btncardetay;

        internal virtual DevExpress.XtraBars.BarButtonItem btncardetay
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btncardetay;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btncardetay = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem18;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem18
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem18;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem18 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _btncarekstre;

        internal virtual DevExpress.XtraBars.BarButtonItem btncarekstre
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btncarekstre;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btncarekstre = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem12;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem12
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem12;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem12 = value;
            }
        }

        private DevExpress.XtraBars.BarHeaderItem _BarHeaderItem2;

        internal virtual DevExpress.XtraBars.BarHeaderItem BarHeaderItem2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarHeaderItem2;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarHeaderItem2 = value;
            }
        }

        private DevExpress.XtraBars.BarButtonItem _BarButtonItem2;

        internal virtual DevExpress.XtraBars.BarButtonItem BarButtonItem2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BarButtonItem2;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BarButtonItem2 = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl4;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl4;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl4 = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl5;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl5;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl5 = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl6;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl6;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl6 = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl3;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl3;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl3 = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl2;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl2;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl2 = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl1;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl1 = value;
            }
        }

        private DevExpress.XtraGrid.GridControl _GridControl1;

        internal virtual DevExpress.XtraGrid.GridControl GridControl1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridControl1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridControl1 = value;
            }
        }

        private DevExpress.XtraGrid.Views.Grid.GridView _GridView1;

        /// <summary>
        /// Any later GridView1 instance gets CellValueChanged attached here, which keeps the totals
        /// tied to cell edits through AltToplam.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Views.Grid.GridView GridView1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridView1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler value_CellValueChanged = new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(GridView1_CellValueChanged);
                if (_GridView1 is object)
                {
                    _GridView1.CellValueChanged -= value_CellValueChanged;
                }

                _GridView1 = value;
                if (_GridView1 is object)
                {
                    _GridView1.CellValueChanged += value_CellValueChanged;
                }
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTBASLIK;

        /// <summary>
        /// Holds the payment type code. OdemeYonteminiDoldur uses it as the key that finds the
        /// row's ODETIPSIRANO, and both loaders drop rows where it is empty.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTBASLIK
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTBASLIK;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTBASLIK = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTTUTAR;

        /// <summary>
        /// An empty amount cell counts as 0 in AltToplam, and OdemeYonteminiDoldur skips the whole
        /// row when saving.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTTUTAR
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTTUTAR;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTTUTAR = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTVADESAYI;

        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTVADESAYI
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTVADESAYI;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTVADESAYI = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTONCELIK;

        /// <summary>
        /// Holds the card type id (1 to 7) from the RSIKartKodu lookup. Saving writes an empty cell
        /// as 0, and OdemeTurleriniGetir turns 0 back into an empty cell.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTONCELIK
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTONCELIK;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTONCELIK = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTDOVKOD;

        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTDOVKOD
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTDOVKOD;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTDOVKOD = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTDOVTUR;

        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTDOVTUR
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTDOVTUR;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTDOVTUR = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTDOVTUTAR;

        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTDOVTUTAR
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTDOVTUTAR;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTDOVTUTAR = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTVADETAR;

        /// <summary>
        /// An empty due date is saved as 01.01.1900, and OdemeTurleriniGetir turns that date back
        /// into NULL, which shows as an empty cell.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTVADETAR
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTVADETAR;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTVADETAR = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTKARTKOD;

        /// <summary>
        /// Holds a cash register code when İşlem Tipi is 2 and a bank account code when it is 6,
        /// both filled by RSIKasaBankaKodu_ButtonClick.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTKARTKOD
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTKARTKOD;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTKARTKOD = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTFORMULL;

        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTFORMULL
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTFORMULL;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTFORMULL = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTTAMSAYI1;

        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTTAMSAYI1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTTAMSAYI1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTTAMSAYI1 = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTTAMSAYI2;

        /// <summary>
        /// Holds ODETIPISLEMNO of the payment type. The value 2 or 6 decides which pick list
        /// RSIKasaBankaKodu opens, and 6 also triggers the missing bank code question on save.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTTAMSAYI2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTTAMSAYI2;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTTAMSAYI2 = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridFFTKOSUL;

        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridFFTKOSUL
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridFFTKOSUL;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridFFTKOSUL = value;
            }
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RSIDovizKodu;

        /// <summary>
        /// The glyph button of the currency code column reaches RSIDovizKodu_ButtonClick through
        /// this wiring.
        /// </summary>
        internal virtual DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RSIDovizKodu
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RSIDovizKodu;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                DevExpress.XtraEditors.Controls.ButtonPressedEventHandler value_ButtonClick = new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(RSIDovizKodu_ButtonClick);
                if (_RSIDovizKodu is object)
                {
                    _RSIDovizKodu.ButtonClick -= value_ButtonClick;
                }

                _RSIDovizKodu = value;
                if (_RSIDovizKodu is object)
                {
                    _RSIDovizKodu.ButtonClick += value_ButtonClick;
                }
            }
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RSIDovizTuru;

        /// <summary>
        /// The glyph button of the currency type column reaches RSIDovizTuru_ButtonClick through
        /// this wiring.
        /// </summary>
        internal virtual DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RSIDovizTuru
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RSIDovizTuru;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                DevExpress.XtraEditors.Controls.ButtonPressedEventHandler value_ButtonClick = new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(RSIDovizTuru_ButtonClick);
                if (_RSIDovizTuru is object)
                {
                    _RSIDovizTuru.ButtonClick -= value_ButtonClick;
                }

                _RSIDovizTuru = value;
                if (_RSIDovizTuru is object)
                {
                    _RSIDovizTuru.ButtonClick += value_ButtonClick;
                }
            }
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RSIKasaBankaKodu;

        /// <summary>
        /// The button of the cash/bank code column reaches RSIKasaBankaKodu_ButtonClick through
        /// this wiring.
        /// </summary>
        internal virtual DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RSIKasaBankaKodu
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RSIKasaBankaKodu;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                DevExpress.XtraEditors.Controls.ButtonPressedEventHandler value_ButtonClick = new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(RSIKasaBankaKodu_ButtonClick);
                if (_RSIKasaBankaKodu is object)
                {
                    _RSIKasaBankaKodu.ButtonClick -= value_ButtonClick;
                }

                _RSIKasaBankaKodu = value;
                if (_RSIKasaBankaKodu is object)
                {
                    _RSIKasaBankaKodu.ButtonClick += value_ButtonClick;
                }
            }
        }

        private DevExpress.XtraEditors.GroupControl _GroupControl3;

        internal virtual DevExpress.XtraEditors.GroupControl GroupControl3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupControl3;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupControl3 = value;
            }
        }

        private DevExpress.XtraEditors.CheckEdit _chcVerildi;

        internal virtual DevExpress.XtraEditors.CheckEdit chcVerildi
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _chcVerildi;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _chcVerildi = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtOrtalamaGun;

        internal virtual DevExpress.XtraEditors.TextEdit txtOrtalamaGun
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtOrtalamaGun;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtOrtalamaGun = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl12;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl12
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl12;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl12 = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtOrtalamaVade;

        internal virtual DevExpress.XtraEditors.TextEdit txtOrtalamaVade
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtOrtalamaVade;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtOrtalamaVade = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl11;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl11
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl11;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl11 = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtVadliTahTop;

        internal virtual DevExpress.XtraEditors.TextEdit txtVadliTahTop
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtVadliTahTop;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtVadliTahTop = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl10;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl10
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl10;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl10 = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtParaUstu;

        /// <summary>
        /// Holds the change: how far the collected total exceeds the invoice total, never below 0.
        /// Save checks it, and every payment entry carries it in FFTSAYI1.
        /// </summary>
        internal virtual DevExpress.XtraEditors.TextEdit txtParaUstu
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtParaUstu;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtParaUstu = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl9;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl9
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl9;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl9 = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtEksikTutar;

        /// <summary>
        /// Holds the missing amount, never below 0. A positive value makes save ask before going
        /// on.
        /// </summary>
        internal virtual DevExpress.XtraEditors.TextEdit txtEksikTutar
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtEksikTutar;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtEksikTutar = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl8;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl8
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl8;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl8 = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtTahsilatTop;

        /// <summary>
        /// Holds the sum of the Tutar cells, set by AltToplam and read back when the change is
        /// derived.
        /// </summary>
        internal virtual DevExpress.XtraEditors.TextEdit txtTahsilatTop
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtTahsilatTop;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtTahsilatTop = value;
            }
        }

        private DevExpress.XtraEditors.LabelControl _LabelControl7;

        internal virtual DevExpress.XtraEditors.LabelControl LabelControl7
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelControl7;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelControl7 = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtDovizTutari;

        public virtual DevExpress.XtraEditors.TextEdit txtDovizTutari
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtDovizTutari;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtDovizTutari = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtDovKod;

        public virtual DevExpress.XtraEditors.TextEdit txtDovKod
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtDovKod;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtDovKod = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtFaturaToplami;

        /// <summary>
        /// The invoice total that every comparison in AltToplam starts from. It is also the amount
        /// of the 2000 header entry. Among the public invoice boxes it is the only one this form's
        /// code reads.
        /// </summary>
        public virtual DevExpress.XtraEditors.TextEdit txtFaturaToplami
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtFaturaToplami;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtFaturaToplami = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtFaturaTarihi;

        public virtual DevExpress.XtraEditors.TextEdit txtFaturaTarihi
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtFaturaTarihi;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtFaturaTarihi = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtCariUnvan;

        public virtual DevExpress.XtraEditors.TextEdit txtCariUnvan
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtCariUnvan;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtCariUnvan = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtCariKod;

        public virtual DevExpress.XtraEditors.TextEdit txtCariKod
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtCariKod;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtCariKod = value;
            }
        }

        private DevExpress.XtraEditors.TextEdit _txtDovTur;

        public virtual DevExpress.XtraEditors.TextEdit txtDovTur
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtDovTur;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtDovTur = value;
            }
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit _ClcKartTipi;

        /// <summary>
        /// One calculator editor serves both Tutar and Döviz Tutarı, so changing its mask or format
        /// affects both columns.
        /// </summary>
        internal virtual DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit ClcKartTipi
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ClcKartTipi;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ClcKartTipi = value;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn _GridODETIPSIRANO;

        /// <summary>
        /// Not visible, but its values stay in the bound table, where OdemeYonteminiDoldur reads
        /// them through Compute to build FFTKONU.
        /// </summary>
        internal virtual DevExpress.XtraGrid.Columns.GridColumn GridODETIPSIRANO
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridODETIPSIRANO;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GridODETIPSIRANO = value;
            }
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _RSIKartKodu;

        /// <summary>
        /// Its list is built in FrmTahsilatGiris_Load. ValueMember id is what the cell stores, and
        /// DisplayMember name is what the user sees.
        /// </summary>
        internal virtual DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit RSIKartKodu
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RSIKartKodu;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RSIKartKodu = value;
            }
        }

        /// <summary>
        /// One connection is shared by both loaders. Each loader closes it before opening it again.
        /// </summary>
        private System.Data.SqlClient.SqlConnection Baglan;
        private ObredexCommon.Obredex.Editors.Messages Msg;
        private ObredexCommon.Obredex.Editors.SaveRestore Lay;
        private ObredexCommon.Obredex.Convert Cevir;
        /// <summary>
        /// con converts amount strings to decimals in OdemeYonteminiDoldur.
        /// </summary>
        private ObredexCommon.Obredex.Convert con;

        /// <summary>
        /// Called from Load. It empties the output list left from any earlier run and computes the
        /// totals from whatever the grid holds at that moment.
        /// </summary>
        public void AcilistaYapilanIslemler()
        {
            FatFisToplam.Clear();
            AltToplam();
        }

        /// <summary>
        /// Loads only the rows already saved for RefNo, with no payment type template rows. FFTKONU
        /// 2000 is excluded, so the header entry written by OdemeYonteminiDoldur never appears as a
        /// grid row.
        /// </summary>
        public void EskiTahsilat(int RefNo)
        {
            try
            {
                // Closing a connection that is still open lets the Open below run without
                // throwing.
                if (Baglan.State == System.Data.ConnectionState.Open)
                    Baglan.Close();
                Baglan.Open();
                {
                    var komut = new System.Data.SqlClient.SqlCommand();
                    komut.Connection = Baglan;
                    komut.CommandText = " SELECT        FFTBASLIK, FFTTUTAR, FFTVADESAYI, FFTONCELIK, FFTDOVKOD, FFTDOVTUR, FFTDOVTUTAR, FFTVADETAR, FFTKARTKOD, FFTFORMUL AS FFTFORMULL, FFTTAMSAYI1, FFTTAMSAYI2, FFTKOSUL, '' AS ODETIPSIRANO\r\n                          FROM            dbo.FATFISTOPLAM\r\n                          WHERE        (FFTREFNO = @RefNo and FFTKONU<>'2000') ";
                    // The number is sent as a string, so SQL Server converts it for the comparison
                    // with FFTREFNO.
                    komut.Parameters.AddWithValue("@RefNo", Conversions.ToString(RefNo));
                    var oDataAdapter = new System.Data.SqlClient.SqlDataAdapter(komut);
                    var DtTahsilat = new System.Data.DataTable();
                    oDataAdapter.Fill(DtTahsilat);
                    // Rows without a payment type code are dropped, as in OdemeTurleriniGetir, so
                    // every grid row has an FFTBASLIK to look up on save.
                    foreach (var r in DtTahsilat.Select("ISNULL(FFTBASLIK, '') = ''")) DtTahsilat.Rows.Remove(r);
                    GridControl1.DataSource = DtTahsilat;
                    // Binding a new data source raises no CellValueChanged, so the totals are
                    // computed here explicitly.
                    AltToplam();
                }
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
            finally
            {
                // The connection is closed whether the load succeeds or fails.
                Baglan.Close();
            }
        }

        /// <summary>
        /// Builds one grid row per payment type and fills in what was already saved for
        /// FaturaRefNo. Loaded rows keep the payment types' order.
        /// </summary>
        public void OdemeTurleriniGetir()
        {
            try
            {
                if (Baglan.State == System.Data.ConnectionState.Open)
                    Baglan.Close();
                Baglan.Open();
                {
                    var komut = new System.Data.SqlClient.SqlCommand();
                    komut.Connection = Baglan;
                    // The inner UNION adds a blank template row for each ODEMETIP type to the
                    // invoice's saved rows, leaving out the 2000 header. Grouping merges a saved
                    // row into its template only when every grouped column equals the template's
                    // blanks. Zero sums, card type 0 and the 1900-01-01 date become NULL, so they
                    // show as empty cells. SUM(ODETIPSIRANO) gives a merged row its type's number.
                    // A saved row with, for example, installments stays apart with 0 and sorts to
                    // the top.
                    komut.CommandText = "SELECT       FFTBASLIK, CASE WHEN SUM(FFTTUTAR) = 0 THEN NULL ELSE SUM(FFTTUTAR) END AS FFTTUTAR, FFTVADESAYI, CASE WHEN FFTONCELIK = 0 THEN NULL ELSE FFTONCELIK END AS FFTONCELIK, \r\n                         FFTDOVKOD, FFTDOVTUR, CASE WHEN SUM(FFTDOVTUTAR) = 0 THEN NULL ELSE SUM(FFTDOVTUTAR) END AS FFTDOVTUTAR, CASE WHEN FFTVADETAR = '1900-01-01 00:00:00.000' THEN NULL \r\n                         ELSE FFTVADETAR END AS FFTVADETAR, MAX(FFTKARTKOD) AS FFTKARTKOD, FFTFORMULL, FFTTAMSAYI1, FFTTAMSAYI2, FFTKOSUL, SUM(ODETIPSIRANO) AS ODETIPSIRANO\r\nFROM            (SELECT        ODETIPKOD AS FFTBASLIK, NULL AS FFTTUTAR, 0 AS FFTVADESAYI, '' AS FFTONCELIK, '' AS FFTDOVKOD, '' AS FFTDOVTUR, NULL AS FFTDOVTUTAR, '' AS FFTVADETAR, '' AS FFTKARTKOD, \r\n                                                    ODETIPACIKLAMA AS FFTFORMULL, ODETIPKAPAMAFLAG AS FFTTAMSAYI1, ODETIPISLEMNO AS FFTTAMSAYI2, '' AS FFTKOSUL, ODETIPSIRANO\r\n                          FROM            dbo.ODEMETIP\r\n                          UNION\r\n                          SELECT        FFTBASLIK, FFTTUTAR, FFTVADESAYI, FFTONCELIK, FFTDOVKOD, FFTDOVTUR, FFTDOVTUTAR, FFTVADETAR, FFTKARTKOD, FFTFORMUL, FFTTAMSAYI1, FFTTAMSAYI2, FFTKOSUL, '' AS ODETIPSIRANO\r\n                          FROM            dbo.FATFISTOPLAM\r\n                          WHERE        (FFTREFNO = @RefNo) AND (FFTKONU <> '2000')) AS QQ\r\nGROUP BY FFTBASLIK, FFTVADESAYI, FFTONCELIK, FFTDOVKOD, FFTDOVTUR, FFTVADETAR, FFTFORMULL, FFTTAMSAYI1, FFTTAMSAYI2, FFTKOSUL\r\nORDER BY ODETIPSIRANO";
                    // Uses the form's FaturaRefNo, not a method argument, so it must be set before
                    // this call.
                    komut.Parameters.AddWithValue("@RefNo", Conversions.ToString(FaturaRefNo));
                    var oDataAdapter = new System.Data.SqlClient.SqlDataAdapter(komut);
                    var DtTahsilat = new System.Data.DataTable();
                    oDataAdapter.Fill(DtTahsilat);
                    // The invoice's own values (addresses, discount share, ...) in FATFISTOPLAM have no payment type.
                    foreach (var r in DtTahsilat.Select("ISNULL(FFTBASLIK, '') = ''")) DtTahsilat.Rows.Remove(r);
                    // Totals are not computed here. Load and each time the form becomes visible
                    // run AltToplam afterwards.
                    GridControl1.DataSource = DtTahsilat;
                    if (Baglan.State == System.Data.ConnectionState.Open)
                        Baglan.Close();
                }
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Opens the currency code list modally and writes the chosen DovKod into the focused row's
        /// Döviz Kodu cell.
        /// </summary>
        private void RSIDovizKodu_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                var Dovizle = new ObredexForms.FrmListDovizKod();
                Dovizle.ShowDialog();
                string DovKod = null;
                try
                {
                    // When the list returns no row, reading Result[0] fails and the inner catch
                    // keeps the cell unchanged without showing a message.
                    DovKod = Dovizle.Result[0].DovKod.ToString();
                    GridView1.SetFocusedRowCellValue(GridFFTDOVKOD.FieldName, DovKod);
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Works like RSIDovizKodu_ButtonClick but for the currency type. Here only an out-of-range
        /// index is silenced, and any other error is shown.
        /// </summary>
        private void RSIDovizTuru_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var Dovizle = new ObredexForms.FrmListDovizTur();
            Dovizle.ShowDialog();
            string DovTurKod = null;
            try
            {
                DovTurKod = Dovizle.Result[0].DovTurKod.ToString();
                GridView1.SetFocusedRowCellValue(GridFFTDOVTUR.FieldName, DovTurKod);
            }
            catch (ArgumentOutOfRangeException ex)
            {
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        private void RSIKasaBankaKodu_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The focused row's İşlem Tipi picks the list. For example, 2 opens the cash registers
            // and 6 opens the bank accounts. Any other value opens nothing and leaves the cell as
            // it is.
            int OdemeTipi = Conversions.ToInteger(GridView1.GetFocusedRowCellValue(GridFFTTAMSAYI2.FieldName).ToString());
            if (OdemeTipi == 2)
            {
                var Kasal = new ObredexKasaForms.FrmListKasaKart(true);
                Kasal.ShowDialog();
                try
                {
                    // The chosen cash register code goes into FFTKARTKOD, the same column that
                    // holds bank codes for type 6 rows.
                    GridView1.SetFocusedRowCellValue(GridFFTKARTKOD.FieldName, Kasal.Result[0].KasKod);
                }
                catch (Exception ex)
                {
                    Msg.Hata(ex);
                }
            }

            if (OdemeTipi == 6)
            {
                var Bankal = new ObredexBankaForms.FrmListBankHesap(true);
                Bankal.ShowDialog();
                try
                {
                    // The bank account code goes into FFTKARTKOD. Save checks this cell for every
                    // type 6 row that has an amount.
                    GridView1.SetFocusedRowCellValue(GridFFTKARTKOD.FieldName, Bankal.Result[0].BanKod);
                }
                catch (Exception ex)
                {
                    Msg.Hata(ex);
                }
            }
        }

        /// <summary>
        /// Builds the fixed card type list in memory and then resets the output and totals. This
        /// runs after the opener's setup that comes before showing the form.
        /// </summary>
        private void FrmTahsilatGiris_Load(object sender, EventArgs e)
        {
            try
            {
                var Kart = new System.Data.DataTable();
                Kart.Columns.Add("id", typeof(int));
                Kart.Columns.Add("name", typeof(string));
                Kart.Rows.Add(1, "Kendi Kredi Kartı");
                Kart.Rows.Add(2, "Diğer Kredi Kartı");
                Kart.Rows.Add(3, "Kendi ATM Kartı");
                Kart.Rows.Add(4, "Diğer ATM Kartı");
                Kart.Rows.Add(5, "Yurtdışı Kredi Kartı");
                Kart.Rows.Add(6, "Yurtdışı ATM Kartı");
                Kart.Rows.Add(7, "Kendi Puan Kartı");
                // The id column is stored in the cell and the name is displayed. The ids 1 to 7
                // are what OdemeYonteminiDoldur saves as FFTONCELIK.
                RSIKartKodu.ValueMember = "id";
                RSIKartKodu.DisplayMember = "name";
                RSIKartKodu.DataSource = Kart;
                AcilistaYapilanIslemler();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Any edited cell, not only an amount, recomputes all totals.
        /// </summary>
        private void GridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                AltToplam();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Sums the Tutar column over the grid's data rows and derives the missing amount and the
        /// change, each clamped at 0. For example, with an invoice of 1000 and rows of 600 and 500,
        /// the total is 1100, the missing amount 0 and the change 100. With only the 600 row, the
        /// missing amount is 400 and the change 0.
        /// </summary>
        private void AltToplam()
        {
            try
            {
                decimal ToplamTahsilat = 0m, ToplamDovizTahsilat = 0m, EksikTutar;
                int sy;
                {
                    var withBlock = GridView1;
                    int loopTo = withBlock.DataRowCount - 1;
                    for (sy = 0; sy <= loopTo; sy++)
                    {
                        // An empty or DBNull cell gives an empty string and counts as 0. Other
                        // cells are parsed as decimal.
                        ToplamTahsilat = ToplamTahsilat + (withBlock.GetRowCellValue(sy, GridFFTTUTAR.FieldName).ToString().Length == 0 ? 0 : Conversions.ToDecimal(withBlock.GetRowCellValue(sy, GridFFTTUTAR.FieldName).ToString()));
                        ToplamDovizTahsilat = ToplamDovizTahsilat + (withBlock.GetRowCellValue(sy, GridFFTDOVTUTAR.FieldName).ToString().Length == 0 ? 0 : Conversions.ToDecimal(withBlock.GetRowCellValue(sy, GridFFTDOVTUTAR.FieldName).ToString()));
                    }
                }

                txtTahsilatTop.EditValue = ToplamTahsilat;
                // A null invoice total is treated as 0, so with nothing loaded the missing amount
                // stays 0.
                EksikTutar = (decimal.Compare(Conversions.ToDecimal(txtFaturaToplami.EditValue == null ? 0 : txtFaturaToplami.EditValue) - ToplamTahsilat, 0m) < 0) ? 0m : Conversions.ToDecimal(txtFaturaToplami.EditValue == null ? 0 : txtFaturaToplami.EditValue) - ToplamTahsilat;
                txtEksikTutar.EditValue = EksikTutar;
                // Reads back the total just written to txtTahsilatTop, so this line must stay
                // after that assignment.
                txtParaUstu.EditValue = (decimal.Compare(Conversions.ToDecimal(txtTahsilatTop.EditValue) - Conversions.ToDecimal(txtFaturaToplami.EditValue), 0m) < 0) ? 0m : Conversions.ToDecimal(txtTahsilatTop.EditValue) - Conversions.ToDecimal(txtFaturaToplami.EditValue);
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Runs the checks in order (shortfall, surplus, no payment at all) and each can stop the
        /// save. It then builds the output entries, asks about type 6 rows without a bank code, and
        /// closes with OK.
        /// </summary>
        private void btnKaydet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // For example, a 1000 invoice with 400 collected has a missing amount of 600, so
                // the user must confirm.
                if (decimal.Compare(Conversions.ToDecimal(txtEksikTutar.EditValue), 0m) > 0)
                {
                    if (Msg.Sor("Eksik Tahsilat var Yinede Devam Etmek istiyor musunuz ? ", true) == DialogResult.OK)
                    {
                    }
                    else
                    {
                        return;
                    }
                }

                if (decimal.Compare(Conversions.ToDecimal(txtParaUstu.EditValue), 0m) > 0)
                {
                    if (Msg.Sor("Tahsilat Tutarı Fatura Toplamından Fazla Devam Etmek istiyor musunuz ? ", true) == DialogResult.OK)
                    {
                    }
                    else
                    {
                        return;
                    }
                }

                // On a non-zero invoice with nothing entered, the user is asked twice: first about
                // the shortfall here above, then here. On a zero invoice only this question
                // appears.
                if (decimal.Compare(Conversions.ToDecimal(txtParaUstu.EditValue), 0m) == 0 & decimal.Compare(Conversions.ToDecimal(txtTahsilatTop.EditValue), 0m) == 0)
                {
                    if (Msg.Sor("Hiç Tahsilat Girilmemiş İşleme Devam Etmek istiyor musunuz ?", true) == DialogResult.OK)
                    {
                    }
                    else
                    {
                        return;
                    }
                }

                // The entries are built before the bank check. A refusal after that point must
                // clear FatFisToplam again. Refusals before this line return before anything is
                // added.
                OdemeYonteminiDoldur();
                bool girilenHataliMi = false;
                int satir;
                {
                    var withBlock = GridView1;
                    int loopTo = withBlock.DataRowCount - 1;
                    for (satir = 0; satir <= loopTo; satir++)
                    {
                        // Only rows with an amount are checked. The loop stops at the first type 6
                        // row whose bank code is empty.
                        if (withBlock.GetRowCellValue(satir, GridFFTTUTAR.FieldName).ToString().Trim().Length > 0)
                        {
                            if (Conversions.ToDouble(withBlock.GetRowCellValue(satir, GridFFTTAMSAYI2.FieldName).ToString()) == 6d) // Bank
                            {
                                if (withBlock.GetRowCellValue(satir, GridFFTKARTKOD.FieldName).ToString().Trim().Length == 0)
                                {
                                    girilenHataliMi = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (girilenHataliMi == true)
                {
                    if (Msg.Sor("Banka Hesap Kodu Belirtilmemiştir\r\nBu Durumda Banka Fişi Kaydı Yapılmaz\r\nFatura Kaydı İşlemine Devam Etmek İstiyor musunuz ?", true) == DialogResult.OK)
                    {
                    }
                    else
                    {
                        // Clears the entries built above, so the next save starts again from an
                        // empty list.
                        FatFisToplam.Clear();
                        return;
                    }
                }

                // Closing with OK leaves FatFisToplam filled for the opener to read.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Turns the grid into FATFISTOPLAM entries. It first adds a header with FFTKONU 2000,
        /// source 3, title TAHSİLAT and the invoice total, with every other field blank or 0. Then
        /// it adds one entry per row that has an amount. Both loaders skip FFTKONU 2000, so the
        /// header never comes back as a grid row.
        /// </summary>
        private void OdemeYonteminiDoldur()
        {
            try
            {
                // FATURA TOPLAMI

                var oEntryFatFis = new ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATFISTOPLAM();
                oEntryFatFis.FFTTUTAR = txtFaturaToplami.ToString().Trim().Length == 0 ? 0 : Conversions.ToDecimal(txtFaturaToplami.EditValue);
                oEntryFatFis.FFTKAYNAK = 3;
                oEntryFatFis.FFTKONU = Conversions.ToInteger("2000");
                oEntryFatFis.FFTBASLIK = "TAHSİLAT";
                oEntryFatFis.FFTONCELIK = 0;
                oEntryFatFis.FFTFORMUL = "";
                oEntryFatFis.FFTDOVKOD = "";
                oEntryFatFis.FFTDOVTUR = "";
                oEntryFatFis.FFTDOVTUTAR = 0;
                // The day and the month are both 01, so the date parses the same whatever the
                // culture's order. The loader treats this date as no due date.
                oEntryFatFis.FFTVADETAR = Conversions.ToDate("01.01.1900");
                oEntryFatFis.FFTTAMSAYI1 = 0;
                oEntryFatFis.FFTTAMSAYI2 = 0;
                oEntryFatFis.FFTKOSUL = "";
                oEntryFatFis.FFTSAYI1 = 0m;
                oEntryFatFis.FFTVADESAYI = 0;
                oEntryFatFis.FFTKARTKOD = "";
                FatFisToplam.Add(oEntryFatFis);
                int sy;
                {
                    var withBlock = GridView1;
                    int loopTo = withBlock.DataRowCount - 1;
                    for (sy = 0; sy <= loopTo; sy++)
                    {
                        // Rows whose amount cell is empty are not saved. A row holding 0 is saved.
                        if (withBlock.GetRowCellValue(sy, GridFFTTUTAR.FieldName).ToString().Trim().Length > 0)
                        {
                            var oEntryOdeme = new ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATFISTOPLAM();
                            // A saved row that did not merge with its payment type (ODETIPSIRANO 0) takes the type's number, not the header's 2000.
                            string sira = Conversions.ToString(((System.Data.DataTable)GridControl1.DataSource).Compute("MAX(ODETIPSIRANO)", "FFTBASLIK = '" + withBlock.GetRowCellValue(sy, GridFFTBASLIK.FieldName).ToString().Replace("'", "''") + "'"));
                            // The Compute filter takes the highest ODETIPSIRANO among all rows
                            // with this title, with quotes doubled. This way a separate saved row
                            // also receives its template's number.
                            oEntryOdeme.FFTTUTAR = withBlock.GetRowCellValue(sy, GridFFTTUTAR.FieldName).ToString().Trim().Length == 0 ? 0 : con.StringToDecimal(withBlock.GetRowCellValue(sy, GridFFTTUTAR.FieldName).ToString());
                            oEntryOdeme.FFTKAYNAK = 3;
                            // The number becomes FFTKONU after "20" or "200". For example, "3"
                            // gives 2003 and "12" gives 2012, which keeps every payment entry
                            // apart from the 2000 header.
                            oEntryOdeme.FFTKONU = sira.Length == 1 ? Conversions.ToInteger("200" + sira) : Conversions.ToInteger("20" + sira);
                            oEntryOdeme.FFTBASLIK = withBlock.GetRowCellValue(sy, GridFFTBASLIK.FieldName).ToString();
                            oEntryOdeme.FFTONCELIK = withBlock.GetRowCellValue(sy, GridFFTONCELIK.FieldName).ToString().Trim().Length == 0 ? 0 : Conversions.ToInteger(withBlock.GetRowCellValue(sy, GridFFTONCELIK.FieldName).ToString());
                            oEntryOdeme.FFTFORMUL = withBlock.GetRowCellValue(sy, GridFFTFORMULL.FieldName).ToString();
                            oEntryOdeme.FFTDOVKOD = withBlock.GetRowCellValue(sy, GridFFTDOVKOD.FieldName).ToString();
                            oEntryOdeme.FFTDOVTUR = withBlock.GetRowCellValue(sy, GridFFTDOVTUR.FieldName).ToString();
                            oEntryOdeme.FFTDOVTUTAR = withBlock.GetRowCellValue(sy, GridFFTDOVTUTAR.FieldName).ToString().Trim().Length == 0 ? 0 : Conversions.ToDecimal(withBlock.GetRowCellValue(sy, GridFFTDOVTUTAR.FieldName).ToString());
                            // An empty due date becomes 01.01.1900, which is the value
                            // OdemeTurleriniGetir shows as an empty cell again.
                            oEntryOdeme.FFTVADETAR = withBlock.GetRowCellValue(sy, GridFFTVADETAR.FieldName).ToString().Length == 0 ? Conversions.ToDate("01.01.1900") : Conversions.ToDate(withBlock.GetRowCellValue(sy, GridFFTVADETAR.FieldName).ToString());
                            oEntryOdeme.FFTTAMSAYI1 = withBlock.GetRowCellValue(sy, GridFFTTAMSAYI1.FieldName).ToString().Trim().Length == 0 ? 0 : Conversions.ToInteger(withBlock.GetRowCellValue(sy, GridFFTTAMSAYI1.FieldName).ToString());
                            oEntryOdeme.FFTTAMSAYI2 = withBlock.GetRowCellValue(sy, GridFFTTAMSAYI2.FieldName).ToString().Trim().Length == 0 ? 0 : Conversions.ToInteger(withBlock.GetRowCellValue(sy, GridFFTTAMSAYI2.FieldName).ToString());
                            oEntryOdeme.FFTKOSUL = withBlock.GetRowCellValue(sy, GridFFTKOSUL.FieldName).ToString();
                            // Every payment entry carries the change of the whole payment. With a
                            // change of 100, each entry gets 100, while the header entry keeps 0.
                            oEntryOdeme.FFTSAYI1 = con.StringToDecimal(Conversions.ToString(txtParaUstu.EditValue));
                            oEntryOdeme.FFTVADESAYI = withBlock.GetRowCellValue(sy, GridFFTVADESAYI.FieldName).ToString().Trim().Length == 0 ? 0 : Conversions.ToInteger(withBlock.GetRowCellValue(sy, GridFFTVADESAYI.FieldName).ToString());
                            oEntryOdeme.FFTKARTKOD = withBlock.GetRowCellValue(sy, GridFFTKARTKOD.FieldName).ToString();
                            FatFisToplam.Add(oEntryOdeme);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Closing without setting DialogResult leaves a modal form with Cancel, so the opener can
        /// tell this from a save.
        /// </summary>
        private void btniptal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Msg.Hata(ex);
            }
        }

        /// <summary>
        /// Handlers and helper objects come first, then FaturaRefNo is set to -1 and the output
        /// list is created, then the Config check runs, and last the controls are built.
        /// </summary>
        public FrmTahsilatGiris()
        {
            Load += FrmTahsilatGiris_Load;
            // Runs the totals each time the form becomes visible, so they match txtFaturaToplami
            // and the grid as they are at that moment.
            VisibleChanged += (s, e) => { if (Visible) AltToplam(); };
            Baglan = new System.Data.SqlClient.SqlConnection(ObredexCommon.Islemler.Command.Connection.ConnectionString);
            Msg = new ObredexCommon.Obredex.Editors.Messages();
            Lay = new ObredexCommon.Obredex.Editors.SaveRestore(ObredexCommon.Islemler.LayoutPath, ObredexCommon.Islemler.KulKod);
            Cevir = new ObredexCommon.Obredex.Convert();
            con = new ObredexCommon.Obredex.Convert();
            FaturaRefNo = -1;
            FatFisToplam = new System.Collections.Generic.List<ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATFISTOPLAM>();
            // Close is called when the first Config entry has MdlFatura set to false.
            if (ObredexCommon.Islemler.Config[0].MdlFatura == false)
            {
                Close();
            }

            InitializeComponent();
        }
    }
}
