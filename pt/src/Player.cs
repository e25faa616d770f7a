/*
 * Holds a player's personal data and a set of ratings keyed by age category, with one fallback
 * rating for categories that have no entry. The Rating property resolves through AgeCategoryId, so
 * changing AgeCategoryId changes which stored rating Rating returns, and SetRating fills the
 * per-category dictionary. Sex converts isMale to and from two fixed text labels, and IsAuthorized
 * depends only on IdFromBase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace pt
{
    [Serializable]
    public class Player
    {
        protected string lastName;
        protected string firstName;
        protected string city;
        protected DateTime birthDate;
        protected int playerNum;
        protected Dictionary<int, Rating> ratings;
        /// <summary>
        /// Fallback returned by Rating when ratings has no entry for ageCategoryId.
        /// </summary>
        protected Rating rating = new Rating();
        protected bool isMale;
        protected int idFromBase;
        protected string basePass;
        protected int ageCategoryId;

        public Player()
        {
            birthDate = DateTime.MinValue;
            isMale = true;
            ageCategoryId = -1;
            basePass = "";
            rating = new Rating();
            ratings = new Dictionary<int, Rating>();
        }
        /// <summary>
        /// idFromBase stays 0 here, so a player built this way is not authorized until IdFromBase
        /// is set.
        /// </summary>
        public Player(string lastName, string firstName, string city, DateTime birthDate, int playerNum, int rating, bool isMale)
        {
            ageCategoryId = -1;
            ratings = new Dictionary<int, Rating>();
            this.lastName = lastName;
            this.firstName = firstName;
            this.city = city;
            this.birthDate = birthDate;
            this.playerNum = playerNum;
            this.rating.Value = rating;
            this.isMale = isMale;
        }

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        public DateTime BirthDate
        {
            get { return birthDate; }
            set { birthDate = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public bool IsMale
        {
            get { return isMale; }
            set { isMale = value; }
        }

        [Browsable(false)]
        public int IdFromBase
        {
            get { return idFromBase; }
            set { idFromBase = value; }
        }

        /// <summary>
        /// The getter picks one of two fixed labels from isMale; the setter recognizes only those
        /// exact labels and leaves isMale unchanged for any other string, including null.
        /// </summary>
        public string Sex
        {
            get
            {
                string res = "";
                if (isMale)
                    res = "Чоловіча";
                else
                    res = "Жіноча";
                return res;
            }
            set
            {
                switch (value)
                {
                    case "Чоловіча":
                        isMale = true; break;
                    case "Жіноча":
                        isMale = false; break;

                }
            }
        }
        public string BasePass
        {
            get { return basePass; }
            set { basePass = value; }
        }
        public int AgeCategoryId
        {
            get { return ageCategoryId; }
            set { ageCategoryId = value; }
        }

        public Rating Rating
        {
            get 
            {
                if (ratings == null)
                    ratings = new Dictionary<int, Rating>();
                if (!ratings.ContainsKey(ageCategoryId))
                    return rating;
                else
                    return ratings[ageCategoryId]; 
            }
            // The setter copies Value into the rating the getter returns.
            set
            {
                // Because only Value is assigned and the object is not replaced, a null value
                // throws NullReferenceException, and callers holding the old reference see the new
                // value.
                Rating.Value = value.Value; 
            }
        }
        internal Rating RatingOld
        {
            get { return rating; }
        }

        /// <summary>
        /// Subtracts calendar years only, ignoring month and day: someone born late in year Y gets
        /// N minus Y from January of year N, before the birthday.
        /// </summary>
        public int Age
        {
             get { return (DateTime.Now.Year - BirthDate.Year); }
        }

        internal Dictionary<int, Rating> GetRatings()
        {
            return ratings;
        }

        /// <summary>
        /// A category with no entry yields a fresh Rating that is not stored, so changes to it are
        /// lost; unlike Rating, this never falls back to the field rating.
        /// </summary>
        public Rating GetRating(int ageCategoryId)
        {
            if (!ratings.ContainsKey(ageCategoryId))
                return new Rating();
            else
                return ratings[ageCategoryId];
        }

        public override string ToString()
        {
            return lastName + " " + firstName;
        }

        internal void SetRating(int ageCategoryId, int value)
        {
            Rating r = new Rating();
            r.Value = value;
            SetRating(ageCategoryId, r);            
        }
        /// <summary>
        /// Stores the object by reference, so later changes through the caller's reference, or
        /// through Rating while this category is current, affect the stored entry.
        /// </summary>
        internal void SetRating(int ageCategoryId, Rating value)
        {
            if (ratings.ContainsKey(ageCategoryId))
                ratings[ageCategoryId] = value;
            else
                ratings.Add(ageCategoryId, value);

            
        }
        public virtual bool IsAuthorized { get { return (IdFromBase != 0); } }
    }
}
