/*
 * Wires a LayoutFactory, a circular list, an AVL tree, a tree list and a console ResultHandler
 * into one Mediator, then starts the search. If BeginProcess returns false, it prints a message
 * that the layout has no solution. The handler prints a dot for each progress report and every
 * board of a found solution.
 */
using System;

using HRD.Core;
using HRD.CircularList;
using HRD.AVL;
using HRD.TreeList;

public class Client
{
	static ILayoutFactory layoutFactory;
	static Mediator mediator;
	static ResultHandler resultHandler = new ResultHandler();
	
	public static void Main()
	{
		layoutFactory = new LayoutFactory();

		mediator = new Mediator();
		// The mediator is handed to the factory before any list receives the factory, so layouts
		// built later carry a non-null mediator.
		layoutFactory.mediator = mediator;
		mediator.circleList = new CircularLinkedList(layoutFactory);
		mediator.avlTree = new AVLTree();
		mediator.treeList = new TreeLinkedList();
		mediator.resultHandler = resultHandler;
		mediator.Init(1000);

		System.Console.WriteLine("开始搜索，请等待...");
		if (!mediator.BeginProcess()) {
			System.Console.WriteLine("此布局无解！");
		}

		System.Console.ReadLine();
		
	}

}

public class ResultHandler : IResultHandler
{
	public void HandleResult(ChessStep[] steps)
	{
		int x, y, p;
		// Every step but the last is printed with its moved piece in parentheses: p = x + y * 4
		// turns (1,2) into cell 9. An empty array makes the final index -1 and throws.
		for (int i = 0; i < steps.Length - 1; i++) {
			System.Console.WriteLine("{0} :", i + 1);
			x = steps[i].chessmanPosition.x;
			y = steps[i].chessmanPosition.y;
			p = x + y * 4;
			HRD_Helper.ShowLayout(steps[i].layout, p);
			System.Console.WriteLine("Move ({0},{1}) {2}", x, y, steps[i].moveMethod);
			System.Console.WriteLine();
		}
		System.Console.WriteLine("Got the Answer!");
		HRD_Helper.ShowLayout(steps[steps.Length - 1].layout, -1);
	}

	public void HandleInfo(int currentStep)
	{
		System.Console.Write(".");
	}
}
