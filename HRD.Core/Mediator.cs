/*
 * Connects the search parts. The circular list supplies and keeps layouts, the AVL tree rejects
 * packed layouts it already holds, the tree list records accepted steps, and the result handler
 * gets the final path and progress. Init must run before BeginProcess.
 */
namespace HRD.Core
{
	public class Mediator
	{
		private IAVLTree _avlTree;
		private ICircularList _circleList;
		private ITreeList _treeList;
		private IResultHandler _resultHandler;
		public IAVLTree avlTree
		{
			set { _avlTree = value; }
		}
		public ICircularList circleList
		{
			set { _circleList = value; }
		}
		public ITreeList treeList
		{
			set { _treeList = value; }
		}
		public IResultHandler resultHandler
		{
			set { _resultHandler = value; }
		}
		/// <summary>
		/// Builds n nodes, then seeds the cleared tree list and AVL tree with the start step before
		/// the list gets this mediator.
		/// </summary>
		public void Init(int n)
		{
			for (int i = 0; i < n; i++)
			{
				_circleList.insertNode();
			}			
			ChessStep start=_circleList.Initialize();
			_treeList.ClearAll();
			_avlTree.DestroyTree();
			_treeList.insertNode(start);
			_avlTree.Insert(start.layout);
			_circleList.mediator = this;
		}
		public void Release()
		{
			_circleList.ClearAll();
			_treeList.ClearAll();
			_avlTree.DestroyTree();
		}
		/// <summary>
		/// A step is kept only when Insert returns true; only then is its allocated layout
		/// confirmed and the step recorded. Exceptions from these calls are caught and ignored.
		/// </summary>
		public void CheckStep(ChessStep cStep)
		{
			try
			{
				if (_avlTree.Insert(cStep.layout))
				{
					_circleList.ConfirmAllocation();
					_treeList.insertNode(cStep);
				}
			}
            catch
            {
            }
		}
		public Layout AllocateLayout()
		{
			return _circleList.AllocateLayout();
		}        
        /*
         * Process is finished
         */ 
		public void Finished(ChessStep cStep)
		{
			// The search is stopped before the path is traced back from the final step.
			_circleList.Stop();
			ChessStep[] steps = _treeList.TraceResult(cStep);
			_resultHandler.HandleResult(steps);
		}
		public bool BeginProcess()
		{
			return _circleList.BeginProcess();
		}
		public void Stop()
		{
			_circleList.Stop();
		}
		public void MoveCurrentToNext()
		{
			_treeList.MoveCurrentToNext();
		}
		public void HandleInfo(int currentStep)
		{
			_resultHandler.HandleInfo(currentStep);
		}
	}
}
