/*
 * Base for factories that build Layouts and pass them the mediator.
 */
using HRD.Core;

public abstract class AbstractLayoutFactory : ILayoutFactory
{
	protected Mediator _mediator;
	
	public abstract Layout Create();

	public Mediator mediator { set { _mediator = value; } }
}
