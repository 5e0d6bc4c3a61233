/*
 * Mediator treats true from Insert as a new layout; DestroyTree empties it.
 */
namespace HRD.Core
{
	public interface IAVLTree
	{
		bool Insert(long n);
		void DestroyTree();
		void InorderTraversal();
	}
}
