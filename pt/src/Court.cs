/*
 * Holds a court's number and name, and the name alone is what the court shows when turned into
 * text.
 */
using System;

namespace pt
{
    /// <summary>
    /// Корт турніру.
    /// </summary>
    [Serializable]
    public class Court
    {
        internal int id;
        internal string name;

        public Court(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
