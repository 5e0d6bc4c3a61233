/*
 * Runs the program end to end. Some tests build a Mediator from a layout factory as the console
 * client does, call BeginProcess, and read the steps a RecordingHandler captured. Others open
 * frmMain, click its buttons, and pump its events until the search has finished. Capture redirects
 * Console.Out so that text printed by the console client, the AVL listing and the board printer
 * can be compared. RuleTests reuses Join, Capture and RecordingHandler.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using HRD.AVL;
using HRD.CircularList;
using HRD.Core;
using HRD.TreeList;
using WinHRD;
using Xunit;

// Client.Main and the AVL listing write to the shared console, and the window needs one thread of
// events at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Keeps only the last answer handed to it. steps stays null when a search ends without one, which
/// tells a stop or a dead end apart from a solution.
/// </summary>
public class RecordingHandler : IResultHandler
{
	public ChessStep[] steps;

	public void HandleResult(ChessStep[] steps)
	{
		this.steps = steps;
	}

	public void HandleInfo(int currentStep)
	{
	}
}

public class ProgramTests
{
	/// <summary>
	/// Joins the parts as Client.Main does, ready for BeginProcess.
	/// </summary>
	public static Mediator Join(ILayoutFactory layoutFactory, RecordingHandler handler, int n = 1000)
	{
		Mediator mediator = new Mediator();
		layoutFactory.mediator = mediator;
		mediator.circleList = new CircularLinkedList(layoutFactory);
		mediator.avlTree = new AVLTree();
		mediator.treeList = new TreeLinkedList();
		mediator.resultHandler = handler;
		// Init receives n, which is 1000 unless the caller passes another value; the circular-list
		// test passes 2.
		mediator.Init(n);
		return mediator;
	}

	public static string Capture(Action action)
	{
		// Console.Out is restored in finally, so a throwing action does not leave later tests
		// writing into this StringWriter.
		TextWriter output = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(output);
		}
		// Carriage returns are removed, so expected text can be written with \n alone.
		return writer.ToString().Replace("\r", "");
	}

	static void PumpUntil(Func<bool> done)
	{
		// A run that never finishes fails the assertion after 60 seconds instead of hanging the
		// test run.
		DateTime until = DateTime.Now.AddSeconds(60);
		while (!done())
		{
			Assert.True(DateTime.Now < until, "the window did not get there in time");
			// Pending window messages are processed on this thread, which created the form, so
			// changes to the controls can take effect between polls.
			Application.DoEvents();
			Thread.Sleep(5);
		}
	}

	static frmMain OpenWindow()
	{
		// Mono then refuses a control's handle to any thread but the form's, as Windows does.
		Control.CheckForIllegalCrossThreadCalls = true;
		frmMain form = new frmMain();
		form.Show();
		Application.DoEvents();
		return form;
	}

	[Fact]
	public void WindowSolvesThePickedLayoutWithTheChosenBoardsPerRow()
	{
		frmMain form = OpenWindow();
		Control txtResult = form.Controls["txtResult"];
		Control lblInfo = form.Controls["lblInfo"];
		Button btnBegin = (Button)form.Controls["btnBegin"];
		// Each run picks a layout and a number of boards per row, and expects a known move count:
		// 81 moves for layout 1 at 4 per row, and 40 for layout 8 at 5 per row.
		foreach (var run in new[] { new { layout = 1, perLine = 4, moves = 81 }, new { layout = 8, perLine = 5, moves = 40 } })
		{
			((RadioButton)form.Controls["optLayout" + run.layout]).Checked = true;
			((NumericUpDown)form.Controls["nupLayoutsPerLine"]).Value = run.perLine;
			lblInfo.Text = "";
			btnBegin.PerformClick();
			// A second click before the search thread starts finds the button already disabled.
			Assert.False(btnBegin.Enabled);
			// The run counts as over once the info label shows its final timing text and the begin
			// button is enabled again.
			PumpUntil(() => lblInfo.Text.Contains("用时") && btnBegin.Enabled);

			string text = txtResult.Text;
			Assert.Equal(run.moves, Regex.Matches(text, @"Move \(\d,\d\) \w+").Count);
			// The first line of the result holds the first row of boards. Finding (4) but not (5)
			// in it, for the first run, shows that the row breaks after exactly perLine boards.
			string firstLine = text.Substring(0, text.IndexOf("\r\n"));
			Assert.StartsWith("(1)", firstLine);
			Assert.Contains("(" + run.perLine + ")", firstLine);
			Assert.DoesNotContain("(" + (run.perLine + 1) + ")", firstLine);
			Assert.Contains("Got the Answer!", text);
			Assert.Matches(@"^搜索深度： \d+ , 用时 \d+\.\d{3} 秒$", lblInfo.Text);
		}
		form.Close();
	}

	[Fact]
	public void StopEndsTheSearchWithoutAnAnswer()
	{
		RecordingHandler handler = new RecordingHandler();
		Mediator mediator = Join(new ComplexLayoutFactory(), handler);
		// When Stop is called before BeginProcess, the call returns true but hands no steps to the
		// handler. A layout with no answer returns false instead.
		mediator.Stop();
		Assert.True(mediator.BeginProcess());
		Assert.Null(handler.steps);

		frmMain form = OpenWindow();
		Button btnBegin = (Button)form.Controls["btnBegin"];
		Button btnStop = (Button)form.Controls["btnStop"];
		RadioButton optLayout5 = (RadioButton)form.Controls["optLayout5"];
		optLayout5.Checked = true;
		btnBegin.PerformClick();
		// Stop is clicked straight after Begin, with no events pumped in between.
		btnStop.PerformClick();
		PumpUntil(() => btnBegin.Enabled);

		string text = form.Controls["txtResult"].Text;
		// After a stop, the result text ends with the stop message, Stop is disabled again, and
		// the layout choices are enabled again.
		Assert.EndsWith("\r\n用户终止了程序的运行！", text);
		Assert.DoesNotContain("Got the Answer!", text);
		Assert.False(btnStop.Enabled);
		Assert.True(optLayout5.Enabled);
		form.Close();
	}

	[Fact]
	public void LayoutWithoutAnswerEndsFalseWithNoResult()
	{
		RecordingHandler handler = new RecordingHandler();
		Assert.False(Join(new NoAnswerLayoutFactory(), handler).BeginProcess());
		Assert.Null(handler.steps);
	}

	[Fact]
	public void ExitClosesTheWindow()
	{
		frmMain form = OpenWindow();
		((Button)form.Controls["btnExit"]).PerformClick();
		// Closing a form that was shown without a modal loop disposes it, so IsDisposed confirms
		// the Exit button closed the window.
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void ConsoleClientPrintsTheClassicAnswer()
	{
		TextReader input = Console.In;
		// An empty reader makes any console read inside Client.Main return at once instead of
		// waiting.
		Console.SetIn(new StringReader(""));
		string output;
		try
		{
			output = Capture(Client.Main);
		}
		finally
		{
			Console.SetIn(input);
		}
		Assert.StartsWith("开始搜索，请等待...\n.", output);
		// The classic layout takes 81 moves. The board printed after the answer line has the
		// general in the middle columns of the bottom two rows.
		Assert.Equal(81, Regex.Matches(output, @"^Move \(\d,\d\) \w+$", RegexOptions.Multiline).Count);
		string solved = output.Substring(output.IndexOf("Got the Answer!\n"));
		Assert.Contains("| S | G   G |   |\n+---+       +---+\n| S | G   G |   |", solved);
	}

	[Fact]
	public void CallersFactoryIsSolvedInTheShortestNumberOfMoves()
	{
		RecordingHandler handler = new RecordingHandler();
		Assert.True(Join(new OneStepLayoutFactory(), handler).BeginProcess());
		// A one-move layout yields two steps: the starting board with its move, then the solved
		// board. So the list always holds one more entry than moves made, as 121 does for the next
		// layout.
		Assert.Equal(2, handler.steps.Length);
		// The same handler is reused, and the second result replaces the first.
		Assert.True(Join(new ComplexLayoutFactory(), handler).BeginProcess());
		Assert.Equal(121, handler.steps.Length);
	}

	[Fact]
	public void TraceResultGivesEachBoardWithTheMoveMadeFromIt()
	{
		RecordingHandler handler = new RecordingHandler();
		TwoStepLayoutFactory layoutFactory = new TwoStepLayoutFactory();
		Assert.True(Join(layoutFactory, handler).BeginProcess());

		Layout board = layoutFactory.Create();
		long start = board.ToInt64();
		// The expected keys are rebuilt by replaying the two moves on a fresh board: piece 8 goes
		// to (0,4), then piece 1 goes to (1,3).
		board.chessmen[8].position = new Position(0, 4);
		long afterFirst = board.ToInt64();
		board.chessmen[1].position = new Position(1, 3);
		long solved = board.ToInt64();

		ChessStep[] steps = handler.steps;
		Assert.Equal(3, steps.Length);
		// Each step pairs the board before a move with the cell of the piece moved and its
		// direction. For the last step, only the solved board is checked.
		Assert.Equal(new object[] { start, 1, 4, MoveMethod.Left }, Describe(steps[0]));
		Assert.Equal(new object[] { afterFirst, 1, 2, MoveMethod.Down }, Describe(steps[1]));
		Assert.Equal(solved, steps[2].layout);
	}

	static object[] Describe(ChessStep step)
	{
		return new object[] { step.layout, step.chessmanPosition.x, step.chessmanPosition.y, step.moveMethod };
	}

	[Fact]
	public void AVLTreeKeepsEachKeyOnceInAscendingOrder()
	{
		AVLTree tree = new AVLTree();
		Assert.True(tree.Insert(42));
		Assert.False(tree.Insert(42));
		tree.DestroyTree();
		Assert.True(tree.Insert(42));

		tree.DestroyTree();
		// Rising multiples of ten and falling negatives force rotations both ways, yet the listing
		// must still run from -10 to -1 and then from 10 to 100.
		for (long n = 1; n <= 10; n++)
		{
			tree.Insert(n * 10);
			tree.Insert(-n);
		}
		string expected = string.Join("\n", Enumerable.Range(-10, 10).Concat(Enumerable.Range(1, 10).Select(n => n * 10))) + "\n";
		Assert.Equal(expected, Capture(tree.InorderTraversal));
	}

	[Fact]
	public void BytesAreWrittenHighestIndexFirstAsEightBinaryDigits()
	{
		// Index 1 (255) is written before index 0 (5), each as eight binary digits joined by a
		// hyphen.
		Assert.Equal("11111111-00000101", HRD_Helper.ByteArrayToBinaryString(new byte[] { 5, 255 }));
	}
}
