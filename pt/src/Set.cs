/*
 * Holds a set's two scores and a tie-break value in public fields.
 */
using System;

namespace pt
{
    [Serializable]
    public class Set
    {
        public int score1;
        public int score2;
        public int tieBreak;
        public Set()
        { 
            
        }
    }
}
