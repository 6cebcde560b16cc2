/*
 * Selects a movie ordering by release, by seance number or by both, with two descending forms.
 * Members serialize by name, so renaming one changes the wire value.
 */
using System.Runtime.Serialization;

namespace Common.Providers.Movies
{
    [DataContract]
    public enum MoviesSorterType
    {
        [EnumMember]
        None,
        [EnumMember]
        OrderByRelease,
        [EnumMember]
        OrderBySeanceNumber,
        [EnumMember]
        OrderByReleaseAndSeanceNumber,
        [EnumMember]
        OrderByDescendingSeanceNumber,
        [EnumMember]
        OrderByDescendingReleaseAndSeance
    }
}
