/*
 * Copies six display fields of a Season into a new instance; other properties keep a new Season's
 * initial values, and null input throws.
 */
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Reducers
{
	public class SeasonDataReducer : ISeasonDataReducer
	{
		public Season GetSeason(Season season)
		{
			return new Season
			{
				Id = season.Id,
				Name =  season.Name,
				Position = season.Position,
				Photo = season.Photo,
				ProductionYear = season.ProductionYear,
				Status = season.Status
			};
		}
	}
}
