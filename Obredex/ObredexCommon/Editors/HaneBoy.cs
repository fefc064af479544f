using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace ObredexCommon.Obredex.Editors
{
    /// <summary>Puts the company's digit counts (Islemler.HaneBoy) on numeric grid columns.</summary>
    public class HaneBoy
    {
        /// <summary>HaneBoy: a numeric editor showing and taking the given number of decimals.</summary>
        public enum ButtonType { HaneBoy }

        /// <summary>
        /// The column shows "n{hane}"; its editor (a calculator editor when it has none, else its
        /// own, so that picker buttons stay) formats and masks to the same digits.
        /// </summary>
        public static void Column(GridColumn kolon, int hane, ButtonType tip)
        {
            string f = "n" + hane;
            kolon.DisplayFormat.FormatType = FormatType.Numeric;
            kolon.DisplayFormat.FormatString = f;
            var ed = kolon.ColumnEdit as RepositoryItemTextEdit ?? new RepositoryItemCalcEdit();
            ed.DisplayFormat.FormatType = ed.EditFormat.FormatType = FormatType.Numeric;
            ed.DisplayFormat.FormatString = ed.EditFormat.FormatString = f;
            ed.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            ed.MaskSettings.Set("mask", f);
            kolon.ColumnEdit = ed;
        }
    }
}
