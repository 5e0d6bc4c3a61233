/*
 * Builds the ten starting layouts of a board whose cell positions run x 0 to 3 and y 0 to 4 in
 * every value given here. Each concrete factory's Create makes a new Layout, sets its two blank
 * cells, hands it the mediator stored on the factory, and fills chessmen slots 0 to 9 with one
 * General, four Soldiers and a mix of VChessman and HChessman pieces. Call the mediator setter
 * before Create; until then _mediator is null, and that null is what each new Layout receives.
 */
using HRD.Core;

namespace WinHRD
{
	/// <summary>
	/// Shared base that holds the mediator every factory copies into its layouts, so a caller can
	/// set it once and then call Create repeatedly.
	/// </summary>
	public abstract class AbstractLayoutFactory : ILayoutFactory
	{
		/// <summary>
		/// Each override builds a new Layout and new pieces on every call; only the mediator
		/// reference is shared between layouts from the same factory.
		/// </summary>
		public abstract Layout Create();

		/// <summary>
		/// Protected so subclasses can read it directly, since the public property below is
		/// write-only.
		/// </summary>
		protected Mediator _mediator;

		/// <summary>
		/// Write-only, so nothing outside the factory hierarchy can read the mediator back. Create
		/// reads _mediator at call time, so setting a new one later does not change layouts already
		/// returned.
		/// </summary>
		public Mediator mediator
		{
			set
			{
				_mediator = value;
			}
		}
	}

