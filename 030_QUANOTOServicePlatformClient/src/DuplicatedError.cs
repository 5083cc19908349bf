/*
 * Pairs a name with a GUID held as a string, so no GUID format is checked.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class DuplicatedError
    {

        public string Name { get; set; }

        public string Guid { get; set; }
    }
}
