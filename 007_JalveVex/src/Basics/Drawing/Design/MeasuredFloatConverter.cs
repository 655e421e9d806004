/*
 * Converts float lengths stored in internal units to and from text in the designer's chosen unit.
 * The unit is fetched on each call from IMeasureUnitService. Without that service the converter
 * behaves like SingleConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace JalveVex.Basics.Drawing.Design
{
	/// <summary>
	/// Shows a length (internal units) in the unit of the designer's IMeasureUnitService.
	/// </summary>
	public class MeasuredFloatConverter : SingleConverter
	{
		private static IMeasureUnitService GetService(ITypeDescriptorContext context)
		{
			return context == null ? null : (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			IMeasureUnitService service = GetService(context);
			if (destinationType == typeof(string) && value is float && service != null)
				value = (float)Math.Round((float)value * Unit.InternalUnit.K / service.MeasureUnit.K, 3);
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object result = base.ConvertFrom(context, culture, value);
			IMeasureUnitService service = GetService(context);
			if (result is float && service != null)
				result = (float)result * service.MeasureUnit.K / Unit.InternalUnit.K;
			return result;
		}
	}
}
