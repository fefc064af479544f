/*
 * Turns a value into display text: null becomes "Boş", a boxed decimal gets digit grouping and a
 * fixed number of decimals (3, 5 or 2), and anything else uses its own ToString.
 */
namespace PriveVio
{

    internal static class ObjectExtensions
    {
        /// <summary>
        /// N3 follows the current culture; under en-US, 1234.5m gives "1,234.500".
        /// </summary>
        public static string ToStringTL(object obj)
        {
            if (obj == null) return "Boş";
            if (obj is decimal)
                return ((decimal)obj).ToString("N3");
            return obj.ToString();
        }

        /// <summary>
        /// Five decimals, so 0.123456m rounds to "0.12346".
        /// </summary>
        public static string ToStringDoviz(object obj)
        {
            if (obj == null) return "Boş";
            if (obj is decimal)
                return ((decimal)obj).ToString("N5");
            return obj.ToString();
        }

        public static string ToStringNumeric(object obj)
        {
            if (obj == null) return "Boş";
            if (obj is decimal)
                return ((decimal)obj).ToString("N2");
            return obj.ToString();
        }
        /// <summary>
        /// Gives the same output as ToStringNumeric; a boxed double or int skips the N2 formatting.
        /// </summary>
        public static string ToString(object obj)
        {
            if (obj == null) return "Boş";
            if (obj is decimal)
                return ((decimal)obj).ToString("N2");
            return obj.ToString();
        }
    }
}
