/*
 * Plain list of Stratus spas, with no members of its own.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Stratus.Spa;

[Serializable]
class StratusSpas : List<StratusSpa>
{
}
