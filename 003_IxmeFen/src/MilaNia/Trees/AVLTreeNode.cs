/*
 * Typed node for the AVL tree: it hides the base node's child and parent links with
 * AVLTreeNode-typed versions that cast on read, so callers need no casts.
 */
using System;

namespace MilaNia.Trees {
    internal class AVLTreeNode<T> : BinaryTreeNode<T>
        where T : IComparable {

        /// <summary>
        /// Sets the value of this node to the provided value.
        /// </summary>
        public AVLTreeNode(T value)
            : base(value) { }


        public new AVLTreeNode<T> LeftChild {
            // Throws InvalidCastException if the base link holds a node of another type; null
            // passes through.
            get { return (AVLTreeNode<T>)base.LeftChild; }
            set { base.LeftChild = value; }
        }


        public new AVLTreeNode<T> RightChild {
            get { return (AVLTreeNode<T>)base.RightChild; }
            set { base.RightChild = value; }
        }


        public new AVLTreeNode<T> Parent {
            get { return (AVLTreeNode<T>)base.Parent; }
            set { base.Parent = value; }
        }
    }
}
