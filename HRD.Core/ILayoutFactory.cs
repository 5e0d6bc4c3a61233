/*
 * Creates Layout objects and takes a Mediator through a write-only property.
 */
namespace HRD.Core
{
	public interface ILayoutFactory
	{
		Mediator mediator { set;}
		Layout Create();
	}
}
