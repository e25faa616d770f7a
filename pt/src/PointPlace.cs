/*
 * A serializable pair of a player's group points and place, both read-only outside the assembly.
 */
using System;

namespace pt
{
    /// <summary>
    /// Очки та місце гравця в групі.
    /// </summary>
    [Serializable]
    public class PointPlace
    {
        internal int point;
        internal int place;

        /// <summary>
        /// Points start at zero; only the place is given.
        /// </summary>
        public PointPlace(int place)
        {
            this.place = place;
        }

        public int Point
        {
            get { return point; }
        }

        public int Place
        {
            get { return place; }
        }
    }
}
