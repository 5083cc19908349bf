/*
 * Names job, unit and order actions, numbered implicitly from JobAdd at 0.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum JobControlFunctionEnum
{
    JobAdd,
    JobEdit,
    JobDelete,
    JobRestore,
    JobRecycle,
    JobClearRecycle,
    ViewActive,
    ViewRecycled,
    UnitAdd,
    UnitEdit,
    UnitRecycle,
    UnitCopy,
    UnitAddCurb,
    UnitRestore,
    UnitDelete,
    OrderStatusChange,
    ShareOrder,
    SubmitOrder,
    UploadDocuments,
    ViewComments,
    Import,
    Export,
    Validate,
    RequestChange,
    LineItemMultiplier,
    Expand,
    /// <summary>
    /// None is 26, not 0, so an unset value reads as JobAdd rather than None.
    /// </summary>
    None,
    Update,
    Editpart,
    DuplicateOrder,
    Duplicate
}
