using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.Resources;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace PriveVio
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class FrmFatura : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarManager _BarManager1;
        private DevExpress.XtraBars.BarDockControl _barDockControlTop;
        private DevExpress.XtraBars.BarDockControl _barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl _barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl _barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl _XtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage _XtraTabFisBilgileri;
        private DevExpress.XtraTab.XtraTabPage _XtraTabEkbilgiler;
        private DevExpress.XtraTab.XtraTabPage _XtraTabIletisimBilgileri;
        private DevExpress.XtraTab.XtraTabPage _XtraTabDovizBilgileri;
        private DevExpress.XtraTab.XtraTabPage _XtraTabBaglantiBilgileri;
        private DevExpress.XtraTab.XtraTabControl _XtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage _XtraTabPage6;
        private DevExpress.XtraBars.BarButtonItem _btnKaydet;
        private DevExpress.XtraBars.BarButtonItem _btnIptal;
        private DevExpress.XtraBars.BarButtonItem _BarButtonItem3;
        private DevExpress.XtraBars.BarButtonItem _BarButtonItem4;
        private DevExpress.XtraBars.BarButtonItem _btnListe;
        private DevExpress.XtraBars.BarSubItem _btnDetayBilgi;
        private DevExpress.XtraBars.BarLargeButtonItem _btnOnce;
        private DevExpress.XtraBars.BarLargeButtonItem _btnsonraki;
        private DevExpress.XtraBars.BarButtonItem _btnKapat;
        private DevExpress.XtraBars.Bar _Bar2;
        private DevExpress.XtraTab.XtraTabControl _XtraTabControl3;
        private DevExpress.XtraTab.XtraTabPage _XtraTabPage8;
        private DevExpress.XtraBars.BarButtonItem _btnSatirEkle;
        private DevExpress.XtraBars.BarButtonItem _btnSatirSil;
        private DevExpress.XtraBars.BarButtonItem _btnOtoGenislik;
        private DevExpress.XtraBars.StandaloneBarDockControl _StandaloneBarDockControl1;
        private DevExpress.XtraBars.Docking.DockManager _DockManager1;
        private DevExpress.XtraBars.BarButtonItem _btnSutunSecimi;
        private DevExpress.XtraBars.BarButtonItem _BarButtonItem11;
        private DevExpress.XtraGrid.GridControl _GridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView _GridViewFaturaKalem;
        private DevExpress.XtraEditors.GroupControl _GroupControl4;
        private DevExpress.XtraBars.BarButtonItem _btnkayitbil;
        private DevExpress.XtraEditors.LabelControl _LabelControl12;
        private DevExpress.XtraEditors.LabelControl _LabelControl11;
        private DevExpress.XtraEditors.TextEdit _txtFatFisGCFLAG;
        private DevExpress.XtraEditors.TextEdit _txtFatFisTIPI;
        private DevExpress.XtraEditors.LabelControl _LabelControl34;
        private DevExpress.XtraEditors.LabelControl _LabelControl33;
        private DevExpress.XtraEditors.LabelControl _LabelControl32;
        private DevExpress.XtraEditors.TextEdit _txtFatFisVerDaire;
        private DevExpress.XtraEditors.TextEdit _txtFatFisGENDOVTOP;
        private DevExpress.XtraEditors.LabelControl _LabelControl37;
        private DevExpress.XtraEditors.LabelControl _LabelControl36;
        private DevExpress.XtraEditors.LabelControl _LabelControl39;
        private DevExpress.XtraEditors.LabelControl _LabelControl38;
        private DevExpress.XtraEditors.LabelControl _LabelControl35;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisDOVKUR;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisDOVTUR;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisDOVKOD;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisTRNTIPI;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisISYKOD;
        private DevExpress.XtraEditors.LabelControl _LabelControl43;
        private DevExpress.XtraEditors.LabelControl _LabelControl42;
        private DevExpress.XtraEditors.LabelControl _LabelControl50;
        private DevExpress.XtraEditors.LabelControl _LabelControl48;
        private DevExpress.XtraEditors.LabelControl _LabelControl47;
        private DevExpress.XtraEditors.LabelControl _LabelControl49;
        private DevExpress.XtraEditors.LabelControl _LabelControl41;
        private DevExpress.XtraEditors.LabelControl _LabelControl40;
        private DevExpress.XtraEditors.TextEdit _txtFatFisTRNREFNO;
        private DevExpress.XtraEditors.TextEdit _txtFatFisSEVNO;
        private DevExpress.XtraEditors.TextEdit _txtFatFisTRNTAR;
        private DevExpress.XtraEditors.TextEdit _txtFatFisFATREFNO;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARKODTIP;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARSTKKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARSTKCINS;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARSTKBRM;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARDEPOKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARBARKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAROZDESKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARBENZERKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARMIKTAR;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARMIKTAR2;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARMIKTAR3;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARMIKTAR4;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARMIKTAR5;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARFIYTIP;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARFIYAT;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARTUTAR;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARDOVKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARDOVTUR;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARDOVTUTAR;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAROZKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARACIKLAMA;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARKDVYUZ;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARISKYUZ1;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARISKYUZ2;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARISKYUZ3;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARISKYUZ4;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARISKYUZ5;
        private DevExpress.XtraGrid.Columns.GridColumn _colIndirimTutari1;
        private DevExpress.XtraGrid.Columns.GridColumn _colIndirimTutari2;
        private DevExpress.XtraGrid.Columns.GridColumn _colIndirimTutari3;
        private DevExpress.XtraGrid.Columns.GridColumn _colIndirimTutari4;
        private DevExpress.XtraGrid.Columns.GridColumn _colIndirimTutari5;
        private DevExpress.XtraGrid.Columns.GridColumn _colMaliyetFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn _colAcik1;
        private DevExpress.XtraGrid.Columns.GridColumn _colAcik2;
        private DevExpress.XtraGrid.Columns.GridColumn _colAcik3;
        private DevExpress.XtraGrid.Columns.GridColumn _colPartiNo;
        private DevExpress.XtraGrid.Columns.GridColumn _colSeriNo;
        private DevExpress.XtraGrid.Columns.GridColumn _colSeriNo2;
        private DevExpress.XtraGrid.Columns.GridColumn _colRenk;
        private DevExpress.XtraGrid.Columns.GridColumn _colBeden;
        private DevExpress.XtraGrid.Columns.GridColumn _colDesen;
        private DevExpress.XtraGrid.Columns.GridColumn _colRenkBeden4;
        private DevExpress.XtraGrid.Columns.GridColumn _colRenkBeden5;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARSATKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARODEMEKOD;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAROTVORAN;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAROTVFIYAT;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARDOVFIYAT;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAREBTEN;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAREBTBOY;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAREBTYUK;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAREBTHCM;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAREBTAGR;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARDOVKUR;
        private DevExpress.XtraGrid.Columns.GridColumn _colOtvVergiKodu;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAREKVERGI;
        private DevExpress.XtraGrid.Columns.GridColumn _colTicaretDosyaKodu;
        private DevExpress.XtraBars.BarButtonItem _btnDetayAçıklamalar;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisFATFLAG;
        private DevExpress.XtraEditors.LabelControl _LabelControl44;
        private DevExpress.XtraEditors.TextEdit _txtFatFisFATTAR;
        private DevExpress.XtraEditors.LabelControl _LabelControl45;
        private DevExpress.XtraEditors.TextEdit _txtFatFisIADEFLAG;
        private DevExpress.XtraEditors.GroupControl _GroupControl9;
        private DevExpress.XtraTab.XtraTabPage _XtraTabDuzunleme;
        private DevExpress.XtraEditors.TextEdit _txtFatFisONAYNOT;
        private DevExpress.XtraEditors.LabelControl _LabelControl68;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKONTNOT;
        private DevExpress.XtraEditors.LabelControl _LabelControl55;
        private DevExpress.XtraEditors.LabelControl _LabelControl67;
        private DevExpress.XtraEditors.TextEdit _txtFatFisHAZNOT;
        private DevExpress.XtraEditors.LabelControl _LabelControl66;
        private DevExpress.XtraEditors.LabelControl _LabelControl51;
        private DevExpress.XtraEditors.LabelControl _LabelControl46;
        private DevExpress.XtraTab.XtraTabPage _XtraTabVergi;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _stkkod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _stkcinsi;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _depokod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _barkod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _ozdes;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _benzer;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _dovizkod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _doviztur;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _ozelkod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _kdv;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _vade;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _parti;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _masmer;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _serino1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _serino2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _renkbeden1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _renkbeden2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _renkbeden3;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _renkbeden4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _renkbeden5;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _saticikod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _odemekod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _muhasebekod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _dovizkuru;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _otvvergikod;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisHAZKOD;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisKONTKOD;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisONAYKOD;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _seckodtip;
        private DevExpress.XtraBars.BarLargeButtonItem _btnilk;
        private DevExpress.XtraBars.BarLargeButtonItem _btnson;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _secfiyat;
        private DevExpress.XtraGrid.Columns.GridColumn _colMuhasebeKodu;
        private DevExpress.XtraTab.XtraTabPage _XtraTabToplamlar;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARKDVMATRAH;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARKDVTUTAR;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARTOPOTV;
        private DevExpress.XtraBars.BarButtonItem _BarButtonItem14;
        private DevExpress.XtraBars.BarButtonItem _btnStokDetay;
        private DevExpress.XtraBars.BarButtonItem _btnKaydetYeni;
        private DevExpress.XtraBars.BarHeaderItem _BarHeaderItem1;
        private DevExpress.XtraBars.BarButtonItem _btnYeniCariKarti;
        private DevExpress.XtraBars.BarButtonItem _btnSeciliCariKarti;
        private DevExpress.XtraBars.BarButtonItem _BarButtonItem18;
        private DevExpress.XtraBars.BarButtonItem _btnCariEkstre;
        private DevExpress.XtraBars.BarButtonItem _BarButtonItem12;
        private DevExpress.XtraBars.PopupMenu _PopupMenu1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox _secbirim;
        private DevExpress.XtraBars.BarHeaderItem _BarHeaderItem2;
        private DevExpress.XtraBars.BarButtonItem _btnYeniStokKarti;
        private DevExpress.XtraBars.BarButtonItem _btnYazdir;
        private DevExpress.XtraBars.BarButtonItem _btnYeni;
        private DevExpress.XtraEditors.LabelControl _LabelControl1;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKAYONC;
        private DevExpress.XtraEditors.LabelControl _LabelControl2;
        private DevExpress.XtraEditors.TextEdit _txtFatFisSTKFISFLAG;
        private DevExpress.XtraEditors.LabelControl _LabelControl3;
        private DevExpress.XtraEditors.TextEdit _txtFatFisSTKTIPI;
        private DevExpress.XtraEditors.LabelControl _LabelControl4;
        private DevExpress.XtraEditors.TextEdit _txtFatFisEVRAKTIPI;
        private DevExpress.XtraEditors.LabelControl _LabelControl5;
        private DevExpress.XtraEditors.TextEdit _txtFatFisFATTIPI;
        private DevExpress.XtraEditors.LabelControl _LabelControl6;
        private DevExpress.XtraEditors.TextEdit _txtFatFisEEVRAKTIPI;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisSTKREFNO;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFiscarREFNO;
        private DevExpress.XtraEditors.LookUpEdit _txtFatFisKAYNAK;
        private DevExpress.XtraEditors.TextEdit _txtCarFiyNo;
        private DevExpress.XtraEditors.LabelControl _LabelControl7;
        private DevExpress.XtraEditors.GroupControl _GroupControl15;
        private DevExpress.XtraEditors.LabelControl _LabelControl78;
        private DevExpress.XtraEditors.LabelControl _LabelControl79;
        private DevExpress.XtraEditors.TextEdit _txtFatFisGENTOPLAM2;
        private DevExpress.XtraEditors.LabelControl _LabelControl80;
        private DevExpress.XtraEditors.LabelControl _LabelControl81;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKDVTUTARI2;
        private DevExpress.XtraEditors.LabelControl _LabelControl82;
        private DevExpress.XtraEditors.TextEdit _txtFatFisMALTOP2;
        private DevExpress.XtraEditors.TextEdit _txtFatFisARATOPLAM2;
        private DevExpress.XtraEditors.TextEdit _txtFatFisINDTOP;
        private DevExpress.XtraEditors.GroupControl _GroupControl16;
        private DevExpress.XtraEditors.LabelControl _LabelControl83;
        private DevExpress.XtraEditors.LabelControl _LabelControl84;
        private DevExpress.XtraEditors.TextEdit _txtFatFisGENTOPLAM2Dov;
        private DevExpress.XtraEditors.LabelControl _LabelControl85;
        private DevExpress.XtraEditors.LabelControl _LabelControl86;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKDVTUTARI2Dov;
        private DevExpress.XtraEditors.LabelControl _LabelControl87;
        private DevExpress.XtraEditors.TextEdit _txtFatFisMALTOP2Dov;
        private DevExpress.XtraEditors.TextEdit _txtFatFisARATOPLAM2Dov;
        private DevExpress.XtraEditors.TextEdit _txtFatFisINDTOPDov;
        private DevExpress.XtraBars.BarButtonItem _btnTahsilat;
        private DevExpress.XtraEditors.LabelControl _LabelControl10;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisBankafisRefNo;
        private DevExpress.XtraEditors.LabelControl _LabelControl9;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisKasaFisRefNo;
        private DevExpress.XtraEditors.LabelControl _LabelControl8;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisMuhFisRefNo;
        private DevExpress.XtraBars.Ribbon.RibbonControl _RibbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage _RibbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup _RibbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPage _RibbonPage2;
        private DevExpress.XtraBars.Bar _Bar1;
        private DevExpress.XtraBars.BarButtonItem _btnYukari;
        private DevExpress.XtraBars.BarButtonItem _btnAsagi;
        private DevExpress.XtraEditors.GroupControl _GroupControl2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _SecFiyatTipi;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _RepositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem _btnGridFocus;
        private DevExpress.XtraBars.BarButtonItem _btnYapistir;
        private DevExpress.XtraEditors.LabelControl _LabelControl13;
        private DevExpress.XtraEditors.TextEdit _txtGrdiSatir;
        private DevExpress.XtraEditors.GroupControl _GroupControl5;
        private DevExpress.XtraGrid.GridControl _GridControl5;
        private DevExpress.XtraGrid.Views.Grid.GridView _GridView5;
        private DevExpress.XtraGrid.Columns.GridColumn _GridColumn76;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _RepositoryItemTextEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn _GridColumn77;
        private DevExpress.XtraGrid.Columns.GridColumn _colDovKod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RepositoryItemButtonEdit6;
        private DevExpress.XtraGrid.Columns.GridColumn _colDovkur;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RepositoryItemButtonEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RepositoryItemButtonEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _RepositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _RepositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _RepositoryItemLookUpEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit _RepositoryItemDateEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RepositoryItemButtonEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox _RepositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RepositoryItemButtonEdit8;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _RepositoryItemLookUpEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox _RepositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _RepositoryItemTextEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RepositoryItemButtonEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RepositoryItemButtonEdit9;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit _RepositoryItemButtonEdit10;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit _RepositoryItemDateEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit _RepositoryItemCalcEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn _colIndirimToplami;
        private DevExpress.XtraBars.BarButtonItem _BarButtonItem16;
        private DevExpress.XtraTab.XtraTabPage _XtraTabIndirim;
        private DevExpress.XtraEditors.GroupControl _GroupControl3;
        private DevExpress.XtraEditors.LabelControl _LabelControl14;
        private DevExpress.XtraEditors.LabelControl _LabelControl15;
        private DevExpress.XtraEditors.CalcEdit _txtGenelIndirimTutari;
        private DevExpress.XtraEditors.CalcEdit _txtGenelIndirimOrani;
        private DevExpress.XtraGrid.Columns.GridColumn _colGenelIndirimTutari;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARTOPLAMIND;
        private DevExpress.XtraGrid.Columns.GridColumn _colKalemNetTutari;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHARNETFIYAT;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAROTVMATRAH;
        private DevExpress.XtraGrid.Columns.GridColumn _colFATHAROTVTUTAR;
        private DevExpress.XtraBars.BarButtonItem _btnSonra;
        private DevExpress.XtraBars.BarButtonItem _btnIlkFatura;
        private DevExpress.XtraBars.BarButtonItem _btnSonFatura;
        private DevExpress.XtraBars.BarButtonItem _btnKopyala;
        private DevExpress.XtraBars.BarButtonItem _btnDisardanAl;
        private DevExpress.XtraBars.BarButtonItem _btnDisaVer;
        private DevExpress.XtraGrid.Columns.GridColumn _colDovTutar;
        private DevExpress.XtraBars.BarButtonItem _btnYeniFatura;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit _n5CalcEdit;
        private DevExpress.XtraEditors.GroupControl _GroupControl6;
        private DevExpress.XtraEditors.LabelControl _LabelControl57;
        private DevExpress.XtraEditors.LabelControl _LabelControl56;
        private DevExpress.XtraEditors.LookUpEdit _txtFatFisEFatFlag;
        private DevExpress.XtraEditors.LabelControl _LabelControl54;
        private DevExpress.XtraEditors.LookUpEdit _txtGonderimSekli;
        private DevExpress.XtraEditors.LabelControl _LabelControl53;
        private DevExpress.XtraEditors.LabelControl _LabelControl52;
        private DevExpress.XtraEditors.LabelControl _LabelControl23;
        private DevExpress.XtraEditors.LabelControl _LabelControl22;
        private DevExpress.XtraEditors.LabelControl _LabelControl21;
        private DevExpress.XtraEditors.LabelControl _LabelControl20;
        private DevExpress.XtraEditors.LabelControl _LabelControl19;
        private DevExpress.XtraEditors.LabelControl _LabelControl18;
        private DevExpress.XtraEditors.LabelControl _LabelControl17;
        private DevExpress.XtraEditors.LabelControl _LabelControl16;
        private DevExpress.XtraEditors.PictureEdit _PictureEdit1;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisIptalFlag;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisKdvDahilFlag;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisBasFlag;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisCarKod;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisKapFlag;
        private DevExpress.XtraEditors.TextEdit _txtFatFisEvrakNo3;
        private DevExpress.XtraEditors.TimeEdit _txtFatFisSaat;
        private DevExpress.XtraEditors.TextEdit _txtFatFisEvrakNo2;
        private DevExpress.XtraEditors.TextEdit _txtFatFisEvrakNo;
        private DevExpress.XtraEditors.DateEdit _txtFatFisTAR;
        private DevExpress.XtraEditors.DateEdit _txtFatFisIrsTar;
        private DevExpress.XtraEditors.GroupControl _GroupControl10;
        private DevExpress.XtraEditors.LabelControl _LabelControl73;
        private DevExpress.XtraEditors.LabelControl _LabelControl72;
        private DevExpress.XtraEditors.ComboBoxEdit _txtFatFisDISTIP;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisDISKOD;
        private DevExpress.XtraEditors.GroupControl _GroupControl8;
        private DevExpress.XtraEditors.LabelControl _lblozkod3;
        private DevExpress.XtraEditors.LabelControl _lblozkod2;
        private DevExpress.XtraEditors.LabelControl _lblozkod1;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisOZKOD1;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisOZKOD2;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisOZKOD3;
        private DevExpress.XtraEditors.LabelControl _LabelControl62;
        private DevExpress.XtraEditors.LabelControl _LabelControl61;
        private DevExpress.XtraEditors.LabelControl _LabelControl60;
        private DevExpress.XtraEditors.LabelControl _LabelControl59;
        private DevExpress.XtraEditors.LabelControl _LabelControl58;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisMASMER;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisPARTIKOD;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisODEMEKOD;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisSATKOD;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisANADEPO;
        private DevExpress.XtraEditors.GroupControl _GroupControl14;
        private DevExpress.XtraEditors.LabelControl _LabelControl91;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisOTVFLAG;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisOTVKDVBLOKAJ;
        private DevExpress.XtraEditors.TextEdit _txtFatFisTOPOTV;
        private DevExpress.XtraEditors.GroupControl _GroupControl13;
        private DevExpress.XtraEditors.LabelControl _LabelControl90;
        private DevExpress.XtraEditors.LabelControl _LabelControl89;
        private DevExpress.XtraEditors.LabelControl _LabelControl88;
        private DevExpress.XtraEditors.CheckEdit _txtFatFisTEVKIFATFLAG;
        private DevExpress.XtraEditors.TextEdit _txtFatFisTEVORAN;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisTEVNO;
        private DevExpress.XtraEditors.TextEdit _txtFatFisTEVTUTAR;
        private DevExpress.XtraEditors.GroupControl _GroupControl12;
        private DevExpress.XtraGrid.GridControl _GridControl4;
        private DevExpress.XtraGrid.Views.Grid.GridView _GridViewKdvDetayları;
        private DevExpress.XtraGrid.Columns.GridColumn _GridColumn62;
        private DevExpress.XtraGrid.Columns.GridColumn _GridColumn63;
        private DevExpress.XtraGrid.Columns.GridColumn _GridColumn64;
        private DevExpress.XtraEditors.GroupControl _GroupControl11;
        private DevExpress.XtraEditors.LabelControl _LabelControl74;
        private DevExpress.XtraEditors.LabelControl _LabelControl77;
        private DevExpress.XtraEditors.LabelControl _LabelControl76;
        private DevExpress.XtraEditors.ButtonEdit _TextEdit4;
        private DevExpress.XtraEditors.LabelControl _LabelControl75;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisKDVORANI;
        private DevExpress.XtraEditors.TextEdit _TextEdit3;
        private System.Windows.Forms.Label _Label16;
        private System.Windows.Forms.Label _Label17;
        private System.Windows.Forms.Label _Label18;
        private System.Windows.Forms.Label _Label19;
        private System.Windows.Forms.Label _Label20;
        private System.Windows.Forms.Label _Label11;
        private System.Windows.Forms.Label _Label12;
        private System.Windows.Forms.Label _Label13;
        private System.Windows.Forms.Label _Label14;
        private System.Windows.Forms.Label _Label15;
        private System.Windows.Forms.Label _Label6;
        private System.Windows.Forms.Label _Label7;
        private System.Windows.Forms.Label _Label8;
        private System.Windows.Forms.Label _Label9;
        private System.Windows.Forms.Label _Label10;
        private System.Windows.Forms.Label _Label5;
        private System.Windows.Forms.Label _Label4;
        private System.Windows.Forms.Label _Label3;
        private System.Windows.Forms.Label _Label2;
        private System.Windows.Forms.Label _Label1;
        private DevExpress.XtraEditors.TextEdit _txtFatFisMALTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKALINDYTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKALINDTTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisSATINDTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisGENINDTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisSATMASTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisGENMASTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisARATOPLAM;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKDVMATRAHI;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKDVTUTARI;
        private DevExpress.XtraEditors.TextEdit _txtFatFisBRUTTOPLAM;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKDVALTIINDTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisKDVALTIEKTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisGENTOPLAM;
        private DevExpress.XtraEditors.TextEdit _txtFatFisEKVERGIINDTOP;
        private DevExpress.XtraEditors.TextEdit _txtFatFisEKVERGIILVTOP;
        private DevExpress.XtraEditors.TextEdit _TextEdit27;
        private DevExpress.XtraEditors.TextEdit _txtFatFisEKVERGITOP;
        private DevExpress.XtraEditors.TextEdit _txtodenecekvergi;
        private DevExpress.XtraEditors.TextEdit _txtFATFISTOPOTUT;
        private DevExpress.XtraEditors.PictureEdit _PictureLogo;
        private DevExpress.XtraEditors.DateEdit _txtFatFisKDVVADETAR;
        private DevExpress.XtraEditors.DateEdit _txtFatFisONAYTAR;
        private DevExpress.XtraEditors.DateEdit _txtFatFisKONTTAR;
        private DevExpress.XtraEditors.DateEdit _txtFatFisHAZTAR;
        private DevExpress.XtraEditors.DateEdit _txtFatFisDOVTAR;
        private DevExpress.XtraBars.BarHeaderItem _BarHeaderItem3;
        private DevExpress.XtraBars.BarHeaderItem _BarHeaderItem4;
        private DevExpress.XtraBars.BarButtonItem _btnSeciliStokKarti;
        private DevExpress.XtraEditors.GroupControl _GroupControl17;
        private DevExpress.XtraEditors.LabelControl _LabelControl25;
        private DevExpress.XtraEditors.TextEdit _txtAdrTasTakipNo;
        private DevExpress.XtraEditors.LabelControl _LabelControl26;
        private DevExpress.XtraEditors.TextEdit _txtAdrTasVerHNo;
        private DevExpress.XtraEditors.LabelControl _LabelControl27;
        private DevExpress.XtraEditors.TextEdit _txtAdrTasYetkili;
        private DevExpress.XtraEditors.LabelControl _LabelControl28;
        private DevExpress.XtraEditors.TextEdit _txtAdrTasKod;
        private DevExpress.XtraEditors.LabelControl _LabelControl29;
        private DevExpress.XtraEditors.DateEdit _txtAdrTasTarih;
        private DevExpress.XtraEditors.TextEdit _txtFatFisTcKimlikNo;
        private DevExpress.XtraEditors.TextEdit _txtFatFisVerHesNo;
        private DevExpress.XtraEditors.TextEdit _txtEFatEposta;
        private DevExpress.XtraBars.BarHeaderItem _BarHeaderItem5;
        private DevExpress.XtraEditors.ButtonEdit _txtFatFisIrsNo;
        private DevExpress.XtraEditors.TextEdit _txtFatFisCarUnvan;
        private DevExpress.XtraEditors.LabelControl _LabelControl24;
        private DevExpress.XtraEditors.LabelControl _LabelControl64;
        private DevExpress.XtraEditors.ComboBoxEdit _txtodemesekli;
        private DevExpress.XtraEditors.LookUpEdit _txtteslimatsekli;
        private DevExpress.XtraTab.XtraTabControl _XtraTabControl;
        private DevExpress.XtraTab.XtraTabPage _tabCari;
        private DevExpress.XtraTab.XtraTabPage _tabUrun;
        private ObredexComponents.userStokBakiye _UserStokBakiye1;
        private DevExpress.XtraTab.XtraTabPage _tabNot;
        private DevExpress.XtraEditors.MemoEdit _txtNot;
        private DevExpress.XtraEditors.DateEdit _txtFatFisVadeTar;
        private ObredexComponents.userCariBakiye _UserCariBakiye1;
        private DevExpress.XtraEditors.GroupControl _grpFatAdr;
        private DevExpress.XtraEditors.TextEdit _txtFatAdrTelNo;
        private DevExpress.XtraEditors.LookUpEdit _txtFatAdresNo;
        private DevExpress.XtraEditors.TextEdit _txtFatAdrIl;
        private DevExpress.XtraEditors.TextEdit _txtFatAdrYetkili;
        private DevExpress.XtraEditors.TextEdit _txtFatAdr1;
        private DevExpress.XtraEditors.LabelControl _LabelControl31;
        private DevExpress.XtraEditors.LabelControl _LabelControl63;
        private DevExpress.XtraEditors.LabelControl _LabelControl65;
        private DevExpress.XtraEditors.TextEdit _txtFatAdr2;
        private DevExpress.XtraEditors.LabelControl _LabelControl69;
        private DevExpress.XtraEditors.TextEdit _txtFatAdr3;
        private DevExpress.XtraEditors.LabelControl _LabelControl70;
        private DevExpress.XtraEditors.TextEdit _txtFatAdrIlce;
        private DevExpress.XtraEditors.LabelControl _LabelControl71;
        private DevExpress.XtraEditors.TextEdit _txtFatAdrUlke;
        private DevExpress.XtraEditors.TextEdit _txtFatPostaKodu;
        private DevExpress.XtraEditors.LabelControl _LabelControl92;
        private DevExpress.XtraEditors.LabelControl _LabelControl93;
        private DevExpress.XtraEditors.LabelControl _LabelControl94;
        private DevExpress.XtraEditors.LabelControl _LabelControl95;
        private DevExpress.XtraEditors.GroupControl _grpSevkAdr;
        private DevExpress.XtraEditors.TextEdit _txtSevkAdrTelNo;
        private DevExpress.XtraEditors.LookUpEdit _txtSevkAdresNo;
        private DevExpress.XtraEditors.TextEdit _txtSevkIl;
        private DevExpress.XtraEditors.TextEdit _txtSevkYetkili;
        private DevExpress.XtraEditors.TextEdit _txtSevkAdres;
        private DevExpress.XtraEditors.LabelControl _LabelControl96;
        private DevExpress.XtraEditors.LabelControl _LabelControl97;
        private DevExpress.XtraEditors.LabelControl _LabelControl98;
        private DevExpress.XtraEditors.TextEdit _txtSevkAdres2;
        private DevExpress.XtraEditors.LabelControl _LabelControl99;
        private DevExpress.XtraEditors.TextEdit _txtSevkAdres3;
        private DevExpress.XtraEditors.LabelControl _LabelControl100;
        private DevExpress.XtraEditors.TextEdit _txtSevkIlce;
        private DevExpress.XtraEditors.LabelControl _LabelControl101;
        private DevExpress.XtraEditors.TextEdit _txtSevkPostaKodu;
        private DevExpress.XtraEditors.TextEdit _txtSevkUlke;
        private DevExpress.XtraEditors.LabelControl _LabelControl102;
        private DevExpress.XtraEditors.LabelControl _LabelControl103;
        private DevExpress.XtraEditors.LabelControl _LabelControl104;
        private DevExpress.XtraEditors.LabelControl _LabelControl105;
        private DevExpress.XtraEditors.TextEdit _txtCarIsk;
        private DevExpress.XtraEditors.TextEdit _txtAkFlag;
        private DevExpress.XtraEditors.TextEdit _txtCarFiyList;
        private DevExpress.XtraEditors.TextEdit _txtCarOtoCikFiyNo;
        private DevExpress.XtraTab.XtraTabPage _XtraTabDetayBilgileri;
        private ObredexComponents.userDetayTan _UserDetayTan1;
        private DevExpress.XtraTab.XtraTabPage _tabEFatura;
        private DevExpress.XtraEditors.SimpleButton _btnEfaturaGonder;
        private DevExpress.XtraEditors.CheckEdit _checkHizliGiris;

        private bool indicatorIcon;
        public bool bekle;
        public bool YanBekle;
        private System.Data.SqlClient.SqlConnection Baglan;
        private ObredexCommon.Obredex.Editors.Messages Msg;
        private ObredexCommon.Obredex.Editors.SaveRestore Lay;
        private ObredexCommon.Obredex.Convert Cevir;
        private System.Collections.Generic.List<ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATFIS> Fis;
        private System.Collections.Generic.List<ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATHAR> Hareket;
        private System.Collections.Generic.List<ObredexCommon.Obredex.Data.Eta.Models.ModelFaturaGrup.FATFISTOPLAM> FaturafisToplam;
        private FrmTahsilatGiris FormTahsilat;
        private int faturaFistip;
        private ObredexCommon.Obredex.Yetki.Controls Yetki;
        private bool IrsaliyedenGeliyor;
        private System.Collections.Generic.List<int> IrsaliyeRefList;
        private bool Gib;
        private ObredexCommon.Obredex.Data.Eta.Models.MdlFisTip.Fatura TipFis;
        private ObredexCommon.Obredex.Data.Eta.Models.MdlFisTip.FaturaGenel TipGenel;
        private bool AdrBekle;
        private object[] KopyaSatir;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            // Bars: the main bar over the form, the line bar over the grid, the row popup menu.
            _BarManager1 = new BarManager(components);
            _BarManager1.BeginInit();
            Bar1 = new Bar { BarName = "Ana Menü", DockStyle = BarDockStyle.Top };
            _Bar2 = new Bar { BarName = "Kalemler", DockStyle = BarDockStyle.Standalone };
            _StandaloneBarDockControl1 = new StandaloneBarDockControl { Dock = DockStyle.Top, Manager = _BarManager1 };
            _Bar2.StandaloneBarDockControl = _StandaloneBarDockControl1;
            _btnYeniFatura = new BarButtonItem { Name = "btnYeniFatura", Caption = "Yeni Fatura" };
            btnYeni = new BarButtonItem { Name = nameof(btnYeni), Caption = "Yeni" };
            _btnKaydet = new BarButtonItem { Name = "btnKaydet", Caption = "Kaydet" };
            btnKaydetYeni = new BarButtonItem { Name = nameof(btnKaydetYeni), Caption = "Kaydet ve Yeni" };
            _btnListe = new BarButtonItem { Name = "btnListe", Caption = "Fatura Listesi" };
            btnIlkFatura = new BarButtonItem { Name = nameof(btnIlkFatura), Caption = "İlk" };
            btnOnce = new BarLargeButtonItem { Name = nameof(btnOnce), Caption = "Önceki" };
            btnSonra = new BarButtonItem { Name = nameof(btnSonra), Caption = "Sonraki" };
            btnSonFatura = new BarButtonItem { Name = nameof(btnSonFatura), Caption = "Son" };
            btnYazdir = new BarButtonItem { Name = nameof(btnYazdir), Caption = "Yazdır" };
            btnIptal = new BarButtonItem { Name = nameof(btnIptal), Caption = "İptal" };
            btnTahsilat = new BarButtonItem { Name = nameof(btnTahsilat), Caption = "Tahsilat", Enabled = false };
            btnkayitbil = new BarButtonItem { Name = nameof(btnkayitbil), Caption = "Kayıt Bilgisi" };
            _BarButtonItem12 = new BarButtonItem { Name = "BarButtonItem12", Caption = "Kayıt Bilgisi" };
            _btnDetayBilgi = new BarSubItem { Name = "btnDetayBilgi", Caption = "Kartlar" };
            _btnSeciliCariKarti = new BarButtonItem { Name = "btnSeciliCariKarti", Caption = "Seçili Cari Kartı" };
            _btnYeniCariKarti = new BarButtonItem { Name = "btnYeniCariKarti", Caption = "Yeni Cari Kartı" };
            _btnCariEkstre = new BarButtonItem { Name = "btnCariEkstre", Caption = "Cari Ekstre" };
            _btnYeniStokKarti = new BarButtonItem { Name = "btnYeniStokKarti", Caption = "Yeni Stok Kartı" };
            _BarButtonItem18 = new BarButtonItem { Name = "BarButtonItem18", Caption = "Stok Detayı" };
            _btnKapat = new BarButtonItem { Name = "btnKapat", Caption = "Kapat" };
            _btnSatirEkle = new BarButtonItem { Name = "btnSatirEkle", Caption = "Satır Ekle" };
            _btnSatirSil = new BarButtonItem { Name = "btnSatirSil", Caption = "Satır Sil" };
            btnYukari = new BarButtonItem { Name = nameof(btnYukari), Caption = "Yukarı" };
            btnAsagi = new BarButtonItem { Name = nameof(btnAsagi), Caption = "Aşağı" };
            _btnKopyala = new BarButtonItem { Name = "btnKopyala", Caption = "Kopyala" };
            btnYapistir = new BarButtonItem { Name = nameof(btnYapistir), Caption = "Yapıştır" };
            _BarButtonItem14 = new BarButtonItem { Name = "BarButtonItem14", Caption = "Stok Seç" };
            _btnOtoGenislik = new BarButtonItem { Name = "btnOtoGenislik", Caption = "Otomatik Genişlik" };
            _btnSutunSecimi = new BarButtonItem { Name = "btnSutunSecimi", Caption = "Sütun Seçimi" };
            _btnDisardanAl = new BarButtonItem { Name = "btnDisardanAl", Caption = "Dışarıdan Al" };
            _btnDisaVer = new BarButtonItem { Name = "btnDisaVer", Caption = "Dışa Ver" };
            _BarButtonItem11 = new BarButtonItem { Name = "BarButtonItem11", Caption = "Excel" };
            _btnDetayBilgi.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(_btnSeciliCariKarti), new LinkPersistInfo(_btnYeniCariKarti), new LinkPersistInfo(_btnCariEkstre), new LinkPersistInfo(_btnYeniStokKarti, true), new LinkPersistInfo(_BarButtonItem18) });
            Bar1.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(_btnYeniFatura), new LinkPersistInfo(_btnKaydet), new LinkPersistInfo(btnKaydetYeni), new LinkPersistInfo(_btnListe), new LinkPersistInfo(btnIlkFatura, true), new LinkPersistInfo(btnOnce), new LinkPersistInfo(btnSonra), new LinkPersistInfo(btnSonFatura), new LinkPersistInfo(btnYazdir, true), new LinkPersistInfo(btnTahsilat), new LinkPersistInfo(_BarButtonItem12), new LinkPersistInfo(_btnDetayBilgi), new LinkPersistInfo(_btnKapat, true) });
            _Bar2.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(_btnSatirEkle), new LinkPersistInfo(_btnSatirSil), new LinkPersistInfo(btnYukari), new LinkPersistInfo(btnAsagi), new LinkPersistInfo(_btnKopyala), new LinkPersistInfo(btnYapistir), new LinkPersistInfo(_BarButtonItem14, true), new LinkPersistInfo(_btnOtoGenislik, true), new LinkPersistInfo(_btnSutunSecimi), new LinkPersistInfo(_btnDisardanAl, true), new LinkPersistInfo(_btnDisaVer), new LinkPersistInfo(_BarButtonItem11) });
            PopupMenu1 = new PopupMenu(components) { Manager = _BarManager1, Name = nameof(PopupMenu1) };
            PopupMenu1.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(_btnSatirEkle), new LinkPersistInfo(_btnSatirSil), new LinkPersistInfo(_btnKopyala, true), new LinkPersistInfo(btnYapistir), new LinkPersistInfo(_BarButtonItem18, true) });
            _BarManager1.Bars.AddRange(new[] { Bar1, _Bar2 });
            _BarManager1.Items.AddRange(new BarItem[] { _btnYeniFatura, btnYeni, _btnKaydet, btnKaydetYeni, _btnListe, btnIlkFatura, btnOnce, btnSonra, btnSonFatura, btnYazdir, btnIptal, btnTahsilat, btnkayitbil, _BarButtonItem12, _btnDetayBilgi, _btnSeciliCariKarti, _btnYeniCariKarti, _btnCariEkstre, _btnYeniStokKarti, _BarButtonItem18, _btnKapat, _btnSatirEkle, _btnSatirSil, btnYukari, btnAsagi, _btnKopyala, btnYapistir, _BarButtonItem14, _btnOtoGenislik, _btnSutunSecimi, _btnDisardanAl, _btnDisaVer, _BarButtonItem11 });
            _BarManager1.DockControls.Add(_StandaloneBarDockControl1);
            _BarManager1.Form = this;

            // Header editors.
            txtFatFisCarKod = new ButtonEdit { Name = nameof(txtFatFisCarKod) };
            txtFatFisCarUnvan = new TextEdit { Name = nameof(txtFatFisCarUnvan) };
            txtFatFisTAR = new DateEdit { Name = nameof(txtFatFisTAR) };
            txtFatFisSaat = new TimeEdit { Name = nameof(txtFatFisSaat) };
            txtFatFisVadeTar = new DateEdit { Name = nameof(txtFatFisVadeTar) };
            txtFatFisEvrakNo = new TextEdit { Name = nameof(txtFatFisEvrakNo) };
            txtFatFisEvrakNo2 = new TextEdit { Name = nameof(txtFatFisEvrakNo2) };
            txtFatFisEvrakNo3 = new TextEdit { Name = nameof(txtFatFisEvrakNo3) };
            txtFatFisIrsNo = new ButtonEdit { Name = nameof(txtFatFisIrsNo) };
            txtFatFisIrsTar = new DateEdit { Name = nameof(txtFatFisIrsTar) };
            txtFatFisANADEPO = new ButtonEdit { Name = nameof(txtFatFisANADEPO) };
            txtFatFisSATKOD = new ButtonEdit { Name = nameof(txtFatFisSATKOD) };
            txtFatFisODEMEKOD = new ButtonEdit { Name = nameof(txtFatFisODEMEKOD) };
            txtFatFisMASMER = new ButtonEdit { Name = nameof(txtFatFisMASMER) };
            txtFatFisPARTIKOD = new ButtonEdit { Name = nameof(txtFatFisPARTIKOD) };
            txtFatFisKAYNAK = new LookUpEdit { Name = nameof(txtFatFisKAYNAK) };
            txtodemesekli = new ComboBoxEdit { Name = nameof(txtodemesekli) };
            txtteslimatsekli = new LookUpEdit { Name = nameof(txtteslimatsekli) };
            txtFatFisEFatFlag = new LookUpEdit { Name = nameof(txtFatFisEFatFlag) };
            txtGonderimSekli = new LookUpEdit { Name = nameof(txtGonderimSekli) };
            txtFatFisFATREFNO = new TextEdit { Name = nameof(txtFatFisFATREFNO) };
            txtFatFisKdvDahilFlag = new CheckEdit { Name = nameof(txtFatFisKdvDahilFlag) };
            txtFatFisKapFlag = new CheckEdit { Name = nameof(txtFatFisKapFlag) };
            checkHizliGiris = new CheckEdit { Name = nameof(checkHizliGiris) };
            txtFatFisBasFlag = new CheckEdit { Name = nameof(txtFatFisBasFlag) };
            txtFatFisIptalFlag = new CheckEdit { Name = nameof(txtFatFisIptalFlag) };
            PictureLogo = new PictureEdit { Name = nameof(PictureLogo), Location = new Point(1110, 8), Size = new Size(150, 150) };
            lblozkod1 = new LabelControl { Name = nameof(lblozkod1), Text = "Özel Kod 1" };
            lblozkod2 = new LabelControl { Name = nameof(lblozkod2), Text = "Özel Kod 2" };
            lblozkod3 = new LabelControl { Name = nameof(lblozkod3), Text = "Özel Kod 3" };
            txtFatFisOZKOD1 = new ButtonEdit { Name = nameof(txtFatFisOZKOD1), Tag = 1 };
            txtFatFisOZKOD2 = new ButtonEdit { Name = nameof(txtFatFisOZKOD2), Tag = 2 };
            txtFatFisOZKOD3 = new ButtonEdit { Name = nameof(txtFatFisOZKOD3), Tag = 3 };
            txtFatFisVerDaire = new TextEdit { Name = nameof(txtFatFisVerDaire) };
            txtFatFisVerHesNo = new TextEdit { Name = nameof(txtFatFisVerHesNo) };
            txtFatFisTcKimlikNo = new TextEdit { Name = nameof(txtFatFisTcKimlikNo) };
            txtEFatEposta = new TextEdit { Name = nameof(txtEFatEposta) };
            txtFatFisISYKOD = new ButtonEdit { Name = nameof(txtFatFisISYKOD) };
            txtFatFisDISTIP = new ComboBoxEdit { Name = nameof(txtFatFisDISTIP) };
            txtFatFisDISTIP.Properties.Items.AddRange(new object[] { "0", "1", "2" });
            txtFatFisDISKOD = new ButtonEdit { Name = nameof(txtFatFisDISKOD) };
            txtFatFisKDVORANI = new ButtonEdit { Name = nameof(txtFatFisKDVORANI) };
            txtFatFisKDVVADETAR = new DateEdit { Name = nameof(txtFatFisKDVVADETAR) };
            txtCarFiyList = new TextEdit { Name = nameof(txtCarFiyList) };
            txtCarFiyNo = new TextEdit { Name = nameof(txtCarFiyNo) };
            txtCarOtoCikFiyNo = new TextEdit { Name = nameof(txtCarOtoCikFiyNo) };
            LabelControl13 = new LabelControl { Name = nameof(LabelControl13), Text = "Satır Sayısı" };
            txtGrdiSatir = new TextEdit { Name = nameof(txtGrdiSatir) };
            txtAdrTasKod = new TextEdit { Name = nameof(txtAdrTasKod) };
            txtAdrTasYetkili = new TextEdit { Name = nameof(txtAdrTasYetkili) };
            txtAdrTasVerHNo = new TextEdit { Name = nameof(txtAdrTasVerHNo) };
            txtAdrTasTakipNo = new TextEdit { Name = nameof(txtAdrTasTakipNo) };
            txtAdrTasTarih = new DateEdit { Name = nameof(txtAdrTasTarih) };
            txtFatAdresNo = new LookUpEdit { Name = nameof(txtFatAdresNo) };
            txtFatAdr1 = new TextEdit { Name = nameof(txtFatAdr1) };
            txtFatAdr2 = new TextEdit { Name = nameof(txtFatAdr2) };
            txtFatAdr3 = new TextEdit { Name = nameof(txtFatAdr3) };
            txtFatAdrIl = new TextEdit { Name = nameof(txtFatAdrIl) };
            txtFatAdrIlce = new TextEdit { Name = nameof(txtFatAdrIlce) };
            txtFatAdrUlke = new TextEdit { Name = nameof(txtFatAdrUlke) };
            txtFatPostaKodu = new TextEdit { Name = nameof(txtFatPostaKodu) };
            txtFatAdrYetkili = new TextEdit { Name = nameof(txtFatAdrYetkili) };
            txtFatAdrTelNo = new TextEdit { Name = nameof(txtFatAdrTelNo) };
            txtSevkAdresNo = new LookUpEdit { Name = nameof(txtSevkAdresNo) };
            txtSevkAdres = new TextEdit { Name = nameof(txtSevkAdres) };
            txtSevkAdres2 = new TextEdit { Name = nameof(txtSevkAdres2) };
            txtSevkAdres3 = new TextEdit { Name = nameof(txtSevkAdres3) };
            txtSevkIl = new TextEdit { Name = nameof(txtSevkIl) };
            txtSevkIlce = new TextEdit { Name = nameof(txtSevkIlce) };
            txtSevkUlke = new TextEdit { Name = nameof(txtSevkUlke) };
            txtSevkPostaKodu = new TextEdit { Name = nameof(txtSevkPostaKodu) };
            txtSevkYetkili = new TextEdit { Name = nameof(txtSevkYetkili) };
            txtSevkAdrTelNo = new TextEdit { Name = nameof(txtSevkAdrTelNo) };
            txtFatFisDOVKOD = new ButtonEdit { Name = nameof(txtFatFisDOVKOD) };
            txtFatFisDOVTUR = new ButtonEdit { Name = nameof(txtFatFisDOVTUR) };
            txtFatFisDOVKUR = new ButtonEdit { Name = nameof(txtFatFisDOVKUR) };
            txtFatFisDOVTAR = new DateEdit { Name = nameof(txtFatFisDOVTAR) };
            txtFatFisGENDOVTOP = new TextEdit { Name = nameof(txtFatFisGENDOVTOP) };
            txtFatFisHAZKOD = new ButtonEdit { Name = nameof(txtFatFisHAZKOD) };
            txtFatFisHAZTAR = new DateEdit { Name = nameof(txtFatFisHAZTAR) };
            txtFatFisHAZNOT = new TextEdit { Name = nameof(txtFatFisHAZNOT) };
            txtFatFisKONTKOD = new ButtonEdit { Name = nameof(txtFatFisKONTKOD) };
            txtFatFisKONTTAR = new DateEdit { Name = nameof(txtFatFisKONTTAR) };
            txtFatFisKONTNOT = new TextEdit { Name = nameof(txtFatFisKONTNOT) };
            txtFatFisONAYKOD = new ButtonEdit { Name = nameof(txtFatFisONAYKOD) };
            txtFatFisONAYTAR = new DateEdit { Name = nameof(txtFatFisONAYTAR) };
            txtFatFisONAYNOT = new TextEdit { Name = nameof(txtFatFisONAYNOT) };
            txtFatFisOTVFLAG = new CheckEdit { Name = nameof(txtFatFisOTVFLAG) };
            txtFatFisOTVKDVBLOKAJ = new CheckEdit { Name = nameof(txtFatFisOTVKDVBLOKAJ) };
            txtFatFisTOPOTV = new TextEdit { Name = nameof(txtFatFisTOPOTV) };
            txtFATFISTOPOTUT = new TextEdit { Name = nameof(txtFATFISTOPOTUT) };
            txtFatFisEKVERGITOP = new TextEdit { Name = nameof(txtFatFisEKVERGITOP) };
            txtodenecekvergi = new TextEdit { Name = nameof(txtodenecekvergi) };
            txtFatFisTEVKIFATFLAG = new CheckEdit { Name = nameof(txtFatFisTEVKIFATFLAG) };
            txtFatFisTEVNO = new ButtonEdit { Name = nameof(txtFatFisTEVNO), Enabled = false };
            txtFatFisTEVORAN = new TextEdit { Name = nameof(txtFatFisTEVORAN) };
            txtFatFisTEVTUTAR = new TextEdit { Name = nameof(txtFatFisTEVTUTAR) };
            txtFatFisMALTOP = new TextEdit { Name = nameof(txtFatFisMALTOP) };
            txtFatFisKALINDYTOP = new TextEdit { Name = nameof(txtFatFisKALINDYTOP) };
            txtFatFisKALINDTTOP = new TextEdit { Name = nameof(txtFatFisKALINDTTOP) };
            txtFatFisSATINDTOP = new TextEdit { Name = nameof(txtFatFisSATINDTOP) };
            txtFatFisGENINDTOP = new TextEdit { Name = nameof(txtFatFisGENINDTOP) };
            txtFatFisSATMASTOP = new TextEdit { Name = nameof(txtFatFisSATMASTOP) };
            txtFatFisGENMASTOP = new TextEdit { Name = nameof(txtFatFisGENMASTOP) };
            txtFatFisARATOPLAM = new TextEdit { Name = nameof(txtFatFisARATOPLAM) };
            txtFatFisKDVMATRAHI = new TextEdit { Name = nameof(txtFatFisKDVMATRAHI) };
            txtFatFisKDVTUTARI = new TextEdit { Name = nameof(txtFatFisKDVTUTARI) };
            txtFatFisBRUTTOPLAM = new TextEdit { Name = nameof(txtFatFisBRUTTOPLAM) };
            txtFatFisKDVALTIINDTOP = new TextEdit { Name = nameof(txtFatFisKDVALTIINDTOP) };
            txtFatFisKDVALTIEKTOP = new TextEdit { Name = nameof(txtFatFisKDVALTIEKTOP) };
            txtFatFisGENTOPLAM = new TextEdit { Name = nameof(txtFatFisGENTOPLAM) };
            GroupControl3 = new GroupControl { Name = nameof(GroupControl3), Text = "Genel İndirim", Dock = DockStyle.Left, Width = 310 };
            LabelControl14 = new LabelControl { Name = nameof(LabelControl14), Text = "İndirim Oranı (%)" };
            LabelControl15 = new LabelControl { Name = nameof(LabelControl15), Text = "İndirim Tutarı" };
            txtGenelIndirimOrani = new CalcEdit { Name = nameof(txtGenelIndirimOrani) };
            txtGenelIndirimTutari = new CalcEdit { Name = nameof(txtGenelIndirimTutari) };
            txtFatFisSTKREFNO = new ButtonEdit { Name = nameof(txtFatFisSTKREFNO) };
            txtFatFiscarREFNO = new ButtonEdit { Name = nameof(txtFatFiscarREFNO) };
            LabelControl8 = new LabelControl { Name = nameof(LabelControl8), Text = "Muhasebe Fiş Ref No" };
            LabelControl9 = new LabelControl { Name = nameof(LabelControl9), Text = "Kasa Fiş Ref No" };
            LabelControl10 = new LabelControl { Name = nameof(LabelControl10), Text = "Banka Fiş Ref No" };
            txtFatFisMuhFisRefNo = new ButtonEdit { Name = nameof(txtFatFisMuhFisRefNo) };
            txtFatFisKasaFisRefNo = new ButtonEdit { Name = nameof(txtFatFisKasaFisRefNo) };
            txtFatFisBankafisRefNo = new ButtonEdit { Name = nameof(txtFatFisBankafisRefNo) };
            txtFatFisTRNTIPI = new CheckEdit { Name = nameof(txtFatFisTRNTIPI) };
            txtFatFisTRNREFNO = new TextEdit { Name = nameof(txtFatFisTRNREFNO) };
            txtFatFisTRNTAR = new TextEdit { Name = nameof(txtFatFisTRNTAR) };
            txtFatFisGCFLAG = new TextEdit { Name = nameof(txtFatFisGCFLAG) };
            txtFatFisTIPI = new TextEdit { Name = nameof(txtFatFisTIPI) };
            txtFatFisIADEFLAG = new TextEdit { Name = nameof(txtFatFisIADEFLAG) };
            txtFatFisKAYONC = new TextEdit { Name = nameof(txtFatFisKAYONC) };
            txtFatFisSEVNO = new TextEdit { Name = nameof(txtFatFisSEVNO) };
            txtFatFisSTKFISFLAG = new TextEdit { Name = nameof(txtFatFisSTKFISFLAG) };
            txtFatFisSTKTIPI = new TextEdit { Name = nameof(txtFatFisSTKTIPI) };
            txtFatFisEVRAKTIPI = new TextEdit { Name = nameof(txtFatFisEVRAKTIPI) };
            txtFatFisFATTIPI = new TextEdit { Name = nameof(txtFatFisFATTIPI) };
            txtFatFisEEVRAKTIPI = new TextEdit { Name = nameof(txtFatFisEEVRAKTIPI) };
            txtFatFisFATFLAG = new CheckEdit { Name = nameof(txtFatFisFATFLAG) };
            txtFatFisFATTAR = new TextEdit { Name = nameof(txtFatFisFATTAR) };
            UserDetayTan1 = new ObredexComponents.userDetayTan { Name = nameof(UserDetayTan1), Dock = DockStyle.Fill };
            _btnEfaturaGonder = new SimpleButton { Name = "btnEfaturaGonder", Text = "E-Fatura Gönder", Location = new Point(8, 8), Size = new Size(150, 30) };
            PictureEdit1 = new PictureEdit { Name = nameof(PictureEdit1), Location = new Point(170, 8), Size = new Size(200, 150), Visible = false };
            foreach (var b in new[] { txtFatFisANADEPO, txtFatFisDOVKOD, txtFatFisDOVTUR, txtFatFisDOVKUR })
                b.Properties.Buttons.AddRange(new[] { new EditorButton(), new EditorButton { Caption = "Satırlara", Width = 60 } });
            foreach (var b in new[] { txtFatFisSTKREFNO, txtFatFiscarREFNO })
                b.Properties.Buttons.AddRange(new[] { new EditorButton(), new EditorButton { Caption = "Yazdır", Width = 50 } });

            // The tabs over the lines.
            XtraTabControl1 = new XtraTabControl { Name = nameof(XtraTabControl1), Dock = DockStyle.Top, Height = 262 };
            XtraTabFisBilgileri = new XtraTabPage { Name = nameof(XtraTabFisBilgileri), Text = "Fiş Bilgileri" };
            XtraTabEkbilgiler = new XtraTabPage { Name = nameof(XtraTabEkbilgiler), Text = "Ek Bilgiler" };
            _XtraTabIletisimBilgileri = new XtraTabPage { Name = "XtraTabIletisimBilgileri", Text = "Adres Bilgileri" };
            _XtraTabDovizBilgileri = new XtraTabPage { Name = "XtraTabDovizBilgileri", Text = "Döviz Bilgileri" };
            _XtraTabDuzunleme = new XtraTabPage { Name = "XtraTabDuzunleme", Text = "Düzenleme" };
            _XtraTabVergi = new XtraTabPage { Name = "XtraTabVergi", Text = "Vergi" };
            _XtraTabToplamlar = new XtraTabPage { Name = "XtraTabToplamlar", Text = "Toplamlar" };
            XtraTabIndirim = new XtraTabPage { Name = nameof(XtraTabIndirim), Text = "İndirim" };
            _XtraTabBaglantiBilgileri = new XtraTabPage { Name = "XtraTabBaglantiBilgileri", Text = "Bağlantı Bilgileri" };
            _XtraTabDetayBilgileri = new XtraTabPage { Name = "XtraTabDetayBilgileri", Text = "Detay Bilgileri" };
            tabEFatura = new XtraTabPage { Name = nameof(tabEFatura), Text = "E-Fatura" };
            XtraTabControl1.TabPages.AddRange(new TabPage[] { XtraTabFisBilgileri, XtraTabEkbilgiler, _XtraTabIletisimBilgileri, _XtraTabDovizBilgileri, _XtraTabDuzunleme, _XtraTabVergi, _XtraTabToplamlar, XtraTabIndirim, _XtraTabBaglantiBilgileri, _XtraTabDetayBilgileri, tabEFatura });
            tabEFatura.PageVisible = false;
            Diz(XtraTabFisBilgileri, 8, "Cari Kodu", txtFatFisCarKod, "Cari Ünvanı", txtFatFisCarUnvan, "Fatura Tarihi", txtFatFisTAR, "Saat", txtFatFisSaat, "Vade Tarihi", txtFatFisVadeTar, "Evrak No", txtFatFisEvrakNo, "Evrak No 2", txtFatFisEvrakNo2, "Evrak No 3", txtFatFisEvrakNo3,
                "İrsaliye No", txtFatFisIrsNo, "İrsaliye Tarihi", txtFatFisIrsTar, "Ana Depo", txtFatFisANADEPO, "Satıcı Kodu", txtFatFisSATKOD, "Ödeme Kodu", txtFatFisODEMEKOD, "Masraf Merkezi", txtFatFisMASMER, "Parti Kodu", txtFatFisPARTIKOD, "Kaynak", txtFatFisKAYNAK,
                "Ödeme Şekli", txtodemesekli, "Teslimat Şekli", txtteslimatsekli, "E-Fatura Tipi", txtFatFisEFatFlag, "Gönderim Şekli", txtGonderimSekli, "Fatura Ref No", txtFatFisFATREFNO, "KDV Dahil", txtFatFisKdvDahilFlag, "Kapalı Fatura (Tahsilatlı)", txtFatFisKapFlag, "Hızlı Giriş", checkHizliGiris,
                "Basıldı", txtFatFisBasFlag, "İptal Edildi", txtFatFisIptalFlag);
            XtraTabFisBilgileri.Controls.Add(PictureLogo);
            Diz(XtraTabEkbilgiler, 8, lblozkod1, txtFatFisOZKOD1, lblozkod2, txtFatFisOZKOD2, lblozkod3, txtFatFisOZKOD3, "Vergi Dairesi", txtFatFisVerDaire, "Vergi No", txtFatFisVerHesNo, "TC Kimlik No", txtFatFisTcKimlikNo, "E-Posta", txtEFatEposta, "İşyeri", txtFatFisISYKOD,
                "Dış Ticaret Tipi", txtFatFisDISTIP, "Dış Ticaret Kodu", txtFatFisDISKOD, "KDV Oranı", txtFatFisKDVORANI, "KDV Vade Tarihi", txtFatFisKDVVADETAR, "Fiyat Listesi", txtCarFiyList, "Fiyat No", txtCarFiyNo, "Oto. Çıkış Fiyat No", txtCarOtoCikFiyNo, LabelControl13, txtGrdiSatir,
                "Taşıyıcı Kodu", txtAdrTasKod, "Taşıyıcı Yetkili", txtAdrTasYetkili, "Taşıyıcı Vergi No", txtAdrTasVerHNo, "Takip No", txtAdrTasTakipNo, "Taşıma Tarihi", txtAdrTasTarih);
            _grpFatAdr = new GroupControl { Name = "grpFatAdr", Text = "Fatura Adresi", Dock = DockStyle.Left, Width = 600 };
            _grpSevkAdr = new GroupControl { Name = "grpSevkAdr", Text = "Sevk Adresi", Dock = DockStyle.Left, Width = 600 };
            Diz(_grpFatAdr, 5, "Adres No", txtFatAdresNo, "Adres 1", txtFatAdr1, "Adres 2", txtFatAdr2, "Adres 3", txtFatAdr3, "İl", txtFatAdrIl, "İlçe", txtFatAdrIlce, "Ülke", txtFatAdrUlke, "Posta Kodu", txtFatPostaKodu, "Yetkili", txtFatAdrYetkili, "Telefon", txtFatAdrTelNo);
            Diz(_grpSevkAdr, 5, "Adres No", txtSevkAdresNo, "Adres 1", txtSevkAdres, "Adres 2", txtSevkAdres2, "Adres 3", txtSevkAdres3, "İl", txtSevkIl, "İlçe", txtSevkIlce, "Ülke", txtSevkUlke, "Posta Kodu", txtSevkPostaKodu, "Yetkili", txtSevkYetkili, "Telefon", txtSevkAdrTelNo);
            _XtraTabIletisimBilgileri.Controls.AddRange(new Control[] { _grpSevkAdr, _grpFatAdr });
            Diz(_XtraTabDovizBilgileri, 8, "Döviz Kodu", txtFatFisDOVKOD, "Döviz Türü", txtFatFisDOVTUR, "Döviz Kuru", txtFatFisDOVKUR, "Kur Tarihi", txtFatFisDOVTAR, "Döviz Genel Toplam", txtFatFisGENDOVTOP);
            Diz(_XtraTabDuzunleme, 3, "Hazırlayan", txtFatFisHAZKOD, "Hazırlama Tarihi", txtFatFisHAZTAR, "Hazırlama Notu", txtFatFisHAZNOT, "Kontrol Eden", txtFatFisKONTKOD, "Kontrol Tarihi", txtFatFisKONTTAR, "Kontrol Notu", txtFatFisKONTNOT, "Onaylayan", txtFatFisONAYKOD, "Onay Tarihi", txtFatFisONAYTAR, "Onay Notu", txtFatFisONAYNOT);
            Diz(_XtraTabVergi, 6, "ÖTV Uygulanır", txtFatFisOTVFLAG, "ÖTV KDV Blokajı", txtFatFisOTVKDVBLOKAJ, "Toplam ÖTV", txtFatFisTOPOTV, "ÖTV Matrahı", txtFATFISTOPOTUT, "Ek Vergi Toplamı", txtFatFisEKVERGITOP, "Ödenecek Vergi", txtodenecekvergi,
                "Tevkifat Uygulanır", txtFatFisTEVKIFATFLAG, "Tevkifat Kodu", txtFatFisTEVNO, "Tevkifat Oranı", txtFatFisTEVORAN, "Tevkifat Tutarı", txtFatFisTEVTUTAR);
            Diz(_XtraTabToplamlar, 7, "Mal Toplamı", txtFatFisMALTOP, "Kalem İnd. (Yüzde)", txtFatFisKALINDYTOP, "Kalem İnd. (Tutar)", txtFatFisKALINDTTOP, "Satır İndirimi", txtFatFisSATINDTOP, "Genel İndirim", txtFatFisGENINDTOP, "Satır Masrafı", txtFatFisSATMASTOP, "Genel Masraf", txtFatFisGENMASTOP,
                "Ara Toplam", txtFatFisARATOPLAM, "KDV Matrahı", txtFatFisKDVMATRAHI, "KDV Tutarı", txtFatFisKDVTUTARI, "Brüt Toplam", txtFatFisBRUTTOPLAM, "KDV Altı İndirim", txtFatFisKDVALTIINDTOP, "KDV Altı Ek Tutar", txtFatFisKDVALTIEKTOP, "Genel Toplam", txtFatFisGENTOPLAM);
            Diz(GroupControl3, 2, LabelControl14, txtGenelIndirimOrani, LabelControl15, txtGenelIndirimTutari);
            XtraTabIndirim.Controls.Add(GroupControl3);
            Diz(_XtraTabBaglantiBilgileri, 7, "Ürün Fiş Ref No", txtFatFisSTKREFNO, "Cari Fiş Ref No", txtFatFiscarREFNO, LabelControl8, txtFatFisMuhFisRefNo, LabelControl9, txtFatFisKasaFisRefNo, LabelControl10, txtFatFisBankafisRefNo, "Transfer Fişi", txtFatFisTRNTIPI, "Transfer Ref No", txtFatFisTRNREFNO,
                "Transfer Tarihi", txtFatFisTRNTAR, "Giriş/Çıkış", txtFatFisGCFLAG, "Fiş Tipi", txtFatFisTIPI, "İade", txtFatFisIADEFLAG, "Kayıt Önceliği", txtFatFisKAYONC, "Güvenlik Seviyesi", txtFatFisSEVNO, "Stok Fiş Bayrağı", txtFatFisSTKFISFLAG,
                "Stok Fiş Tipi", txtFatFisSTKTIPI, "Evrak Tipi", txtFatFisEVRAKTIPI, "Fatura Tipi", txtFatFisFATTIPI, "E-Evrak Tipi", txtFatFisEEVRAKTIPI, "Faturalandı", txtFatFisFATFLAG, "Faturalanma Tarihi", txtFatFisFATTAR);
            _XtraTabDetayBilgileri.Controls.Add(UserDetayTan1);
            tabEFatura.Controls.AddRange(new Control[] { _btnEfaturaGonder, PictureEdit1 });

            // The invoice lines: FATHAR columns with their in-cell editors.
            GridControl1 = new GridControl { Name = nameof(GridControl1), Dock = DockStyle.Fill };
            GridViewFaturaKalem = new GridView { Name = nameof(GridViewFaturaKalem) };
            GridViewFaturaKalem.BeginInit();
            GridControl1.MainView = GridViewFaturaKalem;
            seckodtip = new RepositoryItemLookUpEdit { Name = nameof(seckodtip) };
            secbirim = new RepositoryItemComboBox { Name = nameof(secbirim) };
            SecFiyatTipi = new RepositoryItemButtonEdit { Name = nameof(SecFiyatTipi) };
            _stkkod = new RepositoryItemButtonEdit { Name = "stkkod" };
            _stkcinsi = new RepositoryItemButtonEdit { Name = "stkcinsi" };
            _depokod = new RepositoryItemButtonEdit { Name = "depokod" };
            _barkod = new RepositoryItemButtonEdit { Name = "barkod" };
            _ozdes = new RepositoryItemButtonEdit { Name = "ozdes" };
            _benzer = new RepositoryItemButtonEdit { Name = "benzer" };
            _dovizkod = new RepositoryItemButtonEdit { Name = "dovizkod" };
            _doviztur = new RepositoryItemButtonEdit { Name = "doviztur" };
            _ozelkod = new RepositoryItemButtonEdit { Name = "ozelkod" };
            _kdv = new RepositoryItemButtonEdit { Name = "kdv" };
            _parti = new RepositoryItemButtonEdit { Name = "parti" };
            _masmer = new RepositoryItemButtonEdit { Name = "masmer" };
            _saticikod = new RepositoryItemButtonEdit { Name = "saticikod" };
            _muhasebekod = new RepositoryItemButtonEdit { Name = "muhasebekod" };
            _secfiyat = new RepositoryItemButtonEdit { Name = "secfiyat" };
            GridControl1.RepositoryItems.AddRange(new RepositoryItem[] { seckodtip, secbirim, SecFiyatTipi, _stkkod, _stkcinsi, _depokod, _barkod, _ozdes, _benzer, _dovizkod, _doviztur, _ozelkod, _kdv, _parti, _masmer, _saticikod, _muhasebekod, _secfiyat });
            GridViewFaturaKalem.Columns.AddRange(new[] {
                _colFATHARKODTIP = Kolon("FATHARKODTIP", "Tip", seckodtip), _colFATHARSTKKOD = Kolon("FATHARSTKKOD", "Stok Kodu", _stkkod), _colFATHARSTKCINS = Kolon("FATHARSTKCINS", "Stok Adı", _stkcinsi),
                colFATHARMIKTAR = Kolon("FATHARMIKTAR", "Miktar"), _colFATHARSTKBRM = Kolon("FATHARSTKBRM", "Birim", secbirim), _colFATHARFIYTIP = Kolon("FATHARFIYTIP", "Fiyat Tipi", _secfiyat),
                colFATHARFIYAT = Kolon("FATHARFIYAT", "Fiyat", SecFiyatTipi), colFATHARISKYUZ1 = Kolon("FATHARISKYUZ1", "İsk. 1 %"), colFATHARISKYUZ2 = Kolon("FATHARISKYUZ2", "İsk. 2 %"), colFATHARISKYUZ3 = Kolon("FATHARISKYUZ3", "İsk. 3 %"),
                colFATHARISKYUZ4 = Kolon("FATHARISKYUZ4", "İsk. 4 %"), colFATHARISKYUZ5 = Kolon("FATHARISKYUZ5", "İsk. 5 %"), colFATHARKDVYUZ = Kolon("FATHARKDVYUZ", "KDV %", _kdv), colFATHARTUTAR = Kolon("FATHARTUTAR", "Tutar"),
                colFATHARNETFIYAT = Kolon("FATHARNETFIYAT", "Net Fiyat"), _colKalemNetTutari = Kolon("FATHARNETTUTAR", "Net Tutar"), _colFATHARDEPOKOD = Kolon("FATHARDEPOKOD", "Depo", _depokod), _colFATHARACIKLAMA = Kolon("FATHARACIKLAMA", "Açıklama"),
                _colFATHARDOVKOD = Kolon("FATHARDOVKOD", "Döviz Kodu", _dovizkod), _colFATHARDOVTUR = Kolon("FATHARDOVTUR", "Döviz Türü", _doviztur), colFATHARDOVKUR = Kolon("FATHARDOVKUR", "Döviz Kuru"), colFATHARDOVFIYAT = Kolon("FATHARDOVFIYAT", "Döviz Fiyat"),
                colFATHARDOVTUTAR = Kolon("FATHARDOVTUTAR", "Döviz Tutar"), _colFATHARBARKOD = Kolon("FATHARBARKOD", "Barkod", _barkod), _colFATHAROZDESKOD = Kolon("FATHAROZDESKOD", "Özdeş Kod", _ozdes), _colFATHARBENZERKOD = Kolon("FATHARBENZERKOD", "Benzer Kod", _benzer),
                _colFATHAROZKOD = Kolon("FATHAROZKOD", "Özel Kod", _ozelkod), _colPartiNo = Kolon("FATHARPARTINO", "Parti No", _parti), Kolon("FATHARMASMER", "Masraf Merkezi", _masmer), _colFATHARSATKOD = Kolon("FATHARSATKOD", "Satıcı", _saticikod),
                _colMuhasebeKodu = Kolon("FATHARMUHKOD", "Muhasebe Kodu", _muhasebekod),
                colFATHARMIKTAR2 = Kolon("FATHARMIKTAR2", "Miktar 2", null, false), colFATHARMIKTAR3 = Kolon("FATHARMIKTAR3", "Miktar 3", null, false), colFATHARMIKTAR4 = Kolon("FATHARMIKTAR4", "Miktar 4", null, false), colFATHARMIKTAR5 = Kolon("FATHARMIKTAR5", "Miktar 5", null, false),
                colFATHAREBTEN = Kolon("FATHAREBTEN", "En", null, false), colFATHAREBTBOY = Kolon("FATHAREBTBOY", "Boy", null, false), colFATHAREBTYUK = Kolon("FATHAREBTYUK", "Yükseklik", null, false), colFATHAREBTHCM = Kolon("FATHAREBTHCM", "Hacim", null, false), colFATHAREBTAGR = Kolon("FATHAREBTAGR", "Ağırlık", null, false),
                _colIndirimTutari1 = Kolon("FATHARISKYTUT1", "İsk. 1 Tutarı", null, false), _colIndirimTutari2 = Kolon("FATHARISKYTUT2", "İsk. 2 Tutarı", null, false), _colIndirimTutari3 = Kolon("FATHARISKYTUT3", "İsk. 3 Tutarı", null, false),
                _colIndirimTutari4 = Kolon("FATHARISKYTUT4", "İsk. 4 Tutarı", null, false), _colIndirimTutari5 = Kolon("FATHARISKYTUT5", "İsk. 5 Tutarı", null, false), _colFATHARTOPLAMIND = Kolon("FATHARTOPLAMIND", "İndirim Toplamı", null, false),
                _colGenelIndirimTutari = Kolon("FATHARDIGERIND", "Genel İndirim Payı", null, false), _colMaliyetFiyat = Kolon("FATHARMALIYET", "Maliyet", null, false), _colAcik1 = Kolon("FATHARACIKLAMA1", "Açıklama 1", null, false),
                _colAcik2 = Kolon("FATHARACIKLAMA2", "Açıklama 2", null, false), _colAcik3 = Kolon("FATHARACIKLAMA3", "Açıklama 3", null, false), _colSeriNo = Kolon("FATHARSERINO1", "Seri No 1", null, false), _colSeriNo2 = Kolon("FATHARSERINO2", "Seri No 2", null, false),
                _colRenk = Kolon("FATHARRB1", "Renk", null, false), _colBeden = Kolon("FATHARRB2", "Beden", null, false), _colDesen = Kolon("FATHARRB3", "Desen", null, false), _colRenkBeden4 = Kolon("FATHARRB4", "Renk/Beden 4", null, false), _colRenkBeden5 = Kolon("FATHARRB5", "Renk/Beden 5", null, false),
                _colFATHARODEMEKOD = Kolon("FATHARODEMEKOD", "Ödeme Kodu", null, false), _colFATHAROTVORAN = Kolon("FATHAROTVORAN", "ÖTV %", null, false), _colFATHAROTVFIYAT = Kolon("FATHAROTVFIYAT", "ÖTV Fiyat", null, false),
                _colOtvVergiKodu = Kolon("FATHAROTVVERKOD", "ÖTV Vergi Kodu", null, false), _colFATHAREKVERGI = Kolon("FATHAREKVERGI", "Ek Vergi", null, false), _colTicaretDosyaKodu = Kolon("FATHARDISKOD", "Dış Ticaret Dosya Kodu", null, false),
                _colFATHARKDVMATRAH = Kolon("FATHARKDVMATRAH", "KDV Matrahı", null, false), _colFATHARKDVTUTAR = Kolon("FATHARKDVTUTAR", "KDV Tutarı", null, false), _colFATHARTOPOTV = Kolon("FATHARTOPOTV", "Toplam ÖTV", null, false),
                _colFATHAROTVMATRAH = Kolon("FATHAROTVMATRAH", "ÖTV Matrahı", null, false), _colFATHAROTVTUTAR = Kolon("FATHAROTVTUTAR", "ÖTV Tutarı", null, false) });
            GridViewFaturaKalem.OptionsView.ColumnAutoWidth = false;
            GridViewFaturaKalem.OptionsView.ShowGroupPanel = false;
            GridViewFaturaKalem.EndInit();
            GroupControl2 = new GroupControl { Name = nameof(GroupControl2), Text = "Fatura Kalemleri", Dock = DockStyle.Fill };
            GroupControl2.CustomHeaderButtons.Add(new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Excel"));
            GroupControl2.Controls.AddRange(new Control[] { GridControl1, _StandaloneBarDockControl1 });

            // The footer: balances and note, VAT and currency breakdowns, totals.
            _GroupControl4 = new GroupControl { Name = "GroupControl4", ShowCaption = false, Dock = DockStyle.Bottom, Height = 168 };
            _XtraTabControl = new XtraTabControl { Name = "XtraTabControl", Dock = DockStyle.Left, Width = 300 };
            _tabCari = new XtraTabPage { Name = "tabCari", Text = "Cari Bakiye" };
            _tabUrun = new XtraTabPage { Name = "tabUrun", Text = "Ürün Bakiye" };
            _tabNot = new XtraTabPage { Name = "tabNot", Text = "Not" };
            UserCariBakiye1 = new ObredexComponents.userCariBakiye { Name = nameof(UserCariBakiye1), Dock = DockStyle.Fill };
            UserStokBakiye1 = new ObredexComponents.userStokBakiye { Name = nameof(UserStokBakiye1), Dock = DockStyle.Fill };
            txtNot = new MemoEdit { Name = nameof(txtNot), Dock = DockStyle.Fill };
            _tabCari.Controls.Add(UserCariBakiye1);
            _tabUrun.Controls.Add(UserStokBakiye1);
            _tabNot.Controls.Add(txtNot);
            _XtraTabControl.TabPages.AddRange(new TabPage[] { _tabCari, _tabUrun, _tabNot });
            _GroupControl12 = new GroupControl { Name = "GroupControl12", Text = "KDV Detayları", Dock = DockStyle.Left, Width = 190 };
            GridControl4 = new GridControl { Name = nameof(GridControl4), Dock = DockStyle.Fill };
            GridViewKdvDetayları = new GridView { Name = nameof(GridViewKdvDetayları) };
            GridControl4.MainView = GridViewKdvDetayları;
            GridViewKdvDetayları.Columns.AddRange(new[] { _GridColumn62 = Kolon("KDVYUZ", "KDV %"), _GridColumn63 = Kolon("KDVMATRAH", "Matrah"), _GridColumn64 = Kolon("KDVTUTAR", "KDV") });
            GridViewKdvDetayları.OptionsBehavior.Editable = false;
            GridViewKdvDetayları.OptionsView.ShowGroupPanel = false;
            _GroupControl12.Controls.Add(GridControl4);
            GroupControl5 = new GroupControl { Name = nameof(GroupControl5), Text = "Döviz Detayları", Dock = DockStyle.Left, Width = 190 };
            GridControl5 = new GridControl { Name = nameof(GridControl5), Dock = DockStyle.Fill };
            GridView5 = new GridView { Name = nameof(GridView5) };
            GridControl5.MainView = GridView5;
            GridView5.Columns.AddRange(new[] { colDovKod = Kolon("DOVKOD", "Döviz"), colDovkur = Kolon("DOVKUR", "Kur"), colDovTutar = Kolon("DOVTUTAR", "Tutar") });
            GridView5.OptionsBehavior.Editable = false;
            GridView5.OptionsView.ShowGroupPanel = false;
            GroupControl5.Controls.Add(GridControl5);
            _GroupControl15 = new GroupControl { Name = "GroupControl15", Text = "Toplamlar", Dock = DockStyle.Right, Width = 300 };
            _GroupControl16 = new GroupControl { Name = "GroupControl16", Text = "Döviz Toplamları", Dock = DockStyle.Right, Width = 300 };
            txtFatFisMALTOP2 = new TextEdit { Name = nameof(txtFatFisMALTOP2) };
            txtFatFisINDTOP = new TextEdit { Name = nameof(txtFatFisINDTOP) };
            txtFatFisARATOPLAM2 = new TextEdit { Name = nameof(txtFatFisARATOPLAM2) };
            txtFatFisKDVTUTARI2 = new TextEdit { Name = nameof(txtFatFisKDVTUTARI2) };
            txtFatFisGENTOPLAM2 = new TextEdit { Name = nameof(txtFatFisGENTOPLAM2) };
            txtFatFisMALTOP2Dov = new TextEdit { Name = nameof(txtFatFisMALTOP2Dov) };
            txtFatFisINDTOPDov = new TextEdit { Name = nameof(txtFatFisINDTOPDov) };
            txtFatFisARATOPLAM2Dov = new TextEdit { Name = nameof(txtFatFisARATOPLAM2Dov) };
            txtFatFisKDVTUTARI2Dov = new TextEdit { Name = nameof(txtFatFisKDVTUTARI2Dov) };
            txtFatFisGENTOPLAM2Dov = new TextEdit { Name = nameof(txtFatFisGENTOPLAM2Dov) };
            Diz(_GroupControl15, 5, "Mal Toplamı", txtFatFisMALTOP2, "İndirim Toplamı", txtFatFisINDTOP, "Ara Toplam", txtFatFisARATOPLAM2, "KDV Toplamı", txtFatFisKDVTUTARI2, "Genel Toplam", txtFatFisGENTOPLAM2);
            Diz(_GroupControl16, 5, "Mal Toplamı", txtFatFisMALTOP2Dov, "İndirim Toplamı", txtFatFisINDTOPDov, "Ara Toplam", txtFatFisARATOPLAM2Dov, "KDV Toplamı", txtFatFisKDVTUTARI2Dov, "Genel Toplam", txtFatFisGENTOPLAM2Dov);
            foreach (var t in new TextEdit[] { txtFatFisMALTOP, txtFatFisKALINDYTOP, txtFatFisKALINDTTOP, txtFatFisSATINDTOP, txtFatFisGENINDTOP, txtFatFisSATMASTOP, txtFatFisGENMASTOP, txtFatFisARATOPLAM, txtFatFisKDVMATRAHI, txtFatFisKDVTUTARI, txtFatFisBRUTTOPLAM, txtFatFisKDVALTIINDTOP, txtFatFisKDVALTIEKTOP, txtFatFisGENTOPLAM,
                txtFatFisTOPOTV, txtFATFISTOPOTUT, txtFatFisEKVERGITOP, txtodenecekvergi, txtFatFisTEVORAN, txtFatFisTEVTUTAR, txtFatFisGENDOVTOP, txtGenelIndirimOrani, txtGenelIndirimTutari, txtFatFisMALTOP2, txtFatFisINDTOP, txtFatFisARATOPLAM2, txtFatFisKDVTUTARI2, txtFatFisGENTOPLAM2,
                txtFatFisMALTOP2Dov, txtFatFisINDTOPDov, txtFatFisARATOPLAM2Dov, txtFatFisKDVTUTARI2Dov, txtFatFisGENTOPLAM2Dov })
            {
                t.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                t.Properties.DisplayFormat.FormatString = "n2";
                t.EditValue = 0m;
            }
            _GroupControl4.Controls.AddRange(new Control[] { GroupControl5, _GroupControl12, _XtraTabControl, _GroupControl16, _GroupControl15 });

            // Handlers.
            _btnKaydet.ItemClick += btnKaydet_ItemClick;
            btnKaydetYeni.ItemClick += btnKaydet_ItemClick;
            _btnYeniFatura.ItemClick += btnYeniFatura_ItemClick;
            _btnListe.ItemClick += BarButtonItem5_ItemClick;
            btnIlkFatura.ItemClick += btnGezinti_ItemClick;
            btnOnce.ItemClick += btnGezinti_ItemClick;
            btnSonra.ItemClick += btnGezinti_ItemClick;
            btnSonFatura.ItemClick += btnGezinti_ItemClick;
            btnYazdir.ItemClick += btnYazdir_ItemClick;
            _BarButtonItem12.ItemClick += BarButtonItem12_ItemClick;
            _btnSeciliCariKarti.ItemClick += btnSeciliCariKarti_ItemClick;
            _btnYeniCariKarti.ItemClick += btnYeniCariKarti_ItemClick;
            _btnCariEkstre.ItemClick += btnCariEkstre_ItemClick;
            _btnYeniStokKarti.ItemClick += btnYeniStokKarti_ItemClick;
            _BarButtonItem18.ItemClick += BarButtonItem18_ItemClick;
            _btnKapat.ItemClick += btnKapat_ItemClick;
            _btnSatirEkle.ItemClick += btnSatirEkle_ItemClick;
            _btnSatirSil.ItemClick += btnSatirSil_ItemClick;
            _btnKopyala.ItemClick += btnKopyala_ItemClick;
            _BarButtonItem14.ItemClick += BarButtonItem14_ItemClick;
            _btnOtoGenislik.ItemClick += btnOtoGenislik_ItemClick;
            _btnSutunSecimi.ItemClick += btnSutunSecimi_ItemClick;
            _btnDisardanAl.ItemClick += btnDisardanAl_ItemClick;
            _btnDisaVer.ItemClick += btnDisaVer_ItemClick;
            _BarButtonItem11.ItemClick += BarButtonItem11_ItemClick;
            txtFatFisCarKod.ButtonClick += txtFatFisCarKod_ButtonClick;
            txtFatFisCarKod.KeyDown += txtFatFisCARKOD_KeyDown;
            txtFatFisCarKod.TextChanged += txtFatFisCARKOD_TextChanged;
            txtFatFisANADEPO.ButtonClick += txtFatFisANADEPO_ButtonClick;
            txtFatFisSATKOD.ButtonClick += txtFatFisSATKOD_ButtonClick;
            txtFatFisPARTIKOD.ButtonClick += txtFatFisPARTIKOD_ButtonClick;
            txtFatFisMASMER.ButtonClick += txtFatFisMASMER_ButtonClick;
            txtFatFisOZKOD1.ButtonClick += txtFatFisOZKOD_ButtonClick;
            txtFatFisOZKOD2.ButtonClick += txtFatFisOZKOD_ButtonClick;
            txtFatFisOZKOD3.ButtonClick += txtFatFisOZKOD_ButtonClick;
            txtFatFisDOVKOD.ButtonClick += txtFatFisDOVKOD_ButtonClick;
            txtFatFisDOVTUR.ButtonClick += txtFatFisDOVTUR_ButtonClick;
            txtFatFisDOVKUR.ButtonClick += txtFatFisDOVKUR_ButtonClick;
            txtFatFisKDVORANI.ButtonClick += txtFatFisKDVORANI_ButtonClick;
            txtFatFisKDVVADETAR.Properties.ButtonClick += txtFatFisKDVVADETAR_ButtonClick;
            txtFatFisVadeTar.Properties.ButtonClick += txtFatFisVADETAR_ButtonClick;
            txtFatFisTAR.Properties.ButtonClick += txtFatFisTAR_ButtonClick;
            txtFatFisHAZKOD.ButtonClick += txtFatFisHAZKOD_ButtonClick;
            txtFatFisKONTKOD.ButtonClick += txtFatFisKONTKOD_ButtonClick;
            txtFatFisONAYKOD.ButtonClick += txtFatFisONAYKOD_ButtonClick;
            txtFatFisTEVNO.ButtonClick += txtFatFisTEVNO_ButtonClick;
            txtFatFisTEVKIFATFLAG.CheckedChanged += txtFatFisTEVKIFATFLAG_CheckedChanged;
            txtFatFisISYKOD.ButtonClick += txtFatFisISYKOD_ButtonClick;
            txtFatFisSTKREFNO.ButtonClick += txtFatFisSTKREFNO_ButtonClick;
            txtFatFiscarREFNO.ButtonClick += txtFatFiscarREFNO_ButtonClick;
            txtFatFisKapFlag.CheckedChanged += txtFatFisKAPFLAG_CheckedChanged;
            txtGenelIndirimOrani.Leave += txtGenelIndirimOrani_Leave;
            txtFatFisKdvDahilFlag.CheckedChanged += txtFatFisKDVDAHILFLAG_CheckedChanged;
            txtFatFisTOPOTV.TextChanged += txtFatFisTOPOTV_TextChanged;
            txtFatFisKDVTUTARI.TextChanged += txtFatFisTOPOTV_TextChanged;
            txtFatFisFATREFNO.TextChanged += txtFatFisFATREFNO_TextChanged;
            txtFatFisEFatFlag.EditValueChanged += txtFatFisEFatFlag_EditValueChanged;
            XtraTabControl1.SelectedPageChanged += XtraTabControl1_SelectedPageChanged;
            PictureEdit1.ImageChanged += PictureEdit1_ImageChanged;
            _btnEfaturaGonder.Click += btnEfaturaGonder_Click;
            GridViewFaturaKalem.CellValueChanged += GridViewFaturaKalem_CellValueChanged;
            GridViewFaturaKalem.RowDeleted += GridViewFaturaKalem_RowDeleted;
            GridViewFaturaKalem.FocusedRowObjectChanged += GridViewFaturaKalem_FocusedRowObjectChanged;
            GridViewFaturaKalem.CustomDrawRowIndicator += GridViewFaturaKalem_CustomDrawRowIndicator;
            GridViewFaturaKalem.PopupMenuShowing += GridViewFaturaKalem_PopupMenuShowing;
            GridControl1.EditorKeyDown += GridControl1_EditorKeyDown;
            _stkkod.ButtonClick += stkkod_ButtonClick;
            _stkcinsi.ButtonClick += stkcinsi_ButtonClick;
            _depokod.ButtonClick += depokod_ButtonClick;
            _masmer.ButtonClick += masmer_ButtonClick;
            _dovizkod.ButtonClick += dovizkod_ButtonClick;
            _doviztur.ButtonClick += doviztur_ButtonClick;
            _kdv.ButtonClick += kdv_ButtonClick;
            _saticikod.ButtonClick += saticikod_ButtonClick;
            _parti.ButtonClick += parti_ButtonClick;
            _ozelkod.ButtonClick += ozelkod_ButtonClick;
            _barkod.ButtonClick += barkod_ButtonClick;
            _secfiyat.ButtonClick += secfiyat_ButtonClick;
            _ozdes.ButtonClick += benzer_ButtonClick;
            _benzer.ButtonClick += benzer_ButtonClick;
            _muhasebekod.ButtonClick += muhasebekod_ButtonClick;

            // The form: lines in the middle, tabs above, footer below, the main bar on top.
            ClientSize = new Size(1280, 820);
            Controls.AddRange(new Control[] { GroupControl2, _GroupControl4, XtraTabControl1 });
            Name = "FrmFatura";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Fatura";
            _BarManager1.EndInit();
        }

        // Places caption/editor pairs in columns of 'satir' rows: a caption (a new LabelControl for a
        // string) with its editor to the right; a CheckEdit carries its caption itself.
        private static void Diz(Control kap, int satir, params object[] ciftler)
        {
            int y0 = kap is GroupControl ? 28 : 8;
            for (int i = 0; i < ciftler.Length / 2; i++)
            {
                var c = (Control)ciftler[2 * i + 1];
                var p = new Point(8 + i / satir * 300, y0 + i % satir * 26);
                if (c is CheckEdit k)
                {
                    k.Properties.Caption = (string)ciftler[2 * i];
                    c.SetBounds(p.X, p.Y, 285, 20);
                }
                else
                {
                    var l = ciftler[2 * i] as LabelControl ?? new LabelControl { Text = (string)ciftler[2 * i] };
                    l.Location = new Point(p.X, p.Y + 3);
                    kap.Controls.Add(l);
                    c.SetBounds(p.X + 115, p.Y, 170, 20);
                }
                kap.Controls.Add(c);
            }
        }

        // A grid column bound to a field, with its in-cell editor.
        private static GridColumn Kolon(string alan, string baslik, RepositoryItem editor = null, bool gorunur = true) =>
            new GridColumn { Name = alan, FieldName = alan, Caption = baslik, ColumnEdit = editor, Visible = gorunur, Width = 90 };

        internal XtraTabControl XtraTabControl1 { get => _XtraTabControl1; set => _XtraTabControl1 = value; }
        internal XtraTabPage XtraTabFisBilgileri { get => _XtraTabFisBilgileri; set => _XtraTabFisBilgileri = value; }
        internal XtraTabPage XtraTabEkbilgiler { get => _XtraTabEkbilgiler; set => _XtraTabEkbilgiler = value; }
        internal BarButtonItem btnIptal { get => _btnIptal; set => _btnIptal = value; }
        internal BarLargeButtonItem btnOnce { get => _btnOnce; set => _btnOnce = value; }
        internal BarButtonItem btnkayitbil { get => _btnkayitbil; set => _btnkayitbil = value; }
        internal TextEdit txtFatFisGCFLAG { get => _txtFatFisGCFLAG; set => _txtFatFisGCFLAG = value; }
        internal TextEdit txtFatFisTIPI { get => _txtFatFisTIPI; set => _txtFatFisTIPI = value; }
        internal TextEdit txtFatFisVerDaire { get => _txtFatFisVerDaire; set => _txtFatFisVerDaire = value; }
        internal TextEdit txtFatFisGENDOVTOP { get => _txtFatFisGENDOVTOP; set => _txtFatFisGENDOVTOP = value; }
        internal CheckEdit txtFatFisTRNTIPI { get => _txtFatFisTRNTIPI; set => _txtFatFisTRNTIPI = value; }
        internal TextEdit txtFatFisTRNREFNO { get => _txtFatFisTRNREFNO; set => _txtFatFisTRNREFNO = value; }
        internal TextEdit txtFatFisSEVNO { get => _txtFatFisSEVNO; set => _txtFatFisSEVNO = value; }
        internal TextEdit txtFatFisTRNTAR { get => _txtFatFisTRNTAR; set => _txtFatFisTRNTAR = value; }
        internal GridColumn colFATHARMIKTAR { get => _colFATHARMIKTAR; set => _colFATHARMIKTAR = value; }
        internal GridColumn colFATHARMIKTAR2 { get => _colFATHARMIKTAR2; set => _colFATHARMIKTAR2 = value; }
        internal GridColumn colFATHARMIKTAR3 { get => _colFATHARMIKTAR3; set => _colFATHARMIKTAR3 = value; }
        internal GridColumn colFATHARMIKTAR4 { get => _colFATHARMIKTAR4; set => _colFATHARMIKTAR4 = value; }
        internal GridColumn colFATHARMIKTAR5 { get => _colFATHARMIKTAR5; set => _colFATHARMIKTAR5 = value; }
        internal GridColumn colFATHARFIYAT { get => _colFATHARFIYAT; set => _colFATHARFIYAT = value; }
        internal GridColumn colFATHARTUTAR { get => _colFATHARTUTAR; set => _colFATHARTUTAR = value; }
        internal GridColumn colFATHARDOVTUTAR { get => _colFATHARDOVTUTAR; set => _colFATHARDOVTUTAR = value; }
        internal GridColumn colFATHARKDVYUZ { get => _colFATHARKDVYUZ; set => _colFATHARKDVYUZ = value; }
        internal GridColumn colFATHARISKYUZ1 { get => _colFATHARISKYUZ1; set => _colFATHARISKYUZ1 = value; }
        internal GridColumn colFATHARISKYUZ2 { get => _colFATHARISKYUZ2; set => _colFATHARISKYUZ2 = value; }
        internal GridColumn colFATHARISKYUZ3 { get => _colFATHARISKYUZ3; set => _colFATHARISKYUZ3 = value; }
        internal GridColumn colFATHARISKYUZ4 { get => _colFATHARISKYUZ4; set => _colFATHARISKYUZ4 = value; }
        internal GridColumn colFATHARISKYUZ5 { get => _colFATHARISKYUZ5; set => _colFATHARISKYUZ5 = value; }
        internal GridColumn colFATHARDOVFIYAT { get => _colFATHARDOVFIYAT; set => _colFATHARDOVFIYAT = value; }
        internal GridColumn colFATHAREBTEN { get => _colFATHAREBTEN; set => _colFATHAREBTEN = value; }
        internal GridColumn colFATHAREBTBOY { get => _colFATHAREBTBOY; set => _colFATHAREBTBOY = value; }
        internal GridColumn colFATHAREBTYUK { get => _colFATHAREBTYUK; set => _colFATHAREBTYUK = value; }
        internal GridColumn colFATHAREBTHCM { get => _colFATHAREBTHCM; set => _colFATHAREBTHCM = value; }
        internal GridColumn colFATHAREBTAGR { get => _colFATHAREBTAGR; set => _colFATHAREBTAGR = value; }
        internal GridColumn colFATHARDOVKUR { get => _colFATHARDOVKUR; set => _colFATHARDOVKUR = value; }
        internal CheckEdit txtFatFisFATFLAG { get => _txtFatFisFATFLAG; set => _txtFatFisFATFLAG = value; }
        internal TextEdit txtFatFisFATTAR { get => _txtFatFisFATTAR; set => _txtFatFisFATTAR = value; }
        internal TextEdit txtFatFisIADEFLAG { get => _txtFatFisIADEFLAG; set => _txtFatFisIADEFLAG = value; }
        internal TextEdit txtFatFisONAYNOT { get => _txtFatFisONAYNOT; set => _txtFatFisONAYNOT = value; }
        internal TextEdit txtFatFisKONTNOT { get => _txtFatFisKONTNOT; set => _txtFatFisKONTNOT = value; }
        internal TextEdit txtFatFisHAZNOT { get => _txtFatFisHAZNOT; set => _txtFatFisHAZNOT = value; }
        internal RepositoryItemLookUpEdit seckodtip { get => _seckodtip; set => _seckodtip = value; }
        internal BarButtonItem btnKaydetYeni { get => _btnKaydetYeni; set => _btnKaydetYeni = value; }
        internal PopupMenu PopupMenu1 { get => _PopupMenu1; set => _PopupMenu1 = value; }
        internal RepositoryItemComboBox secbirim { get => _secbirim; set => _secbirim = value; }
        internal BarButtonItem btnYazdir { get => _btnYazdir; set => _btnYazdir = value; }
        internal BarButtonItem btnYeni { get => _btnYeni; set => _btnYeni = value; }
        internal TextEdit txtFatFisKAYONC { get => _txtFatFisKAYONC; set => _txtFatFisKAYONC = value; }
        internal TextEdit txtFatFisSTKFISFLAG { get => _txtFatFisSTKFISFLAG; set => _txtFatFisSTKFISFLAG = value; }
        internal TextEdit txtFatFisSTKTIPI { get => _txtFatFisSTKTIPI; set => _txtFatFisSTKTIPI = value; }
        internal TextEdit txtFatFisEVRAKTIPI { get => _txtFatFisEVRAKTIPI; set => _txtFatFisEVRAKTIPI = value; }
        internal TextEdit txtFatFisFATTIPI { get => _txtFatFisFATTIPI; set => _txtFatFisFATTIPI = value; }
        internal TextEdit txtFatFisEEVRAKTIPI { get => _txtFatFisEEVRAKTIPI; set => _txtFatFisEEVRAKTIPI = value; }
        internal ButtonEdit txtFatFisSTKREFNO { get => _txtFatFisSTKREFNO; set => _txtFatFisSTKREFNO = value; }
        internal ButtonEdit txtFatFiscarREFNO { get => _txtFatFiscarREFNO; set => _txtFatFiscarREFNO = value; }
        internal LookUpEdit txtFatFisKAYNAK { get => _txtFatFisKAYNAK; set => _txtFatFisKAYNAK = value; }
        internal TextEdit txtCarFiyNo { get => _txtCarFiyNo; set => _txtCarFiyNo = value; }
        internal TextEdit txtFatFisGENTOPLAM2 { get => _txtFatFisGENTOPLAM2; set => _txtFatFisGENTOPLAM2 = value; }
        internal TextEdit txtFatFisKDVTUTARI2 { get => _txtFatFisKDVTUTARI2; set => _txtFatFisKDVTUTARI2 = value; }
        internal TextEdit txtFatFisMALTOP2 { get => _txtFatFisMALTOP2; set => _txtFatFisMALTOP2 = value; }
        internal TextEdit txtFatFisARATOPLAM2 { get => _txtFatFisARATOPLAM2; set => _txtFatFisARATOPLAM2 = value; }
        internal TextEdit txtFatFisINDTOP { get => _txtFatFisINDTOP; set => _txtFatFisINDTOP = value; }
        internal CalcEdit txtGenelIndirimOrani { get => _txtGenelIndirimOrani; set => _txtGenelIndirimOrani = value; }
        internal GridColumn colFATHARNETFIYAT { get => _colFATHARNETFIYAT; set => _colFATHARNETFIYAT = value; }
        internal BarButtonItem btnSonra { get => _btnSonra; set => _btnSonra = value; }
        internal BarButtonItem btnIlkFatura { get => _btnIlkFatura; set => _btnIlkFatura = value; }
        internal BarButtonItem btnSonFatura { get => _btnSonFatura; set => _btnSonFatura = value; }
        internal GridColumn colDovTutar { get => _colDovTutar; set => _colDovTutar = value; }
        internal LookUpEdit txtFatFisEFatFlag { get => _txtFatFisEFatFlag; set => _txtFatFisEFatFlag = value; }
        internal LookUpEdit txtGonderimSekli { get => _txtGonderimSekli; set => _txtGonderimSekli = value; }
        internal PictureEdit PictureEdit1 { get => _PictureEdit1; set => _PictureEdit1 = value; }
        internal CheckEdit txtFatFisIptalFlag { get => _txtFatFisIptalFlag; set => _txtFatFisIptalFlag = value; }
        internal CheckEdit txtFatFisKdvDahilFlag { get => _txtFatFisKdvDahilFlag; set => _txtFatFisKdvDahilFlag = value; }
        internal CheckEdit txtFatFisBasFlag { get => _txtFatFisBasFlag; set => _txtFatFisBasFlag = value; }
        internal ButtonEdit txtFatFisCarKod { get => _txtFatFisCarKod; set => _txtFatFisCarKod = value; }
        internal CheckEdit txtFatFisKapFlag { get => _txtFatFisKapFlag; set => _txtFatFisKapFlag = value; }
        internal TextEdit txtFatFisEvrakNo3 { get => _txtFatFisEvrakNo3; set => _txtFatFisEvrakNo3 = value; }
        internal TimeEdit txtFatFisSaat { get => _txtFatFisSaat; set => _txtFatFisSaat = value; }
        internal TextEdit txtFatFisEvrakNo2 { get => _txtFatFisEvrakNo2; set => _txtFatFisEvrakNo2 = value; }
        internal TextEdit txtFatFisEvrakNo { get => _txtFatFisEvrakNo; set => _txtFatFisEvrakNo = value; }
        internal DateEdit txtFatFisTAR { get => _txtFatFisTAR; set => _txtFatFisTAR = value; }
        internal DateEdit txtFatFisIrsTar { get => _txtFatFisIrsTar; set => _txtFatFisIrsTar = value; }
        internal ComboBoxEdit txtFatFisDISTIP { get => _txtFatFisDISTIP; set => _txtFatFisDISTIP = value; }
        internal ButtonEdit txtFatFisDISKOD { get => _txtFatFisDISKOD; set => _txtFatFisDISKOD = value; }
        internal LabelControl lblozkod3 { get => _lblozkod3; set => _lblozkod3 = value; }
        internal LabelControl lblozkod2 { get => _lblozkod2; set => _lblozkod2 = value; }
        internal LabelControl lblozkod1 { get => _lblozkod1; set => _lblozkod1 = value; }
        internal ButtonEdit txtFatFisOZKOD1 { get => _txtFatFisOZKOD1; set => _txtFatFisOZKOD1 = value; }
        internal ButtonEdit txtFatFisOZKOD2 { get => _txtFatFisOZKOD2; set => _txtFatFisOZKOD2 = value; }
        internal ButtonEdit txtFatFisOZKOD3 { get => _txtFatFisOZKOD3; set => _txtFatFisOZKOD3 = value; }
        internal ButtonEdit txtFatFisMASMER { get => _txtFatFisMASMER; set => _txtFatFisMASMER = value; }
        internal ButtonEdit txtFatFisPARTIKOD { get => _txtFatFisPARTIKOD; set => _txtFatFisPARTIKOD = value; }
        internal ButtonEdit txtFatFisODEMEKOD { get => _txtFatFisODEMEKOD; set => _txtFatFisODEMEKOD = value; }
        internal ButtonEdit txtFatFisSATKOD { get => _txtFatFisSATKOD; set => _txtFatFisSATKOD = value; }
        internal ButtonEdit txtFatFisANADEPO { get => _txtFatFisANADEPO; set => _txtFatFisANADEPO = value; }
        internal CheckEdit txtFatFisOTVFLAG { get => _txtFatFisOTVFLAG; set => _txtFatFisOTVFLAG = value; }
        internal CheckEdit txtFatFisOTVKDVBLOKAJ { get => _txtFatFisOTVKDVBLOKAJ; set => _txtFatFisOTVKDVBLOKAJ = value; }
        internal TextEdit txtFatFisTOPOTV { get => _txtFatFisTOPOTV; set => _txtFatFisTOPOTV = value; }
        internal GridControl GridControl4 { get => _GridControl4; set => _GridControl4 = value; }
        internal GridView GridViewKdvDetayları { get => _GridViewKdvDetayları; set => _GridViewKdvDetayları = value; }
        internal TextEdit txtFatFisMALTOP { get => _txtFatFisMALTOP; set => _txtFatFisMALTOP = value; }
        internal TextEdit txtFatFisKALINDYTOP { get => _txtFatFisKALINDYTOP; set => _txtFatFisKALINDYTOP = value; }
        internal TextEdit txtFatFisKALINDTTOP { get => _txtFatFisKALINDTTOP; set => _txtFatFisKALINDTTOP = value; }
        internal TextEdit txtFatFisSATINDTOP { get => _txtFatFisSATINDTOP; set => _txtFatFisSATINDTOP = value; }
        internal TextEdit txtFatFisGENINDTOP { get => _txtFatFisGENINDTOP; set => _txtFatFisGENINDTOP = value; }
        internal TextEdit txtFatFisSATMASTOP { get => _txtFatFisSATMASTOP; set => _txtFatFisSATMASTOP = value; }
        internal TextEdit txtFatFisGENMASTOP { get => _txtFatFisGENMASTOP; set => _txtFatFisGENMASTOP = value; }
        internal TextEdit txtFatFisARATOPLAM { get => _txtFatFisARATOPLAM; set => _txtFatFisARATOPLAM = value; }
        internal TextEdit txtFatFisKDVMATRAHI { get => _txtFatFisKDVMATRAHI; set => _txtFatFisKDVMATRAHI = value; }
        internal TextEdit txtFatFisKDVTUTARI { get => _txtFatFisKDVTUTARI; set => _txtFatFisKDVTUTARI = value; }
        internal TextEdit txtFatFisBRUTTOPLAM { get => _txtFatFisBRUTTOPLAM; set => _txtFatFisBRUTTOPLAM = value; }
        internal TextEdit txtFatFisKDVALTIINDTOP { get => _txtFatFisKDVALTIINDTOP; set => _txtFatFisKDVALTIINDTOP = value; }
        internal TextEdit txtFatFisKDVALTIEKTOP { get => _txtFatFisKDVALTIEKTOP; set => _txtFatFisKDVALTIEKTOP = value; }
        internal TextEdit txtFatFisGENTOPLAM { get => _txtFatFisGENTOPLAM; set => _txtFatFisGENTOPLAM = value; }
        internal TextEdit txtFatFisEKVERGITOP { get => _txtFatFisEKVERGITOP; set => _txtFatFisEKVERGITOP = value; }
        internal TextEdit txtodenecekvergi { get => _txtodenecekvergi; set => _txtodenecekvergi = value; }
        internal TextEdit txtFATFISTOPOTUT { get => _txtFATFISTOPOTUT; set => _txtFATFISTOPOTUT = value; }
        internal PictureEdit PictureLogo { get => _PictureLogo; set => _PictureLogo = value; }
        internal DateEdit txtFatFisKDVVADETAR { get => _txtFatFisKDVVADETAR; set => _txtFatFisKDVVADETAR = value; }
        internal DateEdit txtFatFisONAYTAR { get => _txtFatFisONAYTAR; set => _txtFatFisONAYTAR = value; }
        internal DateEdit txtFatFisKONTTAR { get => _txtFatFisKONTTAR; set => _txtFatFisKONTTAR = value; }
        internal DateEdit txtFatFisHAZTAR { get => _txtFatFisHAZTAR; set => _txtFatFisHAZTAR = value; }
        internal TextEdit txtAdrTasTakipNo { get => _txtAdrTasTakipNo; set => _txtAdrTasTakipNo = value; }
        internal TextEdit txtAdrTasVerHNo { get => _txtAdrTasVerHNo; set => _txtAdrTasVerHNo = value; }
        internal TextEdit txtAdrTasYetkili { get => _txtAdrTasYetkili; set => _txtAdrTasYetkili = value; }
        internal TextEdit txtAdrTasKod { get => _txtAdrTasKod; set => _txtAdrTasKod = value; }
        internal DateEdit txtAdrTasTarih { get => _txtAdrTasTarih; set => _txtAdrTasTarih = value; }
        internal TextEdit txtFatFisTcKimlikNo { get => _txtFatFisTcKimlikNo; set => _txtFatFisTcKimlikNo = value; }
        internal TextEdit txtFatFisVerHesNo { get => _txtFatFisVerHesNo; set => _txtFatFisVerHesNo = value; }
        internal TextEdit txtEFatEposta { get => _txtEFatEposta; set => _txtEFatEposta = value; }
        internal ButtonEdit txtFatFisIrsNo { get => _txtFatFisIrsNo; set => _txtFatFisIrsNo = value; }
        internal TextEdit txtFatFisCarUnvan { get => _txtFatFisCarUnvan; set => _txtFatFisCarUnvan = value; }
        internal ComboBoxEdit txtodemesekli { get => _txtodemesekli; set => _txtodemesekli = value; }
        internal LookUpEdit txtteslimatsekli { get => _txtteslimatsekli; set => _txtteslimatsekli = value; }
        internal ObredexComponents.userStokBakiye UserStokBakiye1 { get => _UserStokBakiye1; set => _UserStokBakiye1 = value; }
        internal MemoEdit txtNot { get => _txtNot; set => _txtNot = value; }
        internal DateEdit txtFatFisVadeTar { get => _txtFatFisVadeTar; set => _txtFatFisVadeTar = value; }
        internal ObredexComponents.userCariBakiye UserCariBakiye1 { get => _UserCariBakiye1; set => _UserCariBakiye1 = value; }
        internal TextEdit txtFatAdrTelNo { get => _txtFatAdrTelNo; set => _txtFatAdrTelNo = value; }
        internal LookUpEdit txtFatAdresNo { get => _txtFatAdresNo; set => _txtFatAdresNo = value; }
        internal TextEdit txtFatAdrIl { get => _txtFatAdrIl; set => _txtFatAdrIl = value; }
        internal TextEdit txtFatAdrYetkili { get => _txtFatAdrYetkili; set => _txtFatAdrYetkili = value; }
        internal TextEdit txtFatAdr1 { get => _txtFatAdr1; set => _txtFatAdr1 = value; }
        internal TextEdit txtFatAdr2 { get => _txtFatAdr2; set => _txtFatAdr2 = value; }
        internal TextEdit txtFatAdr3 { get => _txtFatAdr3; set => _txtFatAdr3 = value; }
        internal TextEdit txtFatAdrIlce { get => _txtFatAdrIlce; set => _txtFatAdrIlce = value; }
        internal TextEdit txtFatAdrUlke { get => _txtFatAdrUlke; set => _txtFatAdrUlke = value; }
        internal TextEdit txtFatPostaKodu { get => _txtFatPostaKodu; set => _txtFatPostaKodu = value; }
        internal TextEdit txtSevkAdrTelNo { get => _txtSevkAdrTelNo; set => _txtSevkAdrTelNo = value; }
        internal LookUpEdit txtSevkAdresNo { get => _txtSevkAdresNo; set => _txtSevkAdresNo = value; }
        internal TextEdit txtSevkIl { get => _txtSevkIl; set => _txtSevkIl = value; }
        internal TextEdit txtSevkYetkili { get => _txtSevkYetkili; set => _txtSevkYetkili = value; }
        internal TextEdit txtSevkAdres { get => _txtSevkAdres; set => _txtSevkAdres = value; }
        internal TextEdit txtSevkAdres2 { get => _txtSevkAdres2; set => _txtSevkAdres2 = value; }
        internal TextEdit txtSevkAdres3 { get => _txtSevkAdres3; set => _txtSevkAdres3 = value; }
        internal TextEdit txtSevkIlce { get => _txtSevkIlce; set => _txtSevkIlce = value; }
        internal TextEdit txtSevkPostaKodu { get => _txtSevkPostaKodu; set => _txtSevkPostaKodu = value; }
        internal TextEdit txtSevkUlke { get => _txtSevkUlke; set => _txtSevkUlke = value; }
        internal TextEdit txtCarFiyList { get => _txtCarFiyList; set => _txtCarFiyList = value; }
        internal TextEdit txtCarOtoCikFiyNo { get => _txtCarOtoCikFiyNo; set => _txtCarOtoCikFiyNo = value; }
        internal ObredexComponents.userDetayTan UserDetayTan1 { get => _UserDetayTan1; set => _UserDetayTan1 = value; }
        internal XtraTabPage tabEFatura { get => _tabEFatura; set => _tabEFatura = value; }
    }
}
