using System;
using System.Collections.Generic;

namespace MilaNia.Trees
{
    /// <summary>
    /// AVL tree built on BinaryTree. The balance of a node is the right subtree height minus the
    /// left. Add and Remove restore every node to the range -1..1.
    /// </summary>
    class AVLTree<T> : BinaryTree<T>
        where T : IComparable
    {
        #region Public properties

        public new AVLTreeNode<T> Root
        {
            get { return (AVLTreeNode<T>)base.Root; }
            set { base.Root = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The cast relies on every node being an AVLTreeNode, which holds because Add only inserts
        /// AVLTreeNode instances.
        /// </summary>
        public new AVLTreeNode<T> Find(T value)
        {
            return (AVLTreeNode<T>)base.Find(value);
        }

        public override void Add(T value)
        {
            AVLTreeNode<T> newNode = new AVLTreeNode<T>(value);
            // First, add value to the tree through normal procedure
            base.Add(newNode);

            // Then, walk back up the tree and re-balance
            for (AVLTreeNode<T> node = newNode.Parent; node != null; node = node.Parent)
            {
                // After a rotation, node.Parent is the rotated subtree's new root, so the loop
                // checks that node next and then carries on to the tree root.
                int balance = this.getBalance(node);

                // If tree becomes unbalanced then fix it
                if (Math.Abs(balance) == 2)
                    this.balanceAt(node, balance);
            }
        }

        public override bool Remove(T value)
        {
            AVLTreeNode<T> valueNode = Find(value);

            return Remove(valueNode);
        }

        /// <summary>
        /// The cast makes this call the AVLTreeNode overload rather than itself. It throws
        /// InvalidCastException for any other node type.
        /// </summary>
        protected bool Remove(BinaryTreeNode<T> removeNode)
        {
            return Remove((AVLTreeNode<T>)removeNode);
        }

        public bool Remove(AVLTreeNode<T> valueNode)
        {
            if (valueNode == null)
                return false;

            // Taken before the base removal, so the walk starts from the removed node's former
            // parent, or from the successor's former parent when the node has two children.
            AVLTreeNode<T> balancePoint = valueNode.Parent;
            AVLTreeNode<T> successor = null;
            AVLTreeNode<T> formerLeft = valueNode.LeftChild;
            if (valueNode.LeftChild != null && valueNode.RightChild != null)
            {
                successor = valueNode.RightChild;
                while (successor.LeftChild != null)
                    successor = successor.LeftChild;
                balancePoint = successor.Parent;
            }

            // First, remove value through normal procedure
            if(!base.Remove(valueNode))
                return false;

            // If the successor node itself took the removed node's place, start from it.
            if (successor != null && balancePoint == valueNode && successor.LeftChild == formerLeft)
                balancePoint = successor;
            
            // Then, walk back up the tree and re-balance
            while (balancePoint != null)
            {
                // A node left at ±1 has kept its height. Its ancestors are unchanged, which is why
                // the loop stops there.
                int balance = this.getBalance(balancePoint);

                // If Node was balanced then we're done
                if (Math.Abs(balance) == 1)
                    break;

                // If tree becomes unbalanced then fix it
                if (Math.Abs(balance) == 2)
                    this.balanceAt(balancePoint, balance);

                balancePoint = balancePoint.Parent; // Continue up the tree
            }

            return true;
        }

        #endregion

        #region Protected methods

        protected virtual void balanceAt(AVLTreeNode<T> node, int balance)
        {
            // If balance == 2 then left sub-tree has lower height. This must be balanced.
            // If balance == -2 then right sub-tree has lower height. This must be balanced.
            if (balance == 2)
            {
                // Balance 2 means the right subtree is at least two levels tall, so RightChild is
                // not null here.
                int rightBalance = this.getBalance(node.RightChild);

                // If balance of RightChild == 0 or 1 then 
                //  a left rotation needs to be performed
                if (rightBalance == 1 || rightBalance == 0)
                {
                    this.rotateLeft(node);
                }
                else if (rightBalance == -1)
                {
                    // If balance of RightChild == -1 then 
                    //  RightLeftRotation needs to be performed
                    this.rotateRight(node.RightChild);
                    // Double rotation. Example: for nodes 1, 3, 2 inserted in that order, rotating
                    // 3 right and then 1 left leaves 2 as the subtree root.
                    this.rotateLeft(node);
                }
            }

            if (balance == -2)
            {
                int leftBalance = this.getBalance(node.LeftChild);

                // If balance of LeftChild == 0 or -1 then 
                //  a right rotation needs to be performed
                if (leftBalance == -1 || leftBalance == 0)
                {
                    this.rotateRight(node);
                }
                else if (leftBalance == 1)
                {
                    // If balance of LeftChild == 1 then 
                    //  LeftRightRotation needs to be performed
                    this.rotateLeft(node.LeftChild);
                    this.rotateRight(node);
                }
            }
        }

        /// <summary>
        /// root must not be null. Example: right height 3 and left height 1 give 2.
        /// </summary>
        protected virtual int getBalance(AVLTreeNode<T> root)
        {
            return this.GetHeight(root.RightChild) - this.GetHeight(root.LeftChild);
        }

        protected virtual void rotateLeft(AVLTreeNode<T> root)
        {
            if (root == null)
                return;
                
            var newRoot = root.RightChild;

            if (newRoot == null)
                return;
                
            var parentRoot = root.Parent;
            // Both flags are read before any links change, because after the rotation root is no
            // longer the child or the tree root.
            bool isLeftChild = (parentRoot != null && parentRoot.LeftChild == root);
            bool isRoot = (root.Tree.Root == root);

            // Update children

            root.RightChild = newRoot.LeftChild;
            // root.RightChild must take over newRoot's left subtree before that link is
            // overwritten, or the subtree is lost.
            newRoot.LeftChild = root;

            // Update parents
            root.Parent = newRoot;
            newRoot.Parent = parentRoot;

            // The subtree moved under root must point back to it.
            if (root.RightChild != null)
                root.RightChild.Parent = root;
                
            // When root was the tree root, parentRoot is null and neither branch below runs.
            if(isRoot)
                newRoot.Tree.Root = newRoot;

            if (isLeftChild)
                parentRoot.LeftChild = newRoot;
            else if (parentRoot != null)
                parentRoot.RightChild = newRoot;
            
            
        }

        /// <summary>
        /// Mirror of rotateLeft, with left and right swapped.
        /// </summary>
        protected virtual void rotateRight(AVLTreeNode<T> root)
        {
            if (root == null)
                return;
                
            var newRoot = root.LeftChild;

            if (newRoot == null)
                return;
                
            var parentRoot = root.Parent;
            bool isLeftChild = (parentRoot != null && parentRoot.LeftChild == root);
            bool isRoot = (root.Tree.Root == root);

            // Update children

            root.LeftChild = newRoot.RightChild;
            newRoot.RightChild = root;


            // Update parents

            root.Parent = newRoot;
            newRoot.Parent = parentRoot;

            if (root.LeftChild != null)
                root.LeftChild.Parent = root;
                
            if(isRoot)
                newRoot.Tree.Root = newRoot;

            if (isLeftChild)
                parentRoot.LeftChild = newRoot;
            else if (parentRoot != null)
                parentRoot.RightChild = newRoot;
        }

        #endregion
    }
}
