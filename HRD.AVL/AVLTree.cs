/*
 * Keeps a set of long keys in a height-balanced binary search tree, where Insert reports true only
 * for a key not yet present. Insertion recurses down by comparison, adds a leaf of height 1, and
 * on the way back up rebalances each node on its path with single or double rotations. DestroyTree
 * empties the set, and InorderTraversal prints the keys in ascending order.
 */
using System;
using HRD.Core;

namespace HRD.AVL
{
	/// <summary>
	/// The set of layout keys already seen, kept as a height-balanced binary search tree.
	/// </summary>
	public class AVLTree : IAVLTree
	{
		protected AVLNode root = null;

		public bool Insert(long n)
		{
			bool inserted = false;
			// A rotation can put a different node at the top of the subtree, so root is reassigned
			// after every insert.
			root = Insert(root, n, ref inserted);
			return inserted;
		}

		public void DestroyTree()
		{
			root = null;
		}

		public void InorderTraversal()
		{
			InorderTraversal(root);
		}

		private AVLNode Insert(AVLNode node, long n, ref bool inserted)
		{
			if (node == null)
			{
				inserted = true;
				AVLNode newNode = new AVLNode();
				newNode.info = n;
				newNode.height = 1;
				return newNode;
			}
			if (n < node.info)
			{
				node.llink = Insert(node.llink, n, ref inserted);
			}
			else if (n > node.info)
			{
				node.rlink = Insert(node.rlink, n, ref inserted);
			}
			else
			{
				// A duplicate returns the node unchanged and leaves inserted false. No height
				// changed, so the path needs no rebalancing.
				return node;
			}
			return Balance(node);
		}

		private AVLNode Balance(AVLNode node)
		{
			UpdateHeight(node);
			int balance = Height(node.llink) - Height(node.rlink);
			if (balance > 1)
			{
				// Left-right case: the left child leans right, so it is turned first.
				if (Height(node.llink.llink) < Height(node.llink.rlink))
				{
					node.llink = RotateLeft(node.llink);
				}
				return RotateRight(node);
			}
			if (balance < -1)
			{
				// Right-left case: for keys 1, 3, 2, node 1 has balance -2 and its right child 3
				// leans left. So 3 is turned right first, and the left turn then makes 2 the top.
				if (Height(node.rlink.rlink) < Height(node.rlink.llink))
				{
					node.rlink = RotateRight(node.rlink);
				}
				return RotateLeft(node);
			}
			return node;
		}

		private AVLNode RotateRight(AVLNode node)
		{
			AVLNode top = node.llink;
			node.llink = top.rlink;
			top.rlink = node;
			// The old node is now top's child, so its height must be recomputed before top's.
			UpdateHeight(node);
			UpdateHeight(top);
			return top;
		}

		private AVLNode RotateLeft(AVLNode node)
		{
			AVLNode top = node.rlink;
			node.rlink = top.llink;
			top.llink = node;
			UpdateHeight(node);
			UpdateHeight(top);
			return top;
		}

		private static int Height(AVLNode node)
		{
			// An empty link counts as height 0, so a leaf has height 1 and the balance of a leaf
			// is 0.
			return node == null ? 0 : node.height;
		}

		private static void UpdateHeight(AVLNode node)
		{
			node.height = Math.Max(Height(node.llink), Height(node.rlink)) + 1;
		}

		private void InorderTraversal(AVLNode node)
		{
			if (node != null)
			{
				InorderTraversal(node.llink);
				Console.WriteLine(node.info);
				InorderTraversal(node.rlink);
			}
		}

		protected class AVLNode
		{
			public long info;
			public int height;
			public AVLNode llink;
			public AVLNode rlink;
		}
	}
}
