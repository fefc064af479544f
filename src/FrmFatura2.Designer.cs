using System;
using System.Windows.Forms;
using ObredexBankaForms;
using ObredexCommon;
using ObredexCommon.Obredex;
using ObredexCommon.Obredex.Cari;
using ObredexCommon.Obredex.Editors;
using ObredexCommon.Obredex.Stok;
using ObredexComponents.Helpers;
using ObredexKasaForms;
using ObredexMuhasebeForms;
using ObredexStokForms;
using Ticari;
using ObredexResources.Properties;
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
		private void GridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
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
	}
}
