/*
 * Receives the step array of a solution and progress counts from Mediator.
 */
namespace HRD.Core
{
	public interface IResultHandler
	{
		void HandleResult(ChessStep[] steps);
		void HandleInfo(int currentStep);
	}
}
