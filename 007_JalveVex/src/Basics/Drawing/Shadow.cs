/*
 * Holds a shadow's horizontal and vertical offsets as two floats. Both default to zero, are stored
 * by value and are edited through a measured-float converter, and ToString reports only the type
 * name.
 */
using System.ComponentModel;
using JalveVex.Basics.Utils;
using JalveVex.Basics.Drawing.Design;

namespace JalveVex.Basics.Drawing
{
	[TypeConverter(typeof(UniTypeConverter))]
	public class Shadow:Atom
	{
		private float dx = 0; 
		private float dy = 0;
		[TypeConverter(typeof(MeasuredFloatConverter))]
		[Stored(StoredModes.Value)]
		[DefaultValue(0f)]
		public float DX
		{
			get {return dx;}
			set 
			{
				// The inequality check only skips assigning an identical value; the setter has no
				// other effect.
				if(dx != value)
					dx = value;
			}
		}
		[DefaultValue(0f)]
		[TypeConverter(typeof(MeasuredFloatConverter))]
		[Stored(StoredModes.Value)]
		public float DY
		{
			get{return dy;}
			set
				{
				if(dy != value)
					dy = value;
			}
		}
		public Shadow()
		{
		}
		public override string ToString()
		{
			return this.GetType().Name;
		}
	}
}
