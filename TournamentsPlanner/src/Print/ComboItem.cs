/*
 * Pairs a display text with an integer so a combo box lists readable names while the code reads
 * the underlying value through ToInt.
 */
namespace TournamentsPlanner.Print
{
    public class ComboItem
    {
        protected string Name;
        protected int Value;

        public ComboItem(string name, int inValue)
        {
            this.Name = name;
            this.Value = inValue;
        }

        public override string ToString()
        {
            return Name;
        }

        public int ToInt()
        {
            return Value;
        }
    }
}
