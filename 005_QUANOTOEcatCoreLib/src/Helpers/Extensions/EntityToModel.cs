/*
 * Extension methods that turn data-layer order records into the presentation models handed to view
 * models. ToJobModel and ToUnitModel build new models through the model constructors, while
 * UpdateJobModel copies the header's fields onto a model the caller already holds. ToUnitModel
 * also reduces the detail's error records to a single ErrorStatus value and one newline-separated
 * ErrorText.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.Ecat.CoreLib.Models.Presentation;

namespace QUANOTO.Ecat.CoreLib.Helpers.Extensions
{
    public static class EntityToModel
    {
        /// <summary>
        /// Object to be converted
        /// </summary>
        /// <param name="oh"></param>
        /// <returns></returns>
        public static JobModel ToJobModel(this OrderHeader oh)
        {
            return new JobModel(oh, 0);
        }

        /// <summary>
        /// Takes the existing UnitModel object and updates it with the retrieved
        /// OrderHeader object.
        /// </summary>
        /// <param name="oh">
        /// The returned object from the Physical Layer
        /// </param>
        /// <param name="model">
        /// The existing object pulled from the cache
        /// </param>
        /// <returns></returns>
        public static JobModel UpdateJobModel(this OrderHeader oh, JobModel model)
        {
            // When either argument is null nothing is copied and the model is returned as passed,
            // which may itself be null.
            if (oh != null && model != null)
            {
                model.Id = oh.Id;
                model.OrderGUID = oh.OrderGUID;
                model.JobName = oh.JobName;
                model.JobNumber = oh.JobNumber;
                model.JobDescription = oh.JobDescription;
                model.CustomerName = oh.CustomerName;
                model.SiteAltitude = oh.SiteAltitude;
                model.ActivityDate = oh.ActivityDate;
                model.LastModifiedDate = oh.LastModifiedDate;
                model.PriceVer = oh.PriceVer;
                model.TotalListPrice = oh.TotalListPrice;
                model.VersionCheck = oh.VersionCheck;
                model.IsDeleted = oh.IsDeleted;
                model.NationalID = oh.NationalID;
                model.Status = oh.Status;
            }
            return model;
        }

        /// <summary>
        /// Creates a UnitModel to be returned to the ViewModels.
        /// </summary>
        /// <param name="dtl"></param>
        /// <returns></returns>
        public static UnitModel ToUnitModel(this OrderDetail dtl)
        {
            var model = new UnitModel(dtl);

            // ErrorCount is read from the model the constructor just built; with zero errors,
            // ErrorStatus and ErrorText keep whatever the constructor set.
            if (model.ErrorCount > 0)
            {
                if (model.ErrorCount == 1)
                {
                    // With exactly one error, its integer ErrorCode maps to the enum member of the
                    // same value; a code matching none of the listed members gives None rather
                    // than an error status.
                    switch (dtl.OrderDetailError.First().ErrorCode)
                    {
                        case (int)OrderDetailErrorType.Discount: model.ErrorStatus = OrderDetailErrorType.Discount; break;
                        case (int)OrderDetailErrorType.UnitModified: model.ErrorStatus = OrderDetailErrorType.UnitModified; break;
                        case (int)OrderDetailErrorType.Reconfiguration: model.ErrorStatus = OrderDetailErrorType.Reconfiguration; break;
                        case (int)OrderDetailErrorType.InvalidSectionCode: model.ErrorStatus = OrderDetailErrorType.InvalidSectionCode; break;
                        case (int)OrderDetailErrorType.InvalidSectionModelNumber: model.ErrorStatus = OrderDetailErrorType.InvalidSectionModelNumber; break;
                        case (int)OrderDetailErrorType.MissingCodes: model.ErrorStatus = OrderDetailErrorType.MissingCodes; break;
                        case (int)OrderDetailErrorType.UnpricedOption: model.ErrorStatus = OrderDetailErrorType.UnpricedOption; break;
                        case (int)OrderDetailErrorType.NoPrice: model.ErrorStatus = OrderDetailErrorType.NoPrice; break;
                        case (int)OrderDetailErrorType.OutOfDate: model.ErrorStatus = OrderDetailErrorType.OutOfDate; break;
                        default: model.ErrorStatus = OrderDetailErrorType.None; break;
                    }
                }
                else
                {
                    // Two or more errors are reported as Multiple rather than by any single code.
                    model.ErrorStatus = OrderDetailErrorType.Multiple;
                }

                // count is 1-based, so a newline follows every message except the one whose
                // position equals ErrorCount; with messages "a", "b", "c" and ErrorCount 3 the
                // text becomes a, newline, b, newline, c.
                int count = 1;
                foreach (var error in dtl.OrderDetailError)
                {
                    // Messages are appended to ErrorText as it stands after construction, in the
                    // order the detail's error collection yields them.
                    model.ErrorText += error.ErrorMessage;
                    if (count < model.ErrorCount)
                    {
                        model.ErrorText += Environment.NewLine;
                    }
                    count++;
                }
            }
            return model;
        }
    }
}
