/*
 * Computes moves for the single-cell piece. One-cell moves may use either blank and put the old
 * cell into that blank's slot. Two-cell straight moves and L-shaped Turning moves use both blanks,
 * leaving the old cell and the cell passed through as blanks. The turning routine reports the four
 * one-cell moves and tries an L-shaped continuation after each. CheckAvailableSteps then adds the
 * straight two-cell slides.
 */
namespace HRD.Core
{
	public class Soldier : Chessman
	{
		public Soldier(Position position) : base(position)
		{
		}
		/// <summary>
		/// A blank directly above is enough; the slot holding it receives the old cell so the other
		/// blank keeps its slot.
		/// </summary>
		private bool CanMoveUp(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y - 1))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y-1;
				if (_blankPosition.Pos1.x == _position.x && _blankPosition.Pos1.y == _position.y - 1)
				{
					ResetNewBlankPosition1(_blankPosition);
				}
				else
				{
					ResetNewBlankPosition2(_blankPosition);
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Same slot rule as CanMoveUp, for the cell at y+1; Left and Right follow it for x-1 and
		/// x+1.
		/// </summary>
		private bool CanMoveDown(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y + 1))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y+1;
				if (_blankPosition.Pos1.x == _position.x && _blankPosition.Pos1.y == _position.y + 1)
				{
					ResetNewBlankPosition1(_blankPosition);
				}
				else
				{
					ResetNewBlankPosition2(_blankPosition);
				}
				return true;
			}
			return false;
		}
		private bool CanMoveLeft(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x - 1, _position.y))
			{
				_newPosition.x = _position.x - 1;
				_newPosition.y = _position.y;
				if (_blankPosition.Pos1.x == _position.x-1 && _blankPosition.Pos1.y == _position.y)
				{
					ResetNewBlankPosition1(_blankPosition);
				}
				else
				{
					ResetNewBlankPosition2(_blankPosition);
				}
				return true;
			}
			return false;
		}
		private bool CanMoveRight(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x + 1, _position.y))
			{
				_newPosition.x = _position.x+1;
				_newPosition.y = _position.y;
				if (_blankPosition.Pos1.x == _position.x + 1 && _blankPosition.Pos1.y == _position.y)
				{
					ResetNewBlankPosition1(_blankPosition);
				}
				else
				{
					ResetNewBlankPosition2(_blankPosition);
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Both blanks must be stacked above; the piece lands two rows up, freeing its old cell and
		/// the one it passed. Example: at (2,3) with blanks (2,2) and (2,1), it moves to (2,1) with
		/// blanks (2,3) and (2,2).
		/// </summary>
		private bool CanMoveUp2(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y - 1) && _blankPosition.IsBlank(_position.x, _position.y - 2))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y - 2;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x;
				_newBlankPosition.Pos2.y = _position.y - 1;
				return true;
			}
			return false;
		}
		private bool CanMoveDown2(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y + 1) && _blankPosition.IsBlank(_position.x, _position.y + 2))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y+2;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x;
				_newBlankPosition.Pos2.y = _position.y + 1;
				return true;
			}
			return false;
		}
		private bool CanMoveLeft2(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x - 1, _position.y) && _blankPosition.IsBlank(_position.x - 2, _position.y))
			{
				_newPosition.x = _position.x - 2;
				_newPosition.y = _position.y;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x - 1;
				_newBlankPosition.Pos2.y = _position.y;
				return true;
			}
			return false;
		}
		private bool CanMoveRight2(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x + 1, _position.y) && _blankPosition.IsBlank(_position.x + 2, _position.y))
			{
				_newPosition.x = _position.x + 2;
				_newPosition.y = _position.y;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x + 1;
				_newBlankPosition.Pos2.y = _position.y;
				return true;
			}
			return false;
		}
		/// <summary>
		/// For each direction the one-cell move is reported first. Then, if the other blank lies
		/// beside the cell just entered, the piece continues into it as a Turning move. Example: at
		/// (2,3) with blanks (2,2) and (3,2), Up gives (2,2) with blanks (2,3) and (3,2), then
		/// Turning gives (3,2) with blanks (2,3) and (2,2).
		/// </summary>
		private void CanMoveTurning(BlankPosition _blankPosition,CallBackDelegate _callback)
		{
			if (CanMoveUp(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Up);
				// Row of the cell entered; only the column changes for the turn.
				_newPosition.y = _position.y - 1;
				// Right is tried before left; one blank is already used above, so at most one side
				// can be blank.
				if (_blankPosition.IsBlank(_position.x + 1, _position.y - 1))
				{
					_newPosition.x = _position.x + 1;
					// The blanks become the start cell and the cell passed through, whatever the
					// slot order was before.
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _position.x;
					_newBlankPosition.Pos2.y = _position.y - 1;
					_callback(_newPosition, _newBlankPosition, MoveMethod.Turning);
					// Returning loses no move: both blanks now lie in row y-1, so Down, Left and
					// Right cannot find a blank.
					return;
				}
				else if (_blankPosition.IsBlank(_position.x - 1, _position.y - 1))
				{
					_newPosition.x = _position.x - 1;
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _position.x;
					_newBlankPosition.Pos2.y = _position.y - 1;
					_callback(_newPosition, _newBlankPosition, MoveMethod.Turning);
					return;
				}
			}
			if (CanMoveDown(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Down);
				// Mirrors the upward case, with y+1 as the entered row.
				_newPosition.y = _position.y + 1;
				if (_blankPosition.IsBlank(_position.x + 1, _position.y + 1))
				{
					_newPosition.x = _position.x + 1;
					
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _position.x;
					_newBlankPosition.Pos2.y = _position.y + 1;
					_callback(_newPosition, _newBlankPosition, MoveMethod.Turning);
					return;
				}
				else if (_blankPosition.IsBlank(_position.x - 1, _position.y + 1))
				{
					_newPosition.x = _position.x - 1;
					
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _position.x;
					_newBlankPosition.Pos2.y = _position.y + 1;
					_callback(_newPosition, _newBlankPosition, MoveMethod.Turning);
					return;
				}
			}
			if (CanMoveLeft(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Left);
				
				// For a leftward move, column x-1 is fixed and the turn goes up or down from
				// (x-1,y).
				_newPosition.x = _position.x-1;
				if (_blankPosition.IsBlank(_position.x - 1, _position.y - 1))
				{
					_newPosition.y = _position.y - 1;
					// The freed cells are the start (x,y) and the passed cell (x-1,y).
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _position.x-1;
					_newBlankPosition.Pos2.y = _position.y;
					_callback(_newPosition, _newBlankPosition, MoveMethod.Turning);
					return;
				}
				else if (_blankPosition.IsBlank(_position.x - 1, _position.y + 1))
				{
					_newPosition.y = _position.y + 1;
					
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _position.x-1;
					_newBlankPosition.Pos2.y = _position.y;
					_callback(_newPosition, _newBlankPosition, MoveMethod.Turning);
					return;
				}
			}
			// Last direction, so its final branch needs no return of its own.
			if (CanMoveRight(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Right);
				
				_newPosition.x = _position.x+1;
				if (_blankPosition.IsBlank(_position.x + 1, _position.y - 1))
				{
					_newPosition.y = _position.y - 1;
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _position.x+1;
					_newBlankPosition.Pos2.y = _position.y;
					_callback(_newPosition, _newBlankPosition, MoveMethod.Turning);
					return;
				}
				else if (_blankPosition.IsBlank(_position.x + 1, _position.y + 1))
				{
					_newPosition.y = _position.y + 1;
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _position.x + 1;
					_newBlankPosition.Pos2.y = _position.y;
					_callback(_newPosition, _newBlankPosition, MoveMethod.Turning);
				}
			}
		}
		/// <summary>
		/// Used when Pos1 held the blank just filled: Pos1 becomes the old cell and Pos2 is kept.
		/// </summary>
		private void ResetNewBlankPosition1(BlankPosition _blankPosition)
		{
			_newBlankPosition.Pos1 = _position;
			_newBlankPosition.Pos2 = _blankPosition.Pos2;
		}
		/// <summary>
		/// Used when Pos2 held it: Pos1 is kept and Pos2 becomes the old cell.
		/// </summary>
		private void ResetNewBlankPosition2(BlankPosition _blankPosition)
		{
			_newBlankPosition.Pos1 = _blankPosition.Pos1;
			_newBlankPosition.Pos2 = _position;
		}
		public override ChessmanType chessmanType
		{
			get { return ChessmanType.Solider; }
		}
		/// <summary>
		/// Two blanks in line can give both the one-cell and the two-cell move. Example: blanks
		/// (2,2) and (2,1) above a piece at (2,3) give Up to (2,2) and Up2 to (2,1).
		/// </summary>
		public override void CheckAvailableSteps(BlankPosition _blankPosition,CallBackDelegate _callback)
		{
			CanMoveTurning(_blankPosition, _callback);
			if (CanMoveUp2(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Up2);
			}
			if (CanMoveDown2(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Down2);
			}
			if (CanMoveLeft2(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Left2);
			}
			if (CanMoveRight2(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Right2);
			}
		}
	}
}
