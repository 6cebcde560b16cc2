/*
 * Contract turning a collection of movies into a list of movies.
 */
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.Core.Users.Tags
{
	public interface ITagSamplesFormator
    {
        List<Cinema> GetList(ICollection<Cinema> input);
    }
}
