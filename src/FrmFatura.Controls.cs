/*
 * Exposes the invoice form's editors, labels, ribbon parts, grid columns and grid repository items
 * as properties over backing fields. Every setter is marked Synchronized, so assignments lock on
 * the form instance. Most setters only store the reference. The setters for btnTahsilat,
 * btnYukari, btnAsagi, btnYapistir, GroupControl2, SecFiyatTipi and txtGenelIndirimTutari also
 * move their event handler from the old control to the new one. Handlers therefore follow
 * whichever instance is currently assigned, and they are wired only when the property, not the
 * field, is set.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars.Ribbon;

namespace PriveVio;

public partial class FrmFatura : RibbonForm
{
    /// <summary>
    /// Plain accessor: the getter returns the backing field, and the setter only stores the new
    /// label and attaches nothing, so replacing it affects no other control.
    /// </summary>
    internal virtual LabelControl LabelControl83
    {
        get
        {
            return _LabelControl83;
        }
        // Synchronized on an instance member locks on the FrmFatura object, so assignments to any
        // of these properties run one at a time.
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl83 = value;
        }
    }

    /// <summary>
    /// Same plain store as LabelControl83. The label's caption and placement stay on the control,
    /// not in this property.
    /// </summary>
    internal virtual LabelControl LabelControl84
    {
        get
        {
            return _LabelControl84;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl84 = value;
        }
    }

    /// <summary>
    /// Only the editor reference is kept. The setter neither reads nor changes the editor's text,
    /// so the total it shows is set through the editor this getter returns.
    /// </summary>
    internal virtual TextEdit txtFatFisGENTOPLAM2Dov
    {
        get
        {
            return _txtFatFisGENTOPLAM2Dov;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtFatFisGENTOPLAM2Dov = value;
        }
    }

    /// <summary>
    /// Plain label accessor; assigning null just makes the getter return null.
    /// </summary>
    internal virtual LabelControl LabelControl85
    {
        get
        {
            return _LabelControl85;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl85 = value;
        }
    }

    internal virtual LabelControl LabelControl86
    {
        get
        {
            return _LabelControl86;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl86 = value;
        }
    }

    /// <summary>
    /// Like txtFatFisGENTOPLAM2Dov, this setter swaps the stored editor without copying its value
    /// to the new one.
    /// </summary>
    internal virtual TextEdit txtFatFisKDVTUTARI2Dov
    {
        get
        {
            return _txtFatFisKDVTUTARI2Dov;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtFatFisKDVTUTARI2Dov = value;
        }
    }

    /// <summary>
    /// Store-only label; nothing is attached on assignment.
    /// </summary>
    internal virtual LabelControl LabelControl87
    {
        get
        {
            return _LabelControl87;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl87 = value;
        }
    }

    /// <summary>
    /// Stores the editor only. No EditValueChanged or other event is attached, so edits in it
    /// trigger nothing through this accessor.
    /// </summary>
    internal virtual TextEdit txtFatFisMALTOP2Dov
    {
        get
        {
            return _txtFatFisMALTOP2Dov;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtFatFisMALTOP2Dov = value;
        }
    }

    /// <summary>
    /// Same store-only rule as txtFatFisMALTOP2Dov.
    /// </summary>
    internal virtual TextEdit txtFatFisARATOPLAM2Dov
    {
        get
        {
            return _txtFatFisARATOPLAM2Dov;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtFatFisARATOPLAM2Dov = value;
        }
    }

    /// <summary>
    /// Store-only: the setter attaches no handler to the new editor.
    /// </summary>
    internal virtual TextEdit txtFatFisINDTOPDov
    {
        get
        {
            return _txtFatFisINDTOPDov;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtFatFisINDTOPDov = value;
        }
    }

    /// <summary>
    /// Besides storing the button, the setter keeps btnTahsilat_ItemClick attached to exactly the
    /// button currently held, detaching it from the previous one first.
    /// </summary>
    internal virtual BarButtonItem btnTahsilat
    {
        get
        {
            return _btnTahsilat;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // A fresh delegate is made on each call. -= still finds the earlier subscription
            // because delegates with the same target and method compare equal.
            ItemClickEventHandler handler = btnTahsilat_ItemClick;
            BarButtonItem val = _btnTahsilat;
            // On the first assignment nothing is stored yet, so the null check skips the detach.
            if (val != null)
            {
                val.ItemClick -= handler;
            }

            // The field is re-read after the store so the attach targets the new button. Assigning
            // null leaves no button wired. Reassigning the same button detaches and then
            // reattaches, ending with one subscription, not two.
            _btnTahsilat = value;
            val = _btnTahsilat;
            if (val != null)
            {
                val.ItemClick += handler;
            }
        }
    }

    internal virtual LabelControl LabelControl10
    {
        get
        {
            return _LabelControl10;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl10 = value;
        }
    }

    /// <summary>
    /// This ButtonEdit's setter attaches no ButtonClick handler, unlike SecFiyatTipi, so replacing
    /// the editor carries no button behaviour across.
    /// </summary>
    internal virtual ButtonEdit txtFatFisBankafisRefNo
    {
        get
        {
            return _txtFatFisBankafisRefNo;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtFatFisBankafisRefNo = value;
        }
    }

    /// <summary>
    /// Store-only label, with no wiring on assignment.
    /// </summary>
    internal virtual LabelControl LabelControl9
    {
        get
        {
            return _LabelControl9;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl9 = value;
        }
    }

    /// <summary>
    /// Store-only, like txtFatFisBankafisRefNo; no button handler follows a replaced editor.
    /// </summary>
    internal virtual ButtonEdit txtFatFisKasaFisRefNo
    {
        get
        {
            return _txtFatFisKasaFisRefNo;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtFatFisKasaFisRefNo = value;
        }
    }

    internal virtual LabelControl LabelControl8
    {
        get
        {
            return _LabelControl8;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl8 = value;
        }
    }

    /// <summary>
    /// Same store-only ButtonEdit accessor as the other two reference-number editors.
    /// </summary>
    internal virtual ButtonEdit txtFatFisMuhFisRefNo
    {
        get
        {
            return _txtFatFisMuhFisRefNo;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtFatFisMuhFisRefNo = value;
        }
    }

    /// <summary>
    /// Storing a different ribbon here does not move pages or groups into it; RibbonPage1 and
    /// RibbonPageGroup1 keep their own references.
    /// </summary>
    internal virtual RibbonControl RibbonControl1
    {
        get
        {
            return _RibbonControl1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RibbonControl1 = value;
        }
    }

    internal virtual RibbonPage RibbonPage1
    {
        get
        {
            return _RibbonPage1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RibbonPage1 = value;
        }
    }

    /// <summary>
    /// Store-only; a replacement group is not added to RibbonPage1 by this setter.
    /// </summary>
    internal virtual RibbonPageGroup RibbonPageGroup1
    {
        get
        {
            return _RibbonPageGroup1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RibbonPageGroup1 = value;
        }
    }

    /// <summary>
    /// Store-only page reference, independent of RibbonPage1.
    /// </summary>
    internal virtual RibbonPage RibbonPage2
    {
        get
        {
            return _RibbonPage2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RibbonPage2 = value;
        }
    }

    /// <summary>
    /// Store-only; replacing the bar does not transfer its items.
    /// </summary>
    internal virtual Bar Bar1
    {
        get
        {
            return _Bar1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _Bar1 = value;
        }
    }

    /// <summary>
    /// Same detach-then-attach pattern as btnTahsilat, carrying btnYukari_ItemClick to whichever
    /// button is assigned.
    /// </summary>
    internal virtual BarButtonItem btnYukari
    {
        get
        {
            return _btnYukari;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            ItemClickEventHandler handler = btnYukari_ItemClick;
            BarButtonItem val = _btnYukari;
            if (val != null)
            {
                val.ItemClick -= handler;
            }

            _btnYukari = value;
            val = _btnYukari;
            if (val != null)
            {
                val.ItemClick += handler;
            }
        }
    }

    /// <summary>
    /// Mirrors btnYukari but wires btnAsagi_ItemClick. Each button has its own handler, so swapping
    /// one leaves the other's subscription alone.
    /// </summary>
    internal virtual BarButtonItem btnAsagi
    {
        get
        {
            return _btnAsagi;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            ItemClickEventHandler handler = btnAsagi_ItemClick;
            BarButtonItem val = _btnAsagi;
            if (val != null)
            {
                val.ItemClick -= handler;
            }

            _btnAsagi = value;
            val = _btnAsagi;
            if (val != null)
            {
                val.ItemClick += handler;
            }
        }
    }

    /// <summary>
    /// Wires GroupControl2_CustomButtonClick to CustomButtonClick, which fires for the group's
    /// custom header buttons. The handler moves with the control, like the bar buttons' handlers.
    /// </summary>
    internal virtual GroupControl GroupControl2
    {
        get
        {
            return _GroupControl2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            BaseButtonEventHandler handler = GroupControl2_CustomButtonClick;
            // The old group is detached first, so it stops raising the handler once it is
            // replaced.
            GroupControl val = _GroupControl2;
            if (val != null)
            {
                val.CustomButtonClick -= handler;
            }

            _GroupControl2 = value;
            val = _GroupControl2;
            if (val != null)
            {
                val.CustomButtonClick += handler;
            }
        }
    }

    /// <summary>
    /// The ButtonClick handler is attached to the repository item, so every grid cell editor
    /// created from SecFiyatTipi raises SecFiyatTipi_ButtonClick. Replacing the item moves the
    /// handler to the new one.
    /// </summary>
    internal virtual RepositoryItemButtonEdit SecFiyatTipi
    {
        get
        {
            return _SecFiyatTipi;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // Removing the handler from the old item first keeps cells still using that item from
            // invoking it after the swap.
            ButtonPressedEventHandler handler = SecFiyatTipi_ButtonClick;
            RepositoryItemButtonEdit val = _SecFiyatTipi;
            if (val != null)
            {
                val.ButtonClick -= handler;
            }

            _SecFiyatTipi = value;
            val = _SecFiyatTipi;
            if (val != null)
            {
                val.ButtonClick += handler;
            }
        }
    }

    /// <summary>
    /// Store-only repository item. Columns that use it keep whatever instance they were given,
    /// whatever is assigned here.
    /// </summary>
    internal virtual RepositoryItemTextEdit RepositoryItemTextEdit1
    {
        get
        {
            return _RepositoryItemTextEdit1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemTextEdit1 = value;
        }
    }

    /// <summary>
    /// Unlike the other bar buttons, this setter attaches no ItemClick handler, so a click calls
    /// nothing through this accessor.
    /// </summary>
    internal virtual BarButtonItem btnGridFocus
    {
        get
        {
            return _btnGridFocus;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _btnGridFocus = value;
        }
    }

    /// <summary>
    /// Carries btnYapistir_ItemClick across assignments with the same null-checked detach and
    /// attach.
    /// </summary>
    internal virtual BarButtonItem btnYapistir
    {
        get
        {
            return _btnYapistir;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            ItemClickEventHandler handler = btnYapistir_ItemClick;
            BarButtonItem val = _btnYapistir;
            if (val != null)
            {
                val.ItemClick -= handler;
            }

            _btnYapistir = value;
            val = _btnYapistir;
            if (val != null)
            {
                val.ItemClick += handler;
            }
        }
    }

    /// <summary>
    /// Store-only label.
    /// </summary>
    internal virtual LabelControl LabelControl13
    {
        get
        {
            return _LabelControl13;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl13 = value;
        }
    }

    /// <summary>
    /// Store-only text editor; its content is neither validated nor parsed here.
    /// </summary>
    internal virtual TextEdit txtGrdiSatir
    {
        get
        {
            return _txtGrdiSatir;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtGrdiSatir = value;
        }
    }

    /// <summary>
    /// Store-only; replacing the group does not reparent GridControl5.
    /// </summary>
    internal virtual GroupControl GroupControl5
    {
        get
        {
            return _GroupControl5;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GroupControl5 = value;
        }
    }

    /// <summary>
    /// Store-only; assigning another grid does not copy its DataSource or views.
    /// </summary>
    internal virtual GridControl GridControl5
    {
        get
        {
            return _GridControl5;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GridControl5 = value;
        }
    }

    /// <summary>
    /// Holding GridView5 here does not make it GridControl5's MainView; that binding is set on the
    /// grid control.
    /// </summary>
    internal virtual GridView GridView5
    {
        get
        {
            return _GridView5;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GridView5 = value;
        }
    }

    /// <summary>
    /// Column references are store-only; replacing one does not add it to GridView5's Columns
    /// collection.
    /// </summary>
    internal virtual GridColumn GridColumn76
    {
        get
        {
            return _GridColumn76;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GridColumn76 = value;
        }
    }

    /// <summary>
    /// Store-only repository item; columns pointing at the previous instance keep it.
    /// </summary>
    internal virtual RepositoryItemTextEdit RepositoryItemTextEdit3
    {
        get
        {
            return _RepositoryItemTextEdit3;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemTextEdit3 = value;
        }
    }

    /// <summary>
    /// Store-only column reference.
    /// </summary>
    internal virtual GridColumn GridColumn77
    {
        get
        {
            return _GridColumn77;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GridColumn77 = value;
        }
    }

    /// <summary>
    /// Like the other columns, colDovKod is only held here; its editor and field name stay on the
    /// column object.
    /// </summary>
    internal virtual GridColumn colDovKod
    {
        get
        {
            return _colDovKod;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _colDovKod = value;
        }
    }

    /// <summary>
    /// Store-only; no ButtonClick handler is attached to this repository item, unlike SecFiyatTipi.
    /// </summary>
    internal virtual RepositoryItemButtonEdit RepositoryItemButtonEdit6
    {
        get
        {
            return _RepositoryItemButtonEdit6;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemButtonEdit6 = value;
        }
    }

    /// <summary>
    /// Replacing colDovkur here leaves the previous column wherever it already was.
    /// </summary>
    internal virtual GridColumn colDovkur
    {
        get
        {
            return _colDovkur;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _colDovkur = value;
        }
    }

    internal virtual RepositoryItemButtonEdit RepositoryItemButtonEdit2
    {
        get
        {
            return _RepositoryItemButtonEdit2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemButtonEdit2 = value;
        }
    }

    internal virtual RepositoryItemButtonEdit RepositoryItemButtonEdit4
    {
        get
        {
            return _RepositoryItemButtonEdit4;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemButtonEdit4 = value;
        }
    }

    /// <summary>
    /// Lookup repository items are held without DataSource or member settings; assigning one here
    /// configures nothing.
    /// </summary>
    internal virtual RepositoryItemLookUpEdit RepositoryItemLookUpEdit1
    {
        get
        {
            return _RepositoryItemLookUpEdit1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemLookUpEdit1 = value;
        }
    }

    internal virtual RepositoryItemLookUpEdit RepositoryItemLookUpEdit2
    {
        get
        {
            return _RepositoryItemLookUpEdit2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemLookUpEdit2 = value;
        }
    }

    internal virtual RepositoryItemLookUpEdit RepositoryItemLookUpEdit3
    {
        get
        {
            return _RepositoryItemLookUpEdit3;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemLookUpEdit3 = value;
        }
    }

    /// <summary>
    /// Store-only date repository item; no range or format is applied here.
    /// </summary>
    internal virtual RepositoryItemDateEdit RepositoryItemDateEdit3
    {
        get
        {
            return _RepositoryItemDateEdit3;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemDateEdit3 = value;
        }
    }

    internal virtual RepositoryItemButtonEdit RepositoryItemButtonEdit7
    {
        get
        {
            return _RepositoryItemButtonEdit7;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemButtonEdit7 = value;
        }
    }

    /// <summary>
    /// Store-only combo repository item; the setter leaves its Items list untouched.
    /// </summary>
    internal virtual RepositoryItemComboBox RepositoryItemComboBox2
    {
        get
        {
            return _RepositoryItemComboBox2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemComboBox2 = value;
        }
    }

    internal virtual RepositoryItemButtonEdit RepositoryItemButtonEdit8
    {
        get
        {
            return _RepositoryItemButtonEdit8;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemButtonEdit8 = value;
        }
    }

    internal virtual RepositoryItemLookUpEdit RepositoryItemLookUpEdit4
    {
        get
        {
            return _RepositoryItemLookUpEdit4;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemLookUpEdit4 = value;
        }
    }

    internal virtual RepositoryItemComboBox RepositoryItemComboBox1
    {
        get
        {
            return _RepositoryItemComboBox1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemComboBox1 = value;
        }
    }

    internal virtual RepositoryItemTextEdit RepositoryItemTextEdit4
    {
        get
        {
            return _RepositoryItemTextEdit4;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemTextEdit4 = value;
        }
    }

    /// <summary>
    /// Store-only; like RepositoryItemButtonEdit6, no button handler is attached.
    /// </summary>
    internal virtual RepositoryItemButtonEdit RepositoryItemButtonEdit5
    {
        get
        {
            return _RepositoryItemButtonEdit5;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemButtonEdit5 = value;
        }
    }

    internal virtual RepositoryItemButtonEdit RepositoryItemButtonEdit9
    {
        get
        {
            return _RepositoryItemButtonEdit9;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemButtonEdit9 = value;
        }
    }

    /// <summary>
    /// Store-only button repository item, without ButtonClick wiring.
    /// </summary>
    internal virtual RepositoryItemButtonEdit RepositoryItemButtonEdit10
    {
        get
        {
            return _RepositoryItemButtonEdit10;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemButtonEdit10 = value;
        }
    }

    /// <summary>
    /// Store-only date repository item.
    /// </summary>
    internal virtual RepositoryItemDateEdit RepositoryItemDateEdit2
    {
        get
        {
            return _RepositoryItemDateEdit2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemDateEdit2 = value;
        }
    }

    /// <summary>
    /// Store-only calc repository item; no rounding or precision is applied here.
    /// </summary>
    internal virtual RepositoryItemCalcEdit RepositoryItemCalcEdit1
    {
        get
        {
            return _RepositoryItemCalcEdit1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _RepositoryItemCalcEdit1 = value;
        }
    }

    /// <summary>
    /// Holds colIndirimToplami's reference only; the setter computes no summary.
    /// </summary>
    internal virtual GridColumn colIndirimToplami
    {
        get
        {
            return _colIndirimToplami;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _colIndirimToplami = value;
        }
    }

    /// <summary>
    /// Plain bar button with no ItemClick wiring in its setter.
    /// </summary>
    internal virtual BarButtonItem BarButtonItem16
    {
        get
        {
            return _BarButtonItem16;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _BarButtonItem16 = value;
        }
    }

    /// <summary>
    /// Store-only tab page; replacing it does not add it to any tab control's TabPages.
    /// </summary>
    internal virtual XtraTabPage XtraTabIndirim
    {
        get
        {
            return _XtraTabIndirim;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _XtraTabIndirim = value;
        }
    }

    internal virtual GroupControl GroupControl3
    {
        get
        {
            return _GroupControl3;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GroupControl3 = value;
        }
    }

    internal virtual LabelControl LabelControl14
    {
        get
        {
            return _LabelControl14;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl14 = value;
        }
    }

    internal virtual LabelControl LabelControl15
    {
        get
        {
            return _LabelControl15;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelControl15 = value;
        }
    }

    /// <summary>
    /// Attaches txtGenelIndirimTutari_Leave to Leave, so the handler runs when focus leaves the
    /// calc editor, not on each keystroke or value change. Like the button accessors, it detaches
    /// from the previous editor first.
    /// </summary>
    internal virtual CalcEdit txtGenelIndirimTutari
    {
        get
        {
            return _txtGenelIndirimTutari;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // EventHandler is Leave's plain signature. The delegate is rebuilt on each call but
            // still matches the earlier one for removal.
            EventHandler handler = txtGenelIndirimTutari_Leave;
            CalcEdit val = _txtGenelIndirimTutari;
            if (val != null)
            {
                val.Leave -= handler;
            }

            _txtGenelIndirimTutari = value;
            // Re-reading after the store wires the new editor; assigning null leaves no editor
            // raising the handler.
            val = _txtGenelIndirimTutari;
            if (val != null)
            {
                val.Leave += handler;
            }
        }
    }
}
