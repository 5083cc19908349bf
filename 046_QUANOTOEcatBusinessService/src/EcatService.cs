/*
 * Builds and prices units from feature strings, talks to the platform service about orders,
 * validates jobs and credit info, and reads feature code matrices from a local SQLite table. Most
 * pricing, saving and option lookups are passed straight to UnitServices. The UnitFactory getter
 * creates the unit factory and the two repositories it uses on first read, and CreateUnit depends
 * on that. The rooftop and RZA paths share one SystemProperties object:
 * InitRoofTopSystemProperties fills it from model defaults before it is handed to the factory.
 * ValidateOrderAsync trims the stored order before sending it and writes the platform's verdict
 * back onto the caller's model.
 */
using FluentValidation.Results;
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Model;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Dal.Dals;
using QUANOTO.Ecat.Orders.Data;
using OrderService = QUANOTO.Ecat.Orders.Data.OrderService;
using QUANOTO.Ecat.Orders.Factories;
using QUANOTO.Ecat.Orders.Models.FeatureEditor;
using QUANOTO.Ecat.Orders.Objects;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.Features.FeatureMasterImplementation.DAL;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;
using QUANOTO.Features.FeatureMasterImplementation.Repositories;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity.CelUnitData;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using QUANOTO.Ecat.Orders.Data.RepService;
using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
using Job = QUANOTO.Ecat.Orders.Objects.Job;
using ValidationResult = FluentValidation.Results.ValidationResult;

namespace QUANOTO.Ecat.BusinessService
{
    using Unit = QUANOTO.Ecat.Domain.Objects.Unit;
    /// <summary>
    /// Each instance keeps its own lazily built factory, its SystemProperties and its cached option
    /// groups, so these are shared by all calls on one instance.
    /// </summary>
    public class EcatService : IEcatService, IDisposable
    {
        /// <summary>
        /// Set only inside the UnitFactory getter, together with the two repositories below.
        /// </summary>
        private IUnitFactory _unitFactory;
        private IFeatureStringRepository _fsRepository;
        private IConditionRepository _conditionRepository;
        /// <summary>
        /// Supplies the model default inputs used to seed rooftop system properties.
        /// </summary>
        private PerformanceDAO _performanceDAO { get; set; }
        private CelDbContext _dbContext { get; set; }

        public IUnitFactory UnitFactory
        {
            get
            {
                // The factory and both repositories are created on the first read and reused
                // afterwards, so _fsRepository and _conditionRepository stay null until this
                // getter has run once.
                if (_unitFactory == null)
                {
                    IFeatureStringValuesDal fsDal = FeatureMasterDal.CreateFeatureMasterDal();
                    _fsRepository = FeatureStringValuesRepository.CreateFeatureStringValuesRepository(fsDal);
                    IFeatureOptionDal optionDal = FeatureOptionDal.CreateFeatureOptionDal();
                    _conditionRepository = ConditionRepository.CreateConditionsRepositoryForFeatureOptions(optionDal);

                    // The factory gets a hardcoded unit options DAL plus the same repository
                    // instances that CreateUnit passes to Unit.CreateUnit.
                    _unitFactory = Orders.Factories.UnitFactory.Create(HardcodedUnitOptionsDal.Create(),
                        _fsRepository,
                        _conditionRepository);
                }
                return _unitFactory;
            }
        }

        /// <summary>
        /// Shared by every rooftop method below: each call to InitRoofTopSystemProperties
        /// overwrites its feature string and, when defaults are given, its mapped values.
        /// </summary>
        public SystemProperties SystemProperties { get; set; }

        public EcatService()
        {
            SystemProperties = new SystemProperties();
            _dbContext = new CelDbContext();
            _performanceDAO = new PerformanceDAO();
        }

        public Unit CreateUnit(string featureString)
        {
            // The repositories are assigned inside the UnitFactory getter, so the factory is read
            // first.
            var unitFactory = UnitFactory;
            var unit = Unit.CreateUnit(featureString, _fsRepository, _conditionRepository);
            // Default conditions here are built with null system properties, unlike the rooftop
            // paths, which pass SystemProperties.
            unit.UnitConditions = unitFactory.CreateDefaultUnitConditions(unit.FsString, null);
            return unit;
        }

