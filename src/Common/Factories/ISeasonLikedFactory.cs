/*
 * Contract creating a liked season record from a Season.
 */
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Factories
{
	public interface ISeasonLikedFactory
	{
		SeasonLiked Create(Season season);
	}
}
