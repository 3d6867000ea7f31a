using System;
using System.Collections.Generic;

namespace Mivoza.Pdf.Render.NetCore
{
    /// <summary>
    /// Stack object.
    /// </summary>
    internal class DoubleStack
    {
        /// <summary>
        /// The circular buffer flag.
        /// </summary>
        private bool _circular;

        /// <summary>
        /// The values array.
        /// </summary>
        private double[] _values;

        /// <summary>
        /// Index to the top element.
        /// </summary>
        private int _top;

        /// <summary>
        /// Index of the bottom element.
        /// </summary>
        private int _bottom;

        /// <summary>
        /// Creates a new Stack object with default capacity of 128.
        /// </summary>
        internal DoubleStack() :
            this(128) { }

        /// <summary>
        /// Creates a new Stack object with specified initial capacity.
        /// Capacity is increased by 128 if push operation exceeds the capacity.
        /// </summary>
        /// <param name="capacity">Initial stack capacity.</param>
        internal DoubleStack(int capacity) :
            this(capacity, false) { }

        /// <summary>
        /// Creates a new Stack object with specified initial capacity and circular buffer flag.
        /// </summary>
        /// <param name="capacity">Initial stack capacity.</param>
        /// <param name="circular">The circular buffer flag.</param>
        internal DoubleStack(int capacity, bool circular)
        {
            // Capacity must be zero or more. Zero is allowed, because the first push grows the
            // array.
            _values = new double[capacity];
            _top = -1;
            _bottom = 0;
            _circular = circular;
        }

        /// <summary>
        /// Gets item count in the stack.
        /// </summary>
        internal int Count
        {
            // Items live between _bottom and _top inclusive. An empty stack has _top = _bottom -
            // 1, which gives a count of 0.
            get { return _top - _bottom + 1; }
        }

        /// <summary>
        /// Insert item to the top of the stack.
        /// </summary>
        /// <remarks>
        /// If the stack is full Push will increase array by 128 items.
        /// </remarks>
        /// <param name="value">Item to be inserted in stack.</param>
        internal void Push(double value)
        {
            // Grow by 128 slots once the next push would pass the end of the array. Space freed at
            // the bottom by PopBottom is only reused after the stack empties. For example, a full
            // array of 128 becomes 256, with existing items copied to the same indexes.
            if (_top + 1 >= _values.Length)
            {
                double[] control = new double[_values.Length + 128];

                Array.Copy(_values, 0, control, 0, _values.Length);

                _values = control;
            }

            // _top starts at -1, so the first push lands at the current _top + 1, which is 0 on a
            // fresh stack.
            _top++;

            _values[_top] = value;
        }

        /// <summary>
        /// Gets top item in the stack.
        /// </summary>
        /// <returns>
        /// top item in the stack
        /// </returns>
        internal double Peek()
        {
            // An empty stack reads as 0 instead of throwing, so callers cannot tell an empty stack
            // from a stored 0.
            if (Count == 0)
                return 0;

            return _values[_top];
        }

        /// <summary>
        /// Removes and returns a top item in the stack.
        /// </summary>
        /// <returns>
        /// The removed item.
        /// </returns>
        internal double Pop()
        {
            if (Count == 0)
                return 0;

            double item = _values[_top];

            _top--;

            // Once the last item is gone, both indexes reset so later pushes start again at slot
            // 0.
            if (Count == 0)
                Clear();

            return item;
        }


        /// <summary>
        /// Removes and returns a bottom item in the stack.
        /// </summary>
        /// <returns>
        /// The removed item.
        /// </returns>
        internal double PopBottom()
        {
            // Removing from the bottom only moves _bottom forward. The array slot is not cleared,
            // and the space is only reclaimed when the stack empties.
            if (Count == 0)
                return 0;

            double item = _values[_bottom];

            _bottom++;

            if (Count == 0)
                Clear();

            return item;
        }

        /// <summary>
        /// Clear the stack.
        /// </summary>
        internal void Clear()
        {
            // Clearing only resets the indexes. The array keeps its size and its old values.
            _top = -1;
            _bottom = 0;
        }

        /// <summary>
        /// Gets stack item by index.
        /// </summary>
        /// <param name="index">Item index.</param>
        /// <returns>Returns the value on the specified index.</returns>
        [System.Runtime.CompilerServices.IndexerName("ChangeDatabase")]
        internal double this[int index]
        {
            get
            {
                // The index is counted from the bottom item, not from array slot 0.
                return _values[index + _bottom];
            }
        }

        /// <summary>
        /// Shifts elements in a stack by the specified shift count.
        /// </summary>
        /// <param name="shiftCount">The number of elements to shift in a stack. Elements are counted from the top of the stack.</param>
        /// <param name="elementsCount">The number of positions by which to shift elements in a stack.</param>
        internal void Shift(int shiftCount, int elementsCount)
        {
            // Rotating by a multiple of the window size leaves the window unchanged, so nothing is
            // moved.
            if (shiftCount == 0 ||
               elementsCount == 0 ||
               elementsCount % shiftCount == 0)
            {
                return;
            }

            // calculate the effective number of shifts
            elementsCount %= shiftCount;

            // Works on the top shiftCount items only, through a temporary buffer of that size.
            // Those items are taken from directly below _top, so the stack must hold at least that
            // many.
            double[] shifted = new double[shiftCount];

            // The C# remainder keeps the sign of the dividend. For example, -4 % 3 gives -1, so a
            // negative count still rotates left.
            if (elementsCount > 0)
            {
                // if(positive) shift right
                int index = elementsCount;

                for (int i = 0; i < shiftCount; i++)
                {
                    // Items move toward the top and wrap around. For a window a,b,c with c on top
                    // and a count of 1, the result is c,a,b.
                    shifted[index] = _values[_top - shiftCount + 1 + i];

                    index++;

                    if (index >= shifted.Length)
                        index = 0;
                }
            }
            else
            {
                // if(negative) shift left
                int index = shifted.Length + elementsCount - 1;

                for (int i = shiftCount - 1; i >= 0; i--)
                {
                    // Items move toward the bottom and wrap around. For a,b,c with a count of -1,
                    // the result is b,c,a.
                    shifted[index] = _values[_top - ((shiftCount - 1) - i)];

                    index--;

                    if (index < 0)
                        index = shifted.Length - 1;
                }
            }

            // The rotated window is written back over the same top slots, so the item count is
            // unchanged.
            Array.Copy(shifted, 0, _values, _top - shifted.Length + 1, shifted.Length);
        }
    }
}
