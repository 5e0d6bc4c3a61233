/*
 * Keeps layouts in a ring of nodes and searches them level by level. Initialize starts from the
 * current node, then BeginProcess calls CheckAvailableSteps on each node up to last. Slots claimed
 * through AllocateLayout and ConfirmAllocation become the next level, and NextStep moves on to
 * that level.
 */
using System;
using HRD.Core;

namespace HRD.CircularList
{
	public class CircularLinkedList : ICircularList
	{
		/// <summary>
		/// current is the node being checked, last closes the current level, allocate is the newest
		/// claimed slot, and end is where insertNode splices.
		/// </summary>
		protected LinkedListNode current;
		protected LinkedListNode last;
		protected LinkedListNode allocate;
		protected LinkedListNode end;
		protected int count;
        protected ILayoutFactory layoutFactory;
		protected Mediator _mediator;
        public Mediator mediator{
			set{ _mediator = value; }
		}

		
		public int Length
		{
			get
			{
				return count;
			}
		}
		
		public bool IsEmpty
		{
			get
			{
				return current == null;
			}
		}

		bool stop = false;
        int stepCounter=1;
		
		public CircularLinkedList(ILayoutFactory layoutFactory)
		{
			last = null;
			current = null;
			allocate = null;
			end = null;
            stepCounter=1;
			count = 0;
            this.layoutFactory=layoutFactory;
		}

		public void ClearAll()
		{
			last = null;
			current=null;
			allocate = null;
			end = null;
			stop = false;
			count = 0;
            stepCounter=1;
		}

		/// <summary>
		/// At least one insertNode call must come first, or this throws.
		/// </summary>
		public ChessStep Initialize(){
			if(current == null){
				throw new Exception("Empty CircularLinked List!");
			}
			last = current;
			allocate = current;
			stop = false;
            ChessStep chessStep = default(ChessStep);
			chessStep.layout = current.info.ToInt64();
			stepCounter=1;
            return chessStep;
		}
		
		public Layout AllocateLayout()
		{
			// If the slot after allocate is current, the ring is full, so a new node is spliced in
			// after allocate. Otherwise an already processed node is reused.
			if(allocate.link == current)
			{
				end = allocate;
				insertNode(layoutFactory.Create());
			}
			return allocate.link.info;
		}
		
		/// <summary>
		/// AllocateLayout returns the same layout until this advances allocate.
		/// </summary>
		public void ConfirmAllocation()
		{
			allocate = allocate.link;
		}
		
		
		public bool BeginProcess()
		{
			while(current != last.link)
			{
				current.info.CheckAvailableSteps();
				
				if(stop)
				{
					return true;
				}
				
				current = current.link;
				if(current != last.link)
				{
					_mediator.MoveCurrentToNext();
				}
			}
			// Returns true only when Stop was called; false means no new level.
			return NextStep() && BeginProcess();
		}

		public void Stop()
		{
			stop = true;
		}
		
		public void insertNode()
		{
			insertNode(layoutFactory.Create());
		}

		private void insertNode(Layout newitem)
		{
			LinkedListNode temp;
			LinkedListNode newNode = new LinkedListNode();
			newNode.info = newitem;
			newNode.link = null;
			if(current == null)
			{
				current = newNode;
				current.link = newNode;
				end = current;
			}
			else
			{
				// Insert newNode as the last node of the list.
				temp = end.link;
				end.link = newNode;
				end = newNode;
				newNode.link = temp;
			}
			count++;
		}
		
		private bool NextStep()
		{
            
            stepCounter++;
            _mediator.HandleInfo(stepCounter);
			
			// If nothing was claimed since the level began, the search ends.
			if(allocate == last)
			{
				return false;
			}
			// The new level runs from the node after the old last through allocate.
			current = last.link;
			last = allocate;
            _mediator.MoveCurrentToNext();
            
			return true;	
		}

		protected class LinkedListNode
		{
			public Layout info;
			public LinkedListNode link;
		}
	}
}
