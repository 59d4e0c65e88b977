using System.Collections.Generic;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Two values with value equality, usable as a dictionary key.
    /// </summary>
    public class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; private set; }

        public TSecond Second { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as Pair<TFirst, TSecond>;
            return other != null
                && EqualityComparer<TFirst>.Default.Equals(First, other.First)
                && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<TFirst>.Default.GetHashCode(First) * 397 ^ EqualityComparer<TSecond>.Default.GetHashCode(Second);
        }

        public override string ToString()
        {
            return "(" + First + ", " + Second + ")";
        }
    }

    /// <summary>
    /// Two values of any type, with value equality.
    /// </summary>
    public class Pair : Pair<object, object>
    {
        public Pair(object first, object second)
            : base(first, second)
        {
        }
    }

    public static class Tuples
    {
        public static Pair<TFirst, TSecond> Pair<TFirst, TSecond>(TFirst first, TSecond second)
        {
            return new Pair<TFirst, TSecond>(first, second);
        }
    }
}
