/*
 * Handles the invoice form's events. Emptying the customer code clears the customer-related header
 * fields, and a toolbar item exports the line grid to Excel. Grid cell edits are passed to the
 * line recalculation, and a copied line can be pasted onto another. Cell edits reach yantopla only
 * while YanBekle is true; yantopla clears that flag around its own cell writes.
 */
using System;
using System.Windows.Forms;
using ObredexBankaForms;
using ObredexCommon;
using ObredexCommon.Obredex;
using ObredexCommon.Obredex.Editors;
using ObredexKasaForms;
using ObredexMuhasebeForms;
using ObredexStokForms;
using ObredexEntegratorUyumsoft;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Ribbon;

namespace PriveVio
{
	public partial class FrmFatura : RibbonForm
	{
		public void CariLogoGetir(string carkod)
		{

		}
		private void txtFatFisCARKOD_TextChanged(object sender, EventArgs e)
		{
			try
			{
				bekle = true;
				// Only an empty or whitespace-only code clears the dependent fields. Any other
				// text leaves them as they are.
				if (txtFatFisCarKod.Text.Trim() == "")
				{
					txtFatFisCarUnvan.Text = "";
					txtSevkAdres.Text = "";
					txtSevkAdres2.Text = "";
					txtSevkAdres3.Text = "";
					txtSevkIl.Text = "";
					txtSevkIlce.Text = "";
					txtSevkUlke.Text = "";
					txtFatFisVerDaire.Text = "";
					txtFatFisVerHesNo.Text = "";
					txtFatFisTcKimlikNo.Text = "";
					txtSevkPostaKodu.Text = "";
					txtSevkAdresNo.EditValue = null;
					txtFatAdresNo.EditValue = null;
					txtFatFisVadeTar.EditValue = null;
					txtCarFiyNo.Text = "";
				}
			}
			catch (Exception ex)
			{
				Msg.Hata(ex);
			}
		}

		private void BarButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				var Exp = new Exports();
				Exp.Excel(GridViewFaturaKalem, "Fatura Kalem Listesi", Exports.ExcelFormat.Grid);
			}
			catch (Exception ex)
			{
				Msg.Hata(ex);
			}
		}
		private void GridViewFaturaKalem_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			try
			{
				if (YanBekle)
					yantopla(e);
			}
			catch (Exception ex)
			{
				Msg.Hata(ex);
			}
		}
		// Writes the row that btnKopyala copied over the focused row.
		private void btnYapistir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				var satir = GridViewFaturaKalem.GetDataRow(GridViewFaturaKalem.FocusedRowHandle);
				if (KopyaSatir == null || satir == null)
					return;
				// KopyaSatir is read by column ordinal, so it must come from a table with the same
				// column layout. Read-only and auto-increment columns keep the focused row's own
				// values.
				foreach (System.Data.DataColumn c in satir.Table.Columns)
					if (!c.ReadOnly && !c.AutoIncrement)
						satir[c] = KopyaSatir[c.Ordinal];
				Fatura_alttoplam();
			}
			catch (Exception ex)
			{
				Msg.Hata(ex);
			}
		}
	}
}
