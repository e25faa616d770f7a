/*
 * Builds a category entry for one player or for a pair of players. The entry copies the player's
 * fields and adds the list, status, seed, sign-in and priority. Setting List also chooses the draw
 * status, so every constructor gives the entry a status. The pair constructor first builds the
 * entry from player 1. It then overwrites the names, city, codes, birth date and rating with
 * values taken from both players. The isSingle flag then switches how the name is printed.
 */
using System;
using System.ComponentModel;

namespace pt
{
    /// <summary>
    /// Заявка гравця (або пари) в категорії турніру: список, статус, посів, реєстрація.
    /// </summary>
    [Serializable]
    public class PlayerExt : Player
    {
        /// <summary>
        /// Код порожнього місця (X) у сітці.
        /// </summary>
        public const string EmptyPass = "X";
        /// <summary>
        /// Код місця для гравця з кваліфікації.
        /// </summary>
        public const string QQ = "Q";
        /// <summary>
        /// Код місця для щасливого лузера.
        /// </summary>
        public const string LL = "LL";

        private int list;
        private int status;
        /// <summary>
        /// Seeds print in bold only when this value is neither Rating.DefaultValue nor
        /// int.MaxValue.
        /// </summary>
        internal Rating seedNumber = new Rating();
        private bool signedIn;
        private int priority;
        private string basePassDbl1 = "";
        private string basePassDbl2 = "";
        /// <summary>
        /// False only for pairs; it picks the pair form in ToString and GetLastName.
        /// </summary>
        internal bool isSingle = true;

        /// <summary>
        /// An entry with a new Player on the Main list, so its status becomes Direct.
        /// </summary>
        public PlayerExt()
            : this(new Player(), (int)Lists.Main)
        {
        }

        public PlayerExt(Player player)
            : this(player, (int)Lists.Main)
        {
        }

        /// <summary>
        /// Гравець у списку; статус за списком: кваліфікація - Q, список очікування - LL.
        /// </summary>
        public PlayerExt(Player player, int list)
        {
            lastName = player.LastName;
            firstName = player.FirstName;
            city = player.City;
            birthDate = player.BirthDate;
            isMale = player.IsMale;
            idFromBase = player.IdFromBase;
            basePass = player.BasePass;
            ageCategoryId = player.AgeCategoryId;
            rating = player.RatingOld;
            ratings = player.GetRatings();
            // Goes through the List setter so that status, still 0 at this point, gets its first
            // value.
            List = list;
        }

        /// <summary>
        /// Пара: імена "гравець 1 / гравець 2", рейтинг - сума рейтингів, пріоритет - кращий з них.
        /// </summary>
        public PlayerExt(Player player1, Player player2, int list)
            : this(player1, list)
        {
            isSingle = false;
            // lastName holds the whole text of player 1 and firstName the whole text of player 2,
            // so ToString prints "player1 / player2".
            lastName = player1.ToString();
            firstName = player2.ToString();
            city = player1.City + " / " + player2.City;
            basePassDbl1 = player1.BasePass;
            basePassDbl2 = player2.BasePass;
            // The combined code is "code1/code2", and the separate codes stay in basePassDbl1 and
            // basePassDbl2.
            basePass = player1.BasePass + "/" + player2.BasePass;
            // The database id of player 1 is kept only when both players are authorized; otherwise
            // it is 0.
            idFromBase = (player1.IsAuthorized && player2.IsAuthorized) ? player1.IdFromBase : 0;
            // Keeps the earlier of the two birth dates.
            if (player2.BirthDate < birthDate)
                birthDate = player2.BirthDate;
            // Replaces the RatingOld value taken from player 1 with a new Rating holding the sum
            // of both players' Rating values.
            rating = new Rating();
            rating.Value = player1.Rating.Value + player2.Rating.Value;
            // Takes the value of whichever Rating compares lower; on a tie it takes player 2's
            // value.
            priority = (player1.Rating < player2.Rating) ? player1.Rating.Value : player2.Rating.Value;
            // A pair has no list of separate ratings.
            ratings = null;
        }

        public int List
        {
            get { return list; }
            set
            {
                list = value;
                // Status changes only on the first assignment (status 0) or on a move to Qual or
                // Waiting, which give Qualed or LuckyLoser. A later move to Main or Consolation
                // keeps the old status, so a Qualed or WC entry stays as it is. A first assignment
                // to Main or Consolation gives Direct.
                if (status == 0 || value == (int)Lists.Qual || value == (int)Lists.Waiting)
                    status = (value == (int)Lists.Qual) ? (int)Statuses.Qualed
                        : (value == (int)Lists.Waiting) ? (int)Statuses.LuckyLoser : (int)Statuses.Direct;
            }
        }

        [Browsable(false)]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string DrawStatus
        {
            // The short code for the status: DA, Q, LL, WC or WCQ, and an empty string for any
            // other value.
            get { return PlayerStatus.ToString(status); }
        }

        public Rating SeedNumber
        {
            get { return seedNumber; }
        }

        [Browsable(false)]
        public bool SignedIn
        {
            get { return signedIn; }
            set { signedIn = value; }
        }

        /// <summary>
        /// A read-only view of the sign-in flag; SignedIn itself is hidden from property grids by
        /// Browsable(false).
        /// </summary>
        public bool Signed
        {
            get { return signedIn; }
        }

        public int Priority
        {
            get { return priority; }
        }

        [Browsable(false)]
        public string BasePassDbl1
        {
            get { return basePassDbl1; }
        }

        [Browsable(false)]
        public string BasePassDbl2
        {
            get { return basePassDbl2; }
        }

        /// <summary>
        /// Прізвище, у пари - прізвища обох.
        /// </summary>
        [Browsable(false)]
        public string GetLastName
        {
            // For a pair, takes the first space-separated word of each player's stored text and
            // joins them with " / ".
            get { return isSingle ? lastName : lastName.Split(' ')[0] + " / " + firstName.Split(' ')[0]; }
        }

        public override string ToString()
        {
            return isSingle ? base.ToString() : lastName + " / " + firstName;
        }

        /// <summary>
        /// Ім'я для сітки; сіяні друкуються жирним.
        /// </summary>
        public string ToString(bool isMainGrid, out bool bold)
        {
            // isMainGrid plays no part; only the seed value decides bold.
            bold = seedNumber.Value != Rating.DefaultValue && seedNumber.Value != int.MaxValue;
            return ToString();
        }

        /// <summary>
        /// Рядок для списків сіяних та LL: ім'я, місто, рейтинг.
        /// </summary>
        public string ToPrint()
        {
            // The rating is read through the Rating property, so a pair shows its summed rating.
            return ToString() + " (" + city + ") " + Rating.ToString();
        }
    }
}
