using System;

namespace pt
{
    /// <summary>
    /// День турніру з довільним текстом для розкладу.
    /// </summary>
    [Serializable]
    public class Day
    {
        internal DateTime date;
        internal string freeText = "";

        public DateTime Date
        {
            get { return date; }
        }

        public override string ToString()
        {
            return date.ToString("dd.MM.yyyy");
        }
    }
}
