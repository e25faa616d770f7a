using System;

namespace TournamentsPlanner.TimeTable
{
    // ReSharper disable once InconsistentNaming
    internal delegate void ChangeMatchWinner(Object sender, int matchId);
}
