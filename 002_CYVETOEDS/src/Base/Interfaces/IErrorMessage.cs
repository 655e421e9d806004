/*
 * Exposes one read-only string property, which implementers supply through a getter only.
 */
namespace CYVETO.EDS.Base.Interfaces
{
	public interface IErrorMessage
	{
		string ErrorMessageToolTipNadVykricnikemProNevyplneny{get;}
	}
}
