/*
 * Round-trips a vector, a border line and a unit through their TypeDescriptor converters while the
 * thread culture is Czech. The value is turned into an invariant string and back, and the result
 * must equal the original. The previous culture is restored in finally.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVex.Basics.Drawing;
using Xunit;

namespace CYVETO.Tests.Part007
{
    public class DesignTimeTests
    {
        public static TheoryData<object> Values()
        {
            return new TheoryData<object>
            {
                new Vector(1.5f, 2f),
                new BorderLine(LineStyle.Dash, Color.Red, 1.5f),
                Unit.Millimeter,
            };
        }

        /// <summary>The template files carry these values as text through their converters, whatever the user's culture.</summary>
        [Theory]
        [MemberData(nameof(Values))]
        public void ConverterTurnsValueToTextAndBack(object value)
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // cs-CZ uses a comma as the decimal separator, so 1.5 would read "1,5" if the
            // converter used the current culture instead of the invariant one.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("cs-CZ");
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
                string text = converter.ConvertToInvariantString(value);
                // This comparison relies on the three value types' Equals comparing by content.
                Assert.Equal(value, converter.ConvertFromInvariantString(text));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
