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

        /// <summary>The property grid and the template files carry these values as text through their converters.</summary>
        [Theory]
        [MemberData(nameof(Values))]
        public void ConverterTurnsValueToTextAndBack(object value)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
            string text = converter.ConvertToInvariantString(value);
            Assert.Equal(value, converter.ConvertFromInvariantString(text));
        }
    }
}
