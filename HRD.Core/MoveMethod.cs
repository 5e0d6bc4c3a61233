/*
 * Move labels sent with each step; the 2 forms slide a piece two cells.
 */
namespace HRD.Core
{
	public enum MoveMethod { Up, Down, Left, Right, Up2, Down2, Left2, Right2, Turning, Nothingness }
}
