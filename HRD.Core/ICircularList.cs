/*
 * Layout store that Mediator fills, initializes, allocates from, starts and stops.
 */
namespace HRD.Core
{
	public interface ICircularList
	{
		Mediator mediator { set;}
		void ClearAll();
		ChessStep Initialize();
		Layout AllocateLayout();
		void ConfirmAllocation();
		void insertNode();
		bool BeginProcess();
		void Stop();
	}
}
