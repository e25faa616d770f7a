/*
 * Compares ratings or seeds so that a smaller value ranks higher and the unrated default sorts
 * after every other value. The comparison operators and the object overload all go through the
 * typed CompareTo, and ToString prints unrated values as empty text.
 */
using System;

namespace pt
{
    /// <summary>
    /// Рейтинг (місце в рейтингу) або номер посіву: менше значення - вище місце.
    /// DefaultValue означає "без рейтингу" і завжди йде останнім.
    /// </summary>
    [Serializable]
    public class Rating : IComparable, IComparable<Rating>
    {
        public const int DefaultValue = 0;
        private int value = DefaultValue;

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public int CompareTo(Rating other)
        {
            // A null other sorts after this rating, so non-null ratings come first.
            if (other == null)
                return -1;
            if (value == other.value)
                return 0;
            // Equal values, two defaults included, have already returned 0. For example, 0 against
            // 5 gives 1, which puts the unrated entry after rank 5.
            if (value == DefaultValue)
                return 1;
            if (other.value == DefaultValue)
                return -1;
            return value.CompareTo(other.value);
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as Rating);
        }

        /// <summary>
        /// r1 must not be null, because CompareTo is called on it.
        /// </summary>
        public static bool operator <(Rating r1, Rating r2)
        {
            return r1.CompareTo(r2) < 0;
        }

        public static bool operator >(Rating r1, Rating r2)
        {
            return r1.CompareTo(r2) > 0;
        }

        public override string ToString()
        {
            // Both the default and int.MaxValue print as empty text.
            return (value == DefaultValue || value == int.MaxValue) ? "" : value.ToString();
        }
    }
}
