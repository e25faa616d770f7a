/*
 * Stores a referee's last and first names and renders them as the last name, a space and the first
 * name through both _toString and ToString.
 */
using System;

namespace pt
{
    [Serializable]
    public class Referee
    {
        string lastName;
        string firstName;
        /// <summary>
        /// Both names start empty, so the text form is then a single space.
        /// </summary>
        public Referee()
        {
            this.lastName = this.firstName = "";
        }
        public Referee(string lastName, string firstName)
        {
            this.lastName = lastName;
            this.firstName = firstName;
        }
        public string _toString()
        {
            return lastName + " " + firstName;
        }
        public string LastName
        {
            get { return this.lastName; }
            set { this.lastName = value; }
        }
        public string FirstName
        {
            get { return this.firstName; }
            set { this.firstName = value; }
        }
        override public string ToString()
        {
            return _toString();
        }
    }
}
