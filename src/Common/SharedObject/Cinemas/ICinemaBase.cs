/*
 * Exposes read-only identity, display and release-date data shared by cinema entries.
 */
using System;

namespace Common.SharedObject.Cinemas
{
    public interface ICinemaBase
    {
        string Id { get; }

        string Name { get; }

        string Photo { get; }

        string Link { get; }

        DateTime ReleaseDate { get; }
    }
}
