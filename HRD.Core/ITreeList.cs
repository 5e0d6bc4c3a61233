/*
 * Records accepted steps; TraceResult returns the step array Mediator reports as the result.
 */
namespace HRD.Core
{
	public interface ITreeList
	{
		void ClearAll();
		void insertNode(ChessStep newitem);
		void MoveCurrentToNext();
		ChessStep[] TraceResult(ChessStep chessStep);
	}
}
