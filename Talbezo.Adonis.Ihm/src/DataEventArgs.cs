/*
 * Event arguments that carry one value of any type, set once at construction.
 */
using System;

namespace Talbezo.Adonis.Ihm
{
    public class DataEventArgs<T> : EventArgs
    {
        public DataEventArgs(T value)
        {
            Value = value;
        }
        public T Value { get; private set; }
    }
}