        public Unit CreateRZAUnitInstance(string featureString)
        {
            var fsObject = FeatureString.CreateInstance(featureString);
            // Takes the first default input for the model, or null when none exist, in which case
            // InitRoofTopSystemProperties only sets the feature string.
            var data = _performanceDAO.GetModelDefaultInputs(fsObject).FirstOrDefault();

            InitRoofTopSystemProperties(fsObject, data);

            // The last argument is true here even when no default input was found, whereas
            // CreateDefaultRZAtUnit passes whether data was supplied.
            var unit = UnitFactory.CreateDefaultRZAUnit(fsObject, SystemProperties, true);
            // Attaches the service's SystemProperties to the returned unit.
            unit.Sp = SystemProperties;
            return unit;
        }

        public Unit CreateDefaultUnit(string gen) => UnitFactory.CreateDefaultUnitFromGen(gen);

        public Unit CreateDefaultRZAtUnit(FeatureString fsObject, ModelDefaultInput data = null)
        {
            InitRoofTopSystemProperties(fsObject, data);
            return UnitFactory.CreateDefaultRZAUnit(fsObject, SystemProperties, data != null);
        }

        /// <summary>
        /// Returns the shared SystemProperties after setting its FeatureString, which is set on
        /// every call, with or without defaults.
        /// </summary>
        public SystemProperties InitRoofTopSystemProperties(FeatureString fsObject, ModelDefaultInput data = null)
        {
            if (data != null)
            {
                PlatformMapping.UpdateFromDefaults(SystemProperties, fsObject, data);
            }
            SystemProperties.FeatureString = fsObject;
            return SystemProperties;
        }

        public void SaveUnit(Unit unit)
        {
            UnitServices.Save(unit);
        }

        private IEnumerable<MdOptionGroup> _optionGroupData;

        /// <summary>
        /// Option groups are loaded from UnitServices once per instance and cached, and each call
        /// returns a new list holding only groups with a non-blank description.
        /// </summary>
        public IEnumerable<MdOptionGroup> GetOptionDescription(int? optionGroupId = null)
        {
            if (_optionGroupData == null)
                _optionGroupData = UnitServices.GetOptionGroupData();

            return _optionGroupData.Where(og => !string.IsNullOrWhiteSpace(og.Description)).ToList();
        }

        public decimal GetControlPrice(FeatureString fsString)
        {
            return UnitServices.GetControlPricing(fsString);
        }

        public decimal GetWshpPricing(short orderQty, decimal spaPrice, WSHPFeatureString fs)
        {
            return UnitServices.GetWshpPricing(orderQty, spaPrice, fs);
        }

        public decimal GetWshpPricing(Unit unit)
        {
            return UnitServices.GetWshpPricing(unit);
        }

        public decimal GetWshpPricingbyFeatureValueString(FeatureEditorModel model, FeatureStringValues featureStringValues)
        {
            return UnitServices.GetWshpPricingbyFeatureValueString(model.Unit, featureStringValues);
        }

        public void UpdatePricing(FeatureString fs, long unitId, short orderQty)
        {
            // The as cast turns a feature string of any other type into null before it reaches
            // UnitServices.
            UnitServices.UpdateWshpUnitPricing(fs as WSHPFeatureString, unitId, orderQty);
        }

        public void UpdatePricing(Unit unit)
        {
            UnitServices.UpdateChillerUnitPricing(unit);
        }

        public IEnumerable<string> GetConditionedCategory(FeatureStringType fsType, ConditionedCategoryType fsCondType)
        {
            return UnitServices.GetConditionedCategory(fsType, fsCondType);
        }

