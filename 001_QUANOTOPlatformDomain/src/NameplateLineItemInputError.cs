/*
 * Pairs an invalid line item with an error type and the message for that type. The messages are
 * built once as static strings from nameof expressions, so renaming a property also updates the
 * text. A static read-only dictionary maps each error type to its message. The constructor looks
 * the message up when the error is created and stores it in read-only fields along with the item
 * and the type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QUANOTO.Platform.Domain;

internal class NameplateLineItemInputError
{
    #region Fields: Private - Error Messages
    /// <summary>
    /// Produces, for example: "NameplateLineItemInput.FullLoadAmperage not set
    /// (NameplateLineItemInput.FullLoadAmperage for electric heater line items cannot be NULL)".
    /// </summary>
    private static readonly string ElectricHeat_FullLoadAmperageNotSet = $"{nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.FullLoadAmperage)} not set " +
        $"({nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.FullLoadAmperage)} for electric heater line items cannot be NULL)";
    private static readonly string Generic_FullLoadAmperageInvalid = $"{nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.FullLoadAmperage)} is invalid " +
        $"({nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.FullLoadAmperage)} must be > 0)";
    private static readonly string Generic_RunLoadAmperageInvalid = $"{nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.RunLoadAmperage)} is invalid " +
        $"({nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.RunLoadAmperage)} must be > 0)";
    private static readonly string Generic_LockedRotorAmperageInvalid = $"{nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.LockedRotorAmperage)} is invalid " +
        $"({nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.LockedRotorAmperage)} must be > 0)";
    /// <summary>
    /// Reads "NameplateLineItemInput.IsCooling or NameplateLineItemInput.IsHeating or
    /// NameplateLineItemInput.IsSimultaneous must be set".
    /// </summary>
    private static readonly string Generic_ModesNotSet = $"{nameof(NameplateLineItemInput)}." +
        $"{nameof(NameplateLineItemInput.IsCooling)} or " +
        $"{nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.IsHeating)} or " +
        $"{nameof(NameplateLineItemInput)}.{nameof(NameplateLineItemInput.IsSimultaneous)} must be set";

    /// <summary>
    /// Holds five entries; the 8 is the initial capacity of the inner dictionary. The
    /// ReadOnlyDictionary wrapper stops callers from adding or replacing messages.
    /// </summary>
    internal static readonly ReadOnlyDictionary<NameplateLineItemInputErrorType, string> Errors = new ReadOnlyDictionary<NameplateLineItemInputErrorType, string>(
        new Dictionary<NameplateLineItemInputErrorType, string>(8)
        {
            { NameplateLineItemInputErrorType.ElectricHeater_FullLoadAmperageNull, ElectricHeat_FullLoadAmperageNotSet },
            { NameplateLineItemInputErrorType.Generic_FullLoadAmperageInvalid,     Generic_FullLoadAmperageInvalid },
            { NameplateLineItemInputErrorType.Generic_RunLoadAmperageInvalid,      Generic_RunLoadAmperageInvalid },
            { NameplateLineItemInputErrorType.Generic_LockedRotorAmperageInvalid,  Generic_LockedRotorAmperageInvalid },
            { NameplateLineItemInputErrorType.Generic_ModesNotSet,                 Generic_ModesNotSet }
        });
    #endregion

    #region Constructors: Public
    public NameplateLineItemInputError(NameplateLineItemInput item, NameplateLineItemInputErrorType type)
    {
        this.LineItem = item;
        this.Type = type;
        // Indexer lookup: an error type that has no entry in Errors throws KeyNotFoundException
        // here, so each new error type needs an entry above.
        this.Message = Errors[type];
    }
    #endregion

    #region Properties
    /// <summary>
    /// Read-only fields that are fixed once the constructor has run; LineItem refers to the same
    /// instance that was passed in.
    /// </summary>
    internal readonly NameplateLineItemInput LineItem;
    internal readonly NameplateLineItemInputErrorType Type;
    internal readonly string Message;
    #endregion
}
