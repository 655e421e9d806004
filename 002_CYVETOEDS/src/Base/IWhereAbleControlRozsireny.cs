/*
 * Extends IWhereAbleControl with ICloneable and two parameterless methods that return
 * where-expression strings.
 */
using System;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.EDS.Base
{
	public interface IWhereAbleControlRozsireny : IWhereAbleControl, ICloneable
	{
		string VratVyrazWhereProSQL();
		string VratVyrazWhereProFilter();
	}
}
