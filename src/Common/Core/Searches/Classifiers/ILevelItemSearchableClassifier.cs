/*
 * Contract sorting searchable items against a query into three levels, high, middle and low; each
 * level comes from its own call over the same inputs, so a caller wanting all three makes three
 * calls.
 */
using Common.SharedObject.Persons;
using System.Collections.Generic;

namespace Common.Core.Searches.Classifiers
{
	public interface ILevelItemSearchableClassifier
	{
		List<ILevelItemSearchable> GetHighLevels(List<ILevelItemSearchable> items, string query);
		List<ILevelItemSearchable> GetMiddleLevels(List<ILevelItemSearchable> items, string query);
		List<ILevelItemSearchable> GetLowLevels(List<ILevelItemSearchable> items, string query);
	}
}
