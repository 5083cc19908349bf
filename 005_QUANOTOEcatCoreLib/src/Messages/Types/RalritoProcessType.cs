/*
 * Lists the unit operations add, edit and print as process types.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages.Types;

public enum RalritoProcessType
{
    UnitAdd,
    UnitEdit,
    UnitPrint
}
