using System;
using System.Data;
using System.Globalization;

namespace ObredexCommon.Obredex
{
    public class Convert
    {
        // One row per member: ID the member's number, NAME its name.
        public DataTable EnumToDatatable(Type enumType)
        {
            var dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("NAME", typeof(string));
            foreach (var v in Enum.GetValues(enumType)) dt.Rows.Add(System.Convert.ToInt32(v), Enum.GetName(enumType, v));
            return dt;
        }

        // A number as the user's culture writes it; an empty or unreadable text is 0.
        public decimal StringToDecimal(string s) =>
            decimal.TryParse(s?.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out var d) ? d : 0m;
    }
}
