/*
 * Keeps a search tree as one singly linked queue: insertNode appends each new step at the end with
 * the current node as its parent, MoveCurrentToNext walks current along that queue, and
 * TraceResult follows parent links from current to rebuild the path from the root.
 */
using HRD.Core;

namespace HRD.TreeList
{
    public class TreeLinkedList : ITreeList
    {
        /// <summary>
        /// link is the next node in insertion order, while parentNode is the node that was current
        /// when this one was inserted.
        /// </summary>
        protected class TreeNode
        {
            public ChessStep chessStep;
            public TreeNode parentNode;
            public TreeNode link;
        }
        protected TreeNode root = null;
        protected TreeNode current = null;
        protected TreeNode end = null;
        protected int count = 0;

        #region FUNCTION

        public void ClearAll()
        {
            root = null;
            current = null;
            end = null;
            count = 0;
        }

        public void insertNode(ChessStep newitem)
        {
            TreeNode node = new TreeNode();
            node.chessStep = newitem;
            node.link = null;
            node.parentNode = null;

            // update master list!
            if (root == null)
            {
                // The first step becomes the root and current, with no parent, so every later
                // insert hangs beneath it.
                root = node;
                current = node;
                end = current;
            }
            else
            {
                node.parentNode = current;
                end.link = node;
                end = node;
            }
            ++count;
        }

        public void MoveCurrentToNext()
        {
            if (current != null && current.link != null)
            {
                current = current.link;
            }
        }

        public ChessStep[] TraceResult(ChessStep chessStep)
        {
            // The step passed in was found while current was expanded, so current is its parent.
            int length = 1;
            // With root R and current C, this gives length 3 for R, C and the passed step; an
            // empty list gives 1, so the loop below never runs.
            for (TreeNode node = current; node != null; node = node.parentNode)
            {
                ++length;
            }
            ChessStep[] result = new ChessStep[length];
            result[length - 1] = chessStep;
            // Each board on the path is shown with the move made from it, which the next step holds.
            ChessStep next = chessStep;
            TreeNode path = current;
            for (int i = length - 2; i >= 0; i--)
            {
                result[i] = path.chessStep;
                result[i].chessmanPosition = next.chessmanPosition;
                result[i].moveMethod = next.moveMethod;
                next = path.chessStep;
                path = path.parentNode;
            }
            return result;
        }

        #endregion
    }
}