        /// <summary>
        /// Never returns false: a failure inside UnitServices comes back to the caller as the
        /// thrown exception.
        /// </summary>
        public bool UpdateUnitBy(List<MultiplierItem> items)
        {
            try
            {
                UnitServices.UpdateUnitBy(items.ToArray());

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public UnitConditions GetDefaultUnitCondition(FeatureString unitFsString, ModelDefaultInput defaultInput)
        {
            InitRoofTopSystemProperties(unitFsString, defaultInput);
            return UnitFactory.CreateDefaultUnitConditions(unitFsString, SystemProperties);
        }

        public string[] GetRooftop2FanFactorValues(FanOutputData fod)
        {
            // Any FanDamper value other than exactly "No", null included, counts as having a
            // damper.
            return GetRooftop2FanFactorValues(fod.FanQty, fod.VFDQty, fod.IsFullWidthFan, fod.FanDamper != "No");
        }

        /// <summary>
        /// Returns damper, width and fans-per-VFD as strings. If the fans cannot be spread evenly
        /// over the VFDs, or more than four fans would share one, each fan gets its own VFD. For
        /// example 6 fans and 4 VFDs gives 6 % 4 = 2, so vfdQty becomes 6 and the ratio is "1".
        /// With 8 fans and 2 VFDs the ratio stays "4", 10 fans and 2 VFDs becomes "1", and 0 VFDs
        /// gives "0".
        /// </summary>
        public string[] GetRooftop2FanFactorValues(int fanQty, int vfdQty, bool fullWidth, bool hasDamper)
        {
            if (vfdQty > 0)
            {
                if (fanQty % vfdQty != 0 || fanQty / vfdQty > 4)
                    vfdQty = fanQty;
            }

            var result = new string[]
            {
                hasDamper ? "Yes" : "No",
                fullWidth ? "Full" : "Narrow",
                vfdQty == 0 ? "0" : (fanQty / vfdQty).ToString()
            };

            return result;
        }

        public async Task<Mach1OrderModel> ValidateOrderAsync(Mach1OrderModel model)
        {
            // Loads the stored order transfer for the model's order, which is trimmed by
            // GetMach1OrderTransfer before it is sent.
            var validatingOrder = OrderServices.GetOrderTransferBy(model.OrderGuid, null);

            // The continuation turns the platform response into either an exception or the updated
            // model that the caller passed in.
            return await PlatformService.Instance.ValidateOrderAsync(new OrderService.OrderUploadRequest
            {
                OrderTransfer = GetMach1OrderTransfer(validatingOrder)
            }).ContinueWith<Mach1OrderModel>(rs =>
            {
                if (rs.IsFaulted)
                {
                    // A faulted call is rethrown as a plain exception carrying only the innermost
                    // exception's message.
                    throw new Exception(rs.Exception.ToInnerException().Message);
                }

                if (rs.IsCompleted)
                {
                    if (!rs.Result.IsValid)
                    {
                        if (!rs.Result.IsUserAuthorized)
                        {
                            // An unauthorized response is passed to the synchronization service
                            // first, and then this marker message is thrown.
                            SynchronizationServices.HandleServerResponse(rs.Result);

                            throw new Exception(">>>EXPIRED>>>");
                        }

                        if (rs.Result.ErrorMessages.Any(e => e.Contains("Order was not uploaded")))//it does not exist on Cloud yet
                        {
                            // The upload is started without being awaited, so the exception below
                            // reaches the user at once while the upload runs on.
                            SynchronizationServices
                                .ProcessUploadingOrderTransferAsync(model.OrderGuid, true)
                                .ConfigureAwait(false);
                            throw new Exception("Your order was not on cloud yet! \r\n" +
                                                "ECAT is uploading your order to cloud now, \r\n" +
                                                "then you can try it again.");
                        }

                        // Any other rejection is thrown with all platform error messages joined by
                        // CRLF.
                        throw new Exception(string.Join("\r\n", rs.Result.ErrorMessages));
                    }

                    // Only a valid response reaches this point; the platform's eligibility flags
                    // and notes are copied onto the model.
                    model.IsCreditEligible = rs.Result.IsCreditEligible;
                    model.IsRepEligible = rs.Result.IsRepEligible;
                    model.IsMaxCountEligible = rs.Result.IsMaxCountEligible;
                    model.IsPartEligible = rs.Result.IsPartEligible;
                    model.IsScheduleEligible = rs.Result.IsScheduleEligible;
                    model.IsOrderEligible = rs.Result.IsOrderEligible;
                    model.Notes = rs.Result.Notes;

                    if (rs.Result.Details != null)
                        rs.Result.Details.Update(x =>
                        {
                            // Response details are matched to model details by comparing the
                            // GUID's string form with the response Id, and response details with
                            // no match are ignored.
                            var detail =
                                model.Details.FirstOrDefault(m =>
                                { return string.Equals(m.OrdDetailGuid.ToString(), x.Id); });

                            if (detail != null)
                            {
                                ApplyMach1Multiplier(detail, x.MultiplierInfo);
                                // A missing date or DateTime.MinValue is shown as "N/A".
                                detail.StartDate = (x.StartDate == null || x.StartDate == default(DateTime)) ? "N/A" : x.StartDate.Value.ToShortDateString();
                                detail.EndDate = (x.EndDate == null || x.EndDate == default(DateTime)) ? "N/A" : x.EndDate.Value.ToShortDateString();
                                detail.QtyOnHand = (int)x.QtyOnHand.Value;
                                detail.Status = x.IsPassed ? "Passed" : "failed";
                                detail.Note = x.Note;
                                // Must come after ApplyMach1Multiplier, because the net price uses
                                // the multiplier it has just set.
                                detail.NetPrice = detail.ListPrice * detail.Multiplier;
                                detail.ExpectedShipDate = x.ExpectedShipDate == default(DateTime) ? "N/A" : x.ExpectedShipDate.ToShortDateString();
                            }
                        });
                }

                return model;
            }, Task.Factory.FromCurrentWorkingThread());
        }

        private void ApplyMach1Multiplier(Mach1OrderDetail mod, string multiplierInfo)
        {
            // multiplierInfo holds the multiplier and the markup separated by '*'; for example
            // "0.5*0.1" sets Multiplier to 0.5 and Mach1Markup to 0.1.
            var infoItems = multiplierInfo.Split('*');
            var multiplier = ExObject.To<decimal>(infoItems.ValueAt(0));
            var mach1Markup = ExObject.To<decimal>(infoItems.ValueAt(1));

            mod.Multiplier = multiplier;
            mod.Mach1Markup = mach1Markup;
        }

        /// <summary>
        /// Combines both parts as multiplier × (markup + 1); for example "0.5*0.1" gives 0.5 × 1.1
        /// = 0.55.
        /// </summary>
        private decimal GetPremMultiplier(string multiplierInfo)
        {
            var infoItems = multiplierInfo.Split('*');
            var multiplier = ExObject.To<decimal>(infoItems.ValueAt(0));
            var mach1Markup = ExObject.To<decimal>(infoItems.ValueAt(1));

            return multiplier * (mach1Markup + 1);
        }

        private OrderService.OrderTransfer GetMach1OrderTransfer(OrderService.OrderTransfer validatingOrder)
        {
            //removed Crate detail
            validatingOrder.OrderDetails = validatingOrder.OrderDetails?.Where(od => od.PartNo != "@CRATING" && !od.IsRecycled && !od.IsDeleted).ToArray();
            // The child collections are trimmed to the details kept on the line above, so this
            // must run after that filter.
            validatingOrder.OrderDetailTags = validatingOrder.OrderDetailTags?.Where(x => validatingOrder.OrderDetails.Any(od => od.OrderDetailGUID == x.OrderDetailGUID)).ToArray();
            validatingOrder.SpecialInfos = validatingOrder.SpecialInfos?.Where(x => validatingOrder.OrderDetails.Any(od => od.OrderDetailGUID == x.OrderDetailGUID)).ToArray();
            validatingOrder.CelModuleDetails = validatingOrder.CelModuleDetails?.Where(x => validatingOrder.OrderDetails.Any(od => od.OrderDetailGUID == x.OrderDetailGUID)).ToArray();
            validatingOrder.M3ModuleDetails = validatingOrder.M3ModuleDetails?.Where(x => validatingOrder.OrderDetails.Any(od => od.OrderDetailGUID == x.OrderDetailGUID)).ToArray();

            return validatingOrder;
        }

        /// <summary>
        /// Unlike ValidateOrderAsync, the order transfer is sent as loaded, without the crating and
        /// deleted-detail filtering.
        /// </summary>
        public async Task<OrderService.OrderSubmitResult> SubmitOrderAsync(Mach1OrderModel model)
        {
            return await PlatformService.Instance.SubmitOrderAsync(new OrderService.OrderUploadRequest
            {
                OrderTransfer = OrderServices.GetOrderTransferBy(model.OrderGuid)
            });
        }

        /// <summary>
        /// Every validator error becomes an Error issue keyed by its property path; an empty list
        /// means the job passed.
        /// </summary>
        public List<ValidationIssue> PreMainframeValidation(Job jobModel)
        {
            var issues = new List<ValidationIssue>();
            var modelValidator = new JobValidator();

            ValidationResult result = modelValidator.Validate(jobModel);

            issues.AddRange(result.Errors.Select(e => new ValidationIssue
            {
                Code = e.PropertyName,
                Name = GetNameFriendly(e.PropertyName),
                Description = e.ErrorMessage,
                IssueType = ValidationIssueType.Error
            }).ToList());

            return issues;
        }

        /// <summary>
        /// Keeps the first two dot-separated segments with brackets removed; for example
        /// "Units[0].Tag" becomes "Units0 Tag".
        /// </summary>
        private string GetNameFriendly(String propertyName)
        {
            IEnumerable<string> splitted = propertyName.Split('.').Select(x => x.Replace("[", string.Empty).Replace("]", string.Empty));

            return $"{splitted.ValueAt(0)} {splitted.ValueAt(1)}";
        }

        /// <summary>
        /// Follows the same defaults path as CreateRZAUnitInstance but returns only the conditions,
        /// with a new VariableCapacityCompressor in place of whatever the factory set.
        /// </summary>
        public UnitConditions CreateDefaultRZAUnitCondition(FeatureString fs)
        {
            var data = _performanceDAO.GetModelDefaultInputs(fs).FirstOrDefault();

            InitRoofTopSystemProperties(fs, data);
            var conditons = UnitFactory.CreateDefaultUnitConditions(fs, SystemProperties);
            conditons.VariableCapacityCompressor = new VariableCapacityCompressor();
            return conditons;
        }

        public IEnumerable<FeatureCodeMatrix> GetMatrixForFeatureString(FeatureString featureString)
        {
            var result = new List<FeatureCodeMatrix>();
            // Single quotes in the FsType value are doubled so the value stays inside the SQL
            // string literal.
            var dt = DataServices.ReadSqliteData($"select * from UnitfeatureMatrix where FsType = '{Convert.ToString(featureString.GetFSType).Replace("'", "''")}'").Rows.Cast<DataRow>();

            foreach (var row in dt)
            {
                var condString = row["ConditionString"].ToString();

                // A blank condition applies the row to every feature string; otherwise the row is
                // skipped unless the feature string meets the condition.
                if (!string.IsNullOrWhiteSpace(condString))  //conditional value
                {
                    if (featureString.MeetsCondition(condString) == false)
                        continue;
                }

                var featureCode = row["FeatureCode"].ToString();
                var featureValue = row["FeatureValue"].ToString();

                var fmx = new FeatureValueMatrix() { FeatureValue = featureValue };

                var componentString = row["Components"].ToString();
                // Components are stored as comma-separated name=value pairs, for example "a=1,
                // b=2", and names and values are trimmed before they are added.
                var components = componentString.Split(',');

                foreach (var component in components)
                {
                    var key = component.Split('=');
                    fmx.Components.Add(key[0].Trim(), key[1].Trim());
                }

                // Rows are grouped by feature code, and groups keep the order in which their codes
                // first appear in the table.
                var codeMatrix = result.FirstOrDefault(m => m.FeatureCode == featureCode);
                if (codeMatrix == null)
                {
                    codeMatrix = new FeatureCodeMatrix() { FeatureCode = featureCode };
                    result.Add(codeMatrix);
                }

                codeMatrix.FeatureValues.Add(fmx);
            }

            return result;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns only the validator's error messages; an empty list means the credit info passed.
        /// </summary>
        public List<string> ValidateCreditInfo(CreditInfo creditInfo)
        {
            var validator = new CreditInfoValidator();
            var results = validator.Validate(creditInfo);
            var messages = results.Errors.Select(x => x.ErrorMessage).ToList();

            return messages;
        }

        /// <summary>
        /// Uses the same JobValidator as PreMainframeValidation but returns only the messages,
        /// without property names.
        /// </summary>
        public List<string> ValidateJobInfo(Job job)
        {
            var validator = new JobValidator();
            var results = validator.Validate(job);
            var messages = results.Errors.Select(x => x.ErrorMessage).ToList();

            return messages;
        }
    }
}
