/*
 * Pins the thread culture to invariant, then checks what each ObjectExtensions formatter returns
 * for null, for decimals at three, five or two rounded places, and for an int.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace PriveVio.Tests
{
    public class ObjectExtensionsTests
    {
        [Fact]
        public void NumbersAreFormattedWithTheirDigitCounts()
        {
            // Under the invariant culture ',' groups thousands and '.' separates decimals, so the
            // expected strings hold on any machine; the culture stays set on this thread
            // afterwards.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("Boş", ObjectExtensions.ToStringTL(null));
            Assert.Equal("1,234.500", ObjectExtensions.ToStringTL(1234.5m));
            Assert.Equal("1.20000", ObjectExtensions.ToStringDoviz(1.2m));
            Assert.Equal("1,234.57", ObjectExtensions.ToStringNumeric(1234.567m));
            Assert.Equal("1,234.57", ObjectExtensions.ToString(1234.567m));
            Assert.Equal("7", ObjectExtensions.ToStringTL(7));
        }
    }
}