	/// <summary>
	/// Four VChessman, one HChessman and four Soldiers, with the blanks on the two middle cells of
	/// row y 4.
	/// </summary>
	public class LayoutFactory1 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(1, 4), new Position(2, 4));
			// Taken from the factory at this moment; it is null if the mediator setter was never
			// called.
			result.mediator = _mediator;
			// Slot 1 holds the General in every factory in this file, while the piece types in the
			// other slots differ between factories.
			result.chessmen[0] = new VChessman(new Position(0, 0));
			result.chessmen[1] = new General(new Position(1, 0));
			result.chessmen[2] = new VChessman(new Position(3, 0));
			result.chessmen[3] = new VChessman(new Position(0, 2));
			result.chessmen[4] = new HChessman(new Position(1, 2));
			result.chessmen[5] = new VChessman(new Position(3, 2));
			result.chessmen[6] = new Soldier(new Position(0, 4));
			result.chessmen[7] = new Soldier(new Position(1, 3));
			result.chessmen[8] = new Soldier(new Position(2, 3));
			result.chessmen[9] = new Soldier(new Position(3, 4));

			return result;
		}
	}

	/// <summary>
	/// Three VChessman and two HChessman, with the HChessman pieces stacked at y 2 and 3 of column
	/// 1; the blanks are the same as in LayoutFactory1.
	/// </summary>
	public class LayoutFactory2 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(1, 4), new Position(2, 4));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(0, 0));
			result.chessmen[1] = new General(new Position(1, 0));
			result.chessmen[2] = new VChessman(new Position(3, 0));
			result.chessmen[3] = new VChessman(new Position(0, 2));
			result.chessmen[4] = new HChessman(new Position(1, 2));
			result.chessmen[5] = new HChessman(new Position(1, 3));
			result.chessmen[6] = new Soldier(new Position(3, 2));
			result.chessmen[7] = new Soldier(new Position(3, 3));
			result.chessmen[8] = new Soldier(new Position(0, 4));
			result.chessmen[9] = new Soldier(new Position(3, 4));

			return result;
		}
	}

	/// <summary>
	/// The blanks sit at (2,2) and (2,3), in the middle of the board rather than on the bottom row,
	/// and the two HChessman share row y 4.
	/// </summary>
	public class LayoutFactory3 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(2, 2), new Position(2, 3));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(0, 0));
			result.chessmen[1] = new General(new Position(1, 0));
			result.chessmen[2] = new VChessman(new Position(3, 0));
			result.chessmen[3] = new VChessman(new Position(1, 2));
			result.chessmen[4] = new HChessman(new Position(0, 4));
			result.chessmen[5] = new HChessman(new Position(2, 4));
			result.chessmen[6] = new Soldier(new Position(0, 2));
			result.chessmen[7] = new Soldier(new Position(0, 3));
			result.chessmen[8] = new Soldier(new Position(3, 2));
			result.chessmen[9] = new Soldier(new Position(3, 3));

			return result;
		}
	}

	/// <summary>
	/// Same blank cells and HChessman row as LayoutFactory3, but the outer VChessman start at y 1
	/// and the Soldiers take (0,0), (3,0), (0,3) and (3,3).
	/// </summary>
	public class LayoutFactory4 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(2, 2), new Position(2, 3));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(0, 1));
			result.chessmen[1] = new General(new Position(1, 0));
			result.chessmen[2] = new VChessman(new Position(3, 1));
			result.chessmen[3] = new VChessman(new Position(1, 2));
			result.chessmen[4] = new HChessman(new Position(0, 4));
			result.chessmen[5] = new HChessman(new Position(2, 4));
			result.chessmen[6] = new Soldier(new Position(0, 0));
			result.chessmen[7] = new Soldier(new Position(3, 0));
			result.chessmen[8] = new Soldier(new Position(0, 3));
			result.chessmen[9] = new Soldier(new Position(3, 3));

			return result;
		}
	}

	/// <summary>
	/// The blanks are the bottom corners (0,4) and (3,4), and three HChessman stack in column 1 at
	/// y 2, 3 and 4.
	/// </summary>
	public class LayoutFactory5 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(0, 4), new Position(3, 4));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(0, 1));
			result.chessmen[1] = new General(new Position(1, 0));
			result.chessmen[2] = new VChessman(new Position(3, 1));
			result.chessmen[3] = new HChessman(new Position(1, 2));
			result.chessmen[4] = new HChessman(new Position(1, 3));
			result.chessmen[5] = new HChessman(new Position(1, 4));
			result.chessmen[6] = new Soldier(new Position(0, 0));
			result.chessmen[7] = new Soldier(new Position(3, 0));
			result.chessmen[8] = new Soldier(new Position(0, 3));
			result.chessmen[9] = new Soldier(new Position(3, 3));

			return result;
		}

	}

	/// <summary>
	/// The only layout here whose General does not start at y 0: it starts at (1,1), with an
	/// HChessman at (1,0) above it.
	/// </summary>
	public class LayoutFactory6 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(1, 3), new Position(2, 3));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(0, 1));
			result.chessmen[1] = new General(new Position(1, 1));
			result.chessmen[2] = new VChessman(new Position(3, 1));
			result.chessmen[3] = new HChessman(new Position(1, 0));
			result.chessmen[4] = new HChessman(new Position(0, 4));
			result.chessmen[5] = new HChessman(new Position(2, 4));
			result.chessmen[6] = new Soldier(new Position(0, 0));
			result.chessmen[7] = new Soldier(new Position(3, 0));
			result.chessmen[8] = new Soldier(new Position(0, 3));
			result.chessmen[9] = new Soldier(new Position(3, 3));

			return result;
		}
	}

	/// <summary>
	/// The only layout here whose General starts at x 0; both of its VChessman are to the right, at
	/// x 2 and x 3.
	/// </summary>
	public class LayoutFactory7 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(1, 4), new Position(2, 4));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(2, 0));
			result.chessmen[1] = new General(new Position(0, 0));
			result.chessmen[2] = new VChessman(new Position(3, 0));
			result.chessmen[3] = new HChessman(new Position(0, 2));
			result.chessmen[4] = new HChessman(new Position(2, 2));
			result.chessmen[5] = new HChessman(new Position(1, 3));
			result.chessmen[6] = new Soldier(new Position(0, 3));
			result.chessmen[7] = new Soldier(new Position(0, 4));
			result.chessmen[8] = new Soldier(new Position(3, 3));
			result.chessmen[9] = new Soldier(new Position(3, 4));

			return result;
		}
	}

	/// <summary>
	/// The blanks are the bottom corners, as in LayoutFactory5, and the four Soldiers fill the top
	/// two cells of columns 0 and 3.
	/// </summary>
	public class LayoutFactory8 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(0, 4), new Position(3, 4));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(0, 2));
			result.chessmen[1] = new General(new Position(1, 0));
			result.chessmen[2] = new VChessman(new Position(1, 2));
			result.chessmen[3] = new HChessman(new Position(2, 2));
			result.chessmen[4] = new HChessman(new Position(2, 3));
			result.chessmen[5] = new HChessman(new Position(1, 4));
			result.chessmen[6] = new Soldier(new Position(0, 0));
			result.chessmen[7] = new Soldier(new Position(0, 1));
			result.chessmen[8] = new Soldier(new Position(3, 0));
			result.chessmen[9] = new Soldier(new Position(3, 1));

			return result;
		}
	}

	/// <summary>
	/// A single VChessman and four HChessman, two per row at y 2 and y 3.
	/// </summary>
	public class LayoutFactory9 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(1, 4), new Position(2, 4));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(3, 0));
			result.chessmen[1] = new General(new Position(1, 0));
			result.chessmen[2] = new HChessman(new Position(0, 2));
			result.chessmen[3] = new HChessman(new Position(2, 2));
			result.chessmen[4] = new HChessman(new Position(0, 3));
			result.chessmen[5] = new HChessman(new Position(2, 3));
			result.chessmen[6] = new Soldier(new Position(0, 0));
			result.chessmen[7] = new Soldier(new Position(0, 1));
			result.chessmen[8] = new Soldier(new Position(0, 4));
			result.chessmen[9] = new Soldier(new Position(3, 4));

			return result;
		}
	}

	/// <summary>
	/// The blanks are in column 0 at y 0 and 1, and the four Soldiers fill row y 2.
	/// </summary>
	public class LayoutFactory10 : AbstractLayoutFactory
	{
		public override Layout Create()
		{
			Layout result = new Layout();

			result.blankPosition = new BlankPosition(new Position(0, 0), new Position(0, 1));
			result.mediator = _mediator;
			result.chessmen[0] = new VChessman(new Position(3, 0));
			result.chessmen[1] = new General(new Position(1, 0));
			result.chessmen[2] = new HChessman(new Position(0, 3));
			result.chessmen[3] = new HChessman(new Position(0, 4));
			result.chessmen[4] = new HChessman(new Position(2, 3));
			result.chessmen[5] = new HChessman(new Position(2, 4));
			result.chessmen[6] = new Soldier(new Position(0, 2));
			result.chessmen[7] = new Soldier(new Position(1, 2));
			result.chessmen[8] = new Soldier(new Position(2, 2));
			result.chessmen[9] = new Soldier(new Position(3, 2));

			return result;
		}
	}

}
