/*
 * Computes moves for the 1x2 piece lying in (x,y) and (x+1,y). Vertical moves need both blanks
 * directly above or below it. A one-cell slide sideways needs one blank beside it, and a two-cell
 * slide needs two in a row. When one blank is used, the freed cell takes that blank's Pos1 or Pos2
 * slot, and the other blank keeps its slot.
 */
namespace HRD.Core
{
	public class HChessman : Chessman
	{
		public HChessman(Position position) : base(position)
		{
		}
		/// <summary>
		/// Both cells of row y-1 must be blank; the piece's two old cells become the blanks.
		/// </summary>
		private bool CanMoveUp(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y - 1) && _blankPosition.IsBlank(_position.x + 1, _position.y - 1))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y - 1;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x+1;
				_newBlankPosition.Pos2.y = _position.y;
				return true;
			}
			return false;
		}
		private bool CanMoveDown(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y + 1) && _blankPosition.IsBlank(_position.x + 1, _position.y + 1))
			{
				_newPosition.x = _position.x ;
				_newPosition.y = _position.y+1;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x + 1;
				_newBlankPosition.Pos2.y = _position.y;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Only (x-1,y) must be blank, and the freed cell is the right end (x+1,y). Example: a
		/// piece at (1,2) with blanks (0,2) and (3,2) moves to (0,2), giving blanks (2,2) and
		/// (3,2).
		/// </summary>
		private bool CanMoveLeft(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x - 1, _position.y))
			{
				_newPosition.x = _position.x-1;
				_newPosition.y = _position.y ;
                // Finds which slot held the blank just used, so the untouched blank stays in its
                // own slot.
                if (_blankPosition.Pos1.x == _position.x - 1 && _blankPosition.Pos1.y == _position.y)
				{
                    _newBlankPosition.Pos1.x = _position.x + 1;
                    _newBlankPosition.Pos1.y = _position.y;
                    _newBlankPosition.Pos2 = _blankPosition.Pos2;
				}
				else
				{
                    _newBlankPosition.Pos1 = _blankPosition.Pos1;
                    _newBlankPosition.Pos2.x = _position.x + 1;
                    _newBlankPosition.Pos2.y = _position.y;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Checks (x+2,y) past the right end; the freed cell is the left end, _position. With the
		/// same example, (3,2) is in Pos2, so the result is (0,2) and (1,2).
		/// </summary>
		private bool CanMoveRight(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x + 2, _position.y))
			{
				_newPosition.x = _position.x + 1;
				_newPosition.y = _position.y ;
				if (_blankPosition.Pos1.x == _position.x + 2 && _blankPosition.Pos1.y == _position.y)
				{
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2 = _blankPosition.Pos2;
				}
				else
				{
					_newBlankPosition.Pos1 = _blankPosition.Pos1;
					_newBlankPosition.Pos2 = _position;
				}
				return true; 
			}
			return false;
		}
		/// <summary>
		/// Both blanks must fill the two cells to the left; the piece moves two columns, and its
		/// whole old span becomes blank.
		/// </summary>
		private bool CanMoveLeft2(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x - 2, _position.y)&&_blankPosition.IsBlank(_position.x-1,_position.y))
			{
				_newPosition.x = _position.x-2;
				_newPosition.y = _position.y;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x + 1;
				_newBlankPosition.Pos2.y = _position.y;
				return true;
			}
			return false;
		}
		private bool CanMoveRight2(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x + 2, _position.y)&&_blankPosition.IsBlank(_position.x+3,_position.y))
			{
				_newPosition.x = _position.x+2;
				_newPosition.y = _position.y;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x + 1;
				_newBlankPosition.Pos2.y = _position.y;
				return true;
			}
			return false;
		}		
		public override ChessmanType chessmanType
		{
			get { return ChessmanType.HChessman; }
		}
		/// <summary>
		/// When the two blanks sit at x-1 and x-2, both Left and Left2 are reported. Each callback
		/// runs before the next check overwrites the scratch fields.
		/// </summary>
		public override void CheckAvailableSteps(BlankPosition _blankPosition,CallBackDelegate _callback)
		{
			if (CanMoveUp(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Up);
			}
			if (CanMoveDown(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Down);
			}
			if (CanMoveLeft(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Left);
			}
			if (CanMoveRight(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Right);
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
