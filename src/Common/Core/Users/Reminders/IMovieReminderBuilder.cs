/*
 * Void contract setting a reminder for one user on one movie at a given DateTime.
 */
using System;

namespace Common.Core.Users.Reminders
{
	public interface IMovieReminderBuilder
    {
        void Build(string userid, string movieid, DateTime date);
    }
}
