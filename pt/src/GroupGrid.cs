/*
 * Keeps the groups of a category's group stage, fills them with players by a draw and ranks the
 * players inside each group. Init must run first because it builds the group list with fixed
 * sizes. StartDrawing then fills those groups, and CountPoints later turns each group's points
 * into places. The copy constructor makes a snapshot for the draw history. Init and the copy both
 * build a new list, so a snapshot does not share its list with the live grid.
 */
using System;
using System.Collections.Generic;

namespace pt
{
    /// <summary>
    /// Групи категорії з груповим етапом.
    /// </summary>
    [Serializable]
    class GroupGrid
    {
        /// <summary>
        /// Replaced as a whole by Init, never cleared in place, so snapshots made earlier keep
        /// their own list.
        /// </summary>
        private List<Group> groups;
        internal bool isDrawed;
        internal DateTime drawTime;
        public int drawPlayerNum;

        public GroupGrid()
        {
            groups = new List<Group>();
            drawTime = new DateTime();
        }

        /// <summary>
        /// Копія для історії жеребкувань.
        /// </summary>
        public GroupGrid(GroupGrid groupGrid)
        {
            // Builds a new list and adds one Group built by Group's copy constructor for each
            // group.
            groups = new List<Group>();
            foreach (Group group in groupGrid.groups)
                groups.Add(new Group(group));
            isDrawed = groupGrid.isDrawed;
            drawTime = groupGrid.drawTime;
            drawPlayerNum = groupGrid.drawPlayerNum;
        }

        public DateTime DrawTime
        {
            get { return drawTime; }
        }

        internal List<Group> Groups
        {
            get { return groups; }
        }

        public int NumGroups
        {
            get { return groups.Count; }
        }

        /// <summary>
        /// Нові групи: гравці діляться порівну, перші групи отримують на одного більше.
        /// Кожного разу створюються нові об'єкти, тож історія зберігає старі групи.
        /// </summary>
        internal void Init(int groupsNum, int playersNum, bool isRestart)
        {
            // There must be between 1 and playersNum groups, so that every group gets at least one
            // place.
            if (groupsNum <= 0 || groupsNum > playersNum)
                throw new Exception("Не правильно задана кількість груп");
            groups = new List<Group>();
            for (int i = 0; i < groupsNum; i++)
            {
                Group group = new Group();
                // Groups are named "1", "2", …; with 10 players and 3 groups, 10/3 = 3 and 10%3 =
                // 1, so group "1" holds 4 and groups "2" and "3" hold 3 each.
                group.Init((i + 1).ToString(), playersNum / groupsNum + ((i < playersNum % groupsNum) ? 1 : 0));
                groups.Add(group);
            }
        }

        /// <summary>
        /// Сіяні (перші seedNum у порядку посіву) - по одному в групу по черзі, решта - у
        /// випадкові вільні місця.
        /// </summary>
        internal void StartDrawing(List<PlayerExt> players, int seedNum)
        {
            // Sorts a copy, so the caller's list keeps its order and its contents.
            List<PlayerExt> drawPlayers = new List<PlayerExt>(players);
            // Sorts in ascending order by Rating's CompareTo, so the players that compare lowest
            // are placed first as seeds.
            drawPlayers.Sort((pl1, pl2) => pl1.seedNumber.CompareTo(pl2.seedNumber));
            // The seed is only the millisecond part of the clock, so it is one of 1000 values.
            Random rand = new Random(DateTime.Now.Millisecond);
            // Seeds go round-robin: with 3 groups and seedNum 5 they land in groups 1, 2, 3, 1, 2;
            // the loop stops early when there are fewer players than seedNum.
            for (int seed = 0; seed < seedNum && drawPlayers.Count > 0; seed++)
            {
                groups[seed % groups.Count].InsertPlayer(drawPlayers[0].BasePass);
                drawPlayers.RemoveAt(0);
            }
            while (drawPlayers.Count > 0)
            {
                // The free groups are found again on each pass; the groups' total capacity must
                // cover every player, or this list ends up empty.
                List<Group> free = groups.FindAll(g => !g.IsFull);
                int index = rand.Next(drawPlayers.Count);
                free[rand.Next(free.Count)].InsertPlayer(drawPlayers[index].BasePass);
                drawPlayers.RemoveAt(index);
            }
            // The draw time is set only once every player has been placed.
            drawTime = DateTime.Now;
        }

        /// <summary>
        /// Очки за перемоги і місця: місце - 1 плюс кількість гравців групи з більшими очками.
        /// </summary>
        internal void CountPoints()
        {
            foreach (Group group in groups)
            {
                group.CountPoints();
                // Ties share a place and the next place is skipped: points 3, 3, 1 give places 1,
                // 1, 3.
                foreach (PointPlace pp in group.arrangement.Values)
                {
                    pp.place = 1;
                    foreach (PointPlace other in group.arrangement.Values)
                    {
                        if (other.point > pp.point)
                            pp.place++;
                    }
                }
            }
        }

        /// <summary>
        /// Matches come out group by group in list order.
        /// </summary>
        public List<Match> GetAllMatches()
        {
            List<Match> matches = new List<Match>();
            foreach (Group group in groups)
                matches.AddRange(group.matches);
            return matches;
        }

        public Group GetGroup(int groupNumber)
        {
            // The index is zero-based, so the group named "1" is at index 0.
            if (groupNumber < 0 || groupNumber >= groups.Count)
                throw new Exception("Такої групи не існує");
            return groups[groupNumber];
        }
    }
}
