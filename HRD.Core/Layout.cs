/*
 * Holds one board state of ten pieces and its two blanks, and expands it into successors. Each
 * piece reports its moves through a callback. Each move fills a Layout taken from the Mediator and
 * is packed into a ChessStep. The step goes to Mediator.CheckStep, or to Mediator.Finished once
 * the General reaches (1,3).
 */
namespace HRD.Core
{
	public class Layout 
	{
		private Chessman[] _chessmen = new Chessman[10];
		private Mediator _mediator;
		private BlankPosition _blankPosition;
		private bool _gotTheAnswer = false;
		/// <summary>
		/// Index of the piece being expanded, which the callback reads to know which piece moved.
		/// </summary>
		private int _current = 0;
		public void CheckAvailableSteps()
		{
			CallBackDelegate cbd=new CallBackDelegate(EncapsulateChessStep);
			for (_current = 0; _current < 10; _current++)
			{
				_chessmen[_current].CheckAvailableSteps(_blankPosition, cbd);
			}
		}
		private void EncapsulateChessStep(Position newPosition,BlankPosition newBlankPosition, MoveMethod mm)
		{
			if (_gotTheAnswer)
			{
				return;
			}
			Layout newLayout = _mediator.AllocateLayout();
			// Only positions are copied, so the allocated layout must already hold the same piece
			// types in the same order.
			for (int i = 0; i < 10; i++)
			{
				if (i == _current)
				{
					newLayout.chessmen[i].position = newPosition;
				}
				else
				{
					newLayout.chessmen[i].position = chessmen[i].position;
				}
			}
			newLayout.blankPosition = newBlankPosition;
			ChessStep step;
			step.layout = newLayout.ToInt64();
			step.moveMethod = mm;
			step.chessmanPosition = chessmen[_current].position;
			if (newLayout.IsFinished)
			{
				// Later callbacks in this expansion return at once once this flag is set.
				_gotTheAnswer = true;
				_mediator.Finished(step);
			}
            else
            {
				_mediator.CheckStep(step);
            }
		}
		/// <summary>
		/// Uses 3 bits per cell at index y*4+x and stores each piece's type code at its top-left
		/// cell only. For example, a General at (1,0) adds 1&lt;&lt;3 = 8.
		/// </summary>
		public long ToInt64()
		{
			long ret = 0;
			for (int i = 0; i < 10; i++)
			{
				long type = (int)_chessmen[i].chessmanType;
				long cell = _chessmen[i].position.y * 4 + _chessmen[i].position.x;
				ret += type << (int)(3 * cell);
			}
			return ret;
		}
		public bool IsFinished
		{
			get
			{
				for (int i = 0; i < 10; i++)
				{
					if (_chessmen[i].chessmanType == ChessmanType.General)
					{
						if (_chessmen[i].position.x == 1)
						{
							if (_chessmen[i].position.y == 3)
							{
								return true;
							}
						}
					}
				}
				return false;
			}
		}
		public Chessman[] chessmen
		{
			get { return _chessmen; }
			set { _chessmen = value; }
		}
		public BlankPosition blankPosition
		{
			get { return _blankPosition; }
			set { _blankPosition = value; }
		}
		public Mediator mediator
		{
			set { _mediator = value; }
		}
	}
}
