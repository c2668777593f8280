using System;
using System.Collections.Generic;

namespace GrimrockModelToolkit
{
    public delegate void GMUndoManagerEventHandler<T>(GMUndoManager<T> sender, EventArgs e) where T : class, ICloneable;

    /// <summary>
    /// Keeps the loaded item and a copy of it after each step. Every item it takes or hands out is
    /// a fresh copy, so later edits never touch a stored step.
    /// </summary>
    public class GMUndoManager<T> where T : class, ICloneable
    {
        public event GMUndoManagerEventHandler<T> StateChangedEvent;

        private T mLoadedItem;
        private List<T> mSteps = new List<T>();
        private List<string> mDescriptions = new List<string>();
        // Number of steps applied; the ones after it can be redone.
        private int mPosition;

        /// <summary>
        /// A new baseline: both stacks are cleared.
        /// </summary>
        public void LoadItem(T item)
        {
            mLoadedItem = Copy(item);
            mSteps.Clear();
            mDescriptions.Clear();
            mPosition = 0;
            OnStateChanged();
        }

        /// <summary>
        /// Records the item's state after a step; any redo steps are dropped.
        /// </summary>
        public void AddItem(T item, string description)
        {
            mSteps.RemoveRange(mPosition, mSteps.Count - mPosition);
            mDescriptions.RemoveRange(mPosition, mDescriptions.Count - mPosition);
            mSteps.Add(Copy(item));
            mDescriptions.Add(description);
            mPosition = mSteps.Count;
            OnStateChanged();
        }

        /// <summary>
        /// A copy of the state count steps back, or null when there are not that many.
        /// </summary>
        public T Undo(int count)
        {
            if (count < 1 || count > mPosition)
            {
                return null;
            }
            mPosition -= count;
            OnStateChanged();
            return Copy(StateAt(mPosition));
        }

        /// <summary>
        /// A copy of the state count steps forward, or null when there are not that many.
        /// </summary>
        public T Redo(int count)
        {
            if (count < 1 || mPosition + count > mSteps.Count)
            {
                return null;
            }
            mPosition += count;
            OnStateChanged();
            return Copy(StateAt(mPosition));
        }

        /// <summary>
        /// A copy of the loaded item; every step is discarded.
        /// </summary>
        public T RevertToLoadedItem()
        {
            if (mLoadedItem == null)
            {
                return null;
            }
            LoadItem(mLoadedItem);
            return Copy(mLoadedItem);
        }

        public int GetUndoStepCount()
        {
            return mPosition;
        }

        public int GetRedoStepCount()
        {
            return mSteps.Count - mPosition;
        }

        public string GetLastUndoStepDescription()
        {
            return mPosition > 0 ? mDescriptions[mPosition - 1] : null;
        }

        public string GetNextRedoStepDescription()
        {
            return mPosition < mSteps.Count ? mDescriptions[mPosition] : null;
        }

        private T StateAt(int position)
        {
            return position == 0 ? mLoadedItem : mSteps[position - 1];
        }

        private static T Copy(T item)
        {
            return item == null ? null : (T)item.Clone();
        }

        private void OnStateChanged()
        {
            GMUndoManagerEventHandler<T> handler = StateChangedEvent;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
