/*
 * Immutable pair of a device identifier and its description; the constructor rejects null for
 * either value, though empty strings are accepted.
 */
using System;

namespace Capataz.Modelo.Mob
{
    public class MobileDevice
    {
        public MobileDevice(string guid, string description)
        {
            Guid = guid ?? throw new ArgumentNullException(nameof(guid));
            Description = description ?? throw new ArgumentNullException(nameof(description));
        }

        public string Description { get; }

        public string Guid { get; }
    }
}
