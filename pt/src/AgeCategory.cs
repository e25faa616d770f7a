/*
 * Describes one competition category by sex, upper age limit, a single-or-not flag and a mixed
 * flag, plus a settable inclusion flag and an importance grade, and renders it as a short text
 * label. The three constructors differ only in which flags they take; flags not passed keep their
 * defaults.
 */
using System;


namespace pt {
    [Serializable]
    public class AgeCategory {
        private bool isMale;
        private int maxAge;
        private bool isIn;
        /// <summary>
        /// Holds '\0' until Importance is first set, which differs from the '0' the setter stores
        /// for unrecognised input.
        /// </summary>
        private char importance;
        private bool mixed;
        /// <summary>
        /// Defaults to true, and only the last two constructors can change it; mixed stays false
        /// unless the four-argument constructor is used.
        /// </summary>
        private bool isSingle = true;

        public AgeCategory(bool isMale, int maxAge) {
            this.isIn = false;
            this.isMale = isMale;
            this.maxAge = maxAge;
            this.isSingle = true;
        }

        public AgeCategory(bool isMale, int maxAge, bool isSingle) {
            this.isIn = false;
            this.isMale = isMale;
            this.maxAge = maxAge;
            this.isSingle = isSingle;
        }

        public AgeCategory(bool isMale, int maxAge, bool isSingle, bool mixed) {
            this.isIn = false;
            this.isMale = isMale;
            this.maxAge = maxAge;
            this.isSingle = isSingle;
            this.mixed = mixed;
        }

        /// <summary>
        /// Any maxAge above 18 is shown as a fixed letter instead of a number, so 19 and 40 give
        /// the same label, while maxAge 12 ends the label with " 12". A mixed category ignores
        /// isMale and isSingle.
        /// </summary>
        public override string ToString() {
            string str;
            if (this.mixed) {
                str = "ХД " + ((this.maxAge > 18) ? "Д" : Convert.ToString(this.maxAge));
            } else {
                str = ((this.isMale ? "Х" : "Д") + (this.isSingle ? "О" : "П")) + " " + ((this.maxAge > 18) ? "Д" : Convert.ToString(this.maxAge));
            }
            return str;
        }

        public bool IsMixed {
            get {
                return this.mixed;
            }
        }

        public bool IsIn {
            get {
                return this.isIn;
            }
            set {
                this.isIn = value;
            }
        }

        public int MaxAge {
            get {
                return this.maxAge;
            }
        }

        public char Importance {
            get {
                return this.importance;
            }
            set {
                // Only '1', '2', '3' and 'A' are kept; any other value, such as 'B' or '4', is
                // stored as '0'.
                switch (value) {
                    case '1':
                    case '2':
                    case '3':
                    case 'A':
                        this.importance = value;
                        break;

                    default:
                        this.importance = '0';
                        break;
                }
            }
        }

        public bool IsMale {
            get {
                return this.isMale;
            }
        }

        public bool IsSingle {
            get {
                return this.isSingle;
            }
        }
    }
}
