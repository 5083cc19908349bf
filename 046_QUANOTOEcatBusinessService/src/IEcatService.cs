using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.SystemPerformance;
namespace QUANOTO.Ecat.BusinessService
{
    using QUANOTO.Ecat.Domain.Enums;
    using QUANOTO.Ecat.Domain.Interfaces;
    using QUANOTO.Ecat.Domain.Model;
    using QUANOTO.Ecat.Orders.Data.OrderService;
    using QUANOTO.Ecat.Orders.Models.FeatureEditor;
    using QUANOTO.Ecat.Orders.Objects;
    using QUANOTO.FeatureStrings;
    using QUANOTO.Platform.Entity;
    using Domain.Model;
    using System.Threading.Tasks;
    using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
    using CreditInfo = QUANOTO.Ecat.Orders.Objects.CreditInfo;
    using MultiplierItem = QUANOTO.Ecat.Orders.Data.MultiplierItem;
    using Unit = QUANOTO.Ecat.Domain.Objects.Unit;

    /// <summary>
    /// ECAT service travels between WebUI and WinForms
    /// </summary>
    public interface IEcatService
    {
        /// <summary>
        /// Gets or sets the parameters used in performance calculation of Rooftop.
        /// </summary>
        SystemProperties SystemProperties { get; set; }

        /// <summary>
        /// Initializes new SystemProperties for RoofTop.
        /// </summary>
        /// <param name="fsObject">FeatureString object</param>
        /// <param name="data">ModelDefaultInput object contains default value related to input.</param>
        /// <returns>SystemProperties object</returns>
        SystemProperties InitRoofTopSystemProperties(FeatureString fsObject, ModelDefaultInput data);

        /// <summary>
        /// Gets the unit factory.
        /// </summary>
        IUnitFactory UnitFactory { get; }

        /// <summary>
        /// Creates a new Unit object.
        /// </summary>
        /// <param name="featureString">FeatureString</param>
        /// <returns>Unit object</returns>
        Unit CreateUnit(string featureString);

        /// <summary>
        ///  Creates default RZ Unit
        /// </summary>
        /// <returns> Default new Unit</returns>
        Unit CreateDefaultRZAtUnit(FeatureString fsObject, ModelDefaultInput data = null);


        /// <summary>
        /// Executes all pre-mainframe validations, including price, feature setting, rules and operating conditions
        /// </summary>
        List<QUANOTO.Ecat.Orders.Data.RepService.ValidationIssue> PreMainframeValidation(Job jobModel);

        /// <summary>
        ///  Creates default Unit by gen
        /// </summary>
        Unit CreateDefaultUnit(string gen);

        /// <summary>
        /// Saves the Unit object.
        /// </summary>
        /// <param name="unit">Unit that should be saved</param>
        void SaveUnit(Unit unit);

        /// <summary>
        ///  Gets the option description.
        /// </summary>
        /// <param name="optionGroupId">Group id of the input feature.</param>
        /// <returns>MdOptionGroup object</returns>
        IEnumerable<MdOptionGroup> GetOptionDescription(int? optionGroupId = null);

        /// <summary>
        /// Gets the control price.
        /// </summary>
        /// <param name="fsString">FeatureString</param>
        /// <returns>Control price</returns>
        decimal GetControlPrice(FeatureString fsString);

        /// <summary>
        /// Gets the cost of WSHP.
        /// </summary>
        /// <param name="orderQty">Order Quantity</param>
        /// <param name="spaPrice">Total specified price</param>
        /// <param name="fs">Unit FeatString</param>
        /// <returns>Cost of WSHP</returns>
        decimal GetWshpPricing(short orderQty, decimal spaPrice, WSHPFeatureString fs);

        /// <summary>
        /// Gets the cost for WSHP unit.
        /// </summary>
        /// <param name="unit">Unit to get</param>
        /// <returns>The unit cost.</returns>
        decimal GetWshpPricing(Unit unit);

        /// <summary>
        /// Gets the cost for WSHP unit with Feature Value.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="featureStringValues">The feature string values.</param>
        decimal GetWshpPricingbyFeatureValueString(FeatureEditorModel model, FeatureStringValues featureStringValues);

        /// <summary>
        /// Updates the unit cost and total unit cost in WSHP unit.
        /// </summary>
        /// <param name="fs">FeatureString</param>
        /// <param name="unitId">Unit ID</param>
        /// <param name="orderQty">Order Quantity</param>
        void UpdatePricing(FeatureString fs, long unitId, short orderQty);

        /// <summary>
        /// Updates the unit cost and total unit cost.
        /// </summary>
        /// <param name="unit">Unit</param>
        void UpdatePricing(Unit unit);

        /// <summary>
        /// Gets the conditioned category.
        /// </summary>
        /// <param name="fsType">Feature string type</param>
        /// <param name="fsCondType">Type for conditioned category</param>
        /// <returns>The category</returns>
        IEnumerable<string> GetConditionedCategory(FeatureStringType fsType, ConditionedCategoryType fsCondType);

        /// <summary>
        /// Updates the unit list.
        /// </summary>
        /// <param name="items">Items to update</param>
        /// <returns>Whether the opration is success</returns>
        bool UpdateUnitBy(List<MultiplierItem> items);

        /// <summary>
        /// Creates a new RZA compatible unit instance.
        /// </summary>
        /// <param name="productDescription">Product description</param>
        /// <returns>New RZA compatible unit</returns>
        Unit CreateRZAUnitInstance(string productDescription);

        /// <summary>
        /// Gets the default unit condition.
        /// </summary>
        /// <param name="unitFsString">Unit feature string</param>
        /// <param name="defaultInput">The default input</param>
        /// <returns>Unit Conditions object</returns>
        UnitConditions GetDefaultUnitCondition(FeatureString unitFsString, ModelDefaultInput defaultInput);

        /// <summary>
        /// Gets the rooftop2 fan factor values.
        /// </summary>
        /// <param name="fanQty">Fan quantity</param>
        /// <param name="vfdQty">VFD quantity</param>
        /// <param name="fullWidth">Whether is a full width unit</param>
        /// <param name="hasDamper">Whether has damper</param>
        /// <returns>Factor values</returns>
        string[] GetRooftop2FanFactorValues(int fanQty, int vfdQty, bool fullWidth, bool hasDamper);

        /// <summary>
        /// Gets the rooftop2 fan factor values.
        /// </summary>
        /// <param name="fod">Fan output data</param>
        /// <returns>Factor values</returns>
        string[] GetRooftop2FanFactorValues(FanOutputData fod);

        /// <summary>
        /// Returns the feature code matrix rows for the given feature string as a lazy sequence, so
        /// callers that enumerate it twice may run the lookup twice.
        /// </summary>
        IEnumerable<FeatureCodeMatrix> GetMatrixForFeatureString(FeatureString featureString);

        /// <summary>
        /// Executes all pre-order(cutom data) validations and return warnings and/or errors.
        /// </summary>
        Task<Mach1OrderModel> ValidateOrderAsync(Mach1OrderModel model);

        /// <summary>
        /// Submits the order asynchronously; callers should await it and inspect the returned
        /// result rather than assume success once the task completes.
        /// </summary>
        Task<OrderSubmitResult> SubmitOrderAsync(Mach1OrderModel model);

        /// <summary>
        /// Creates a default RZA unit condition
        /// </summary>
        UnitConditions CreateDefaultRZAUnitCondition(FeatureString fs);

        /// <summary>
        ///   Validates the credit information.
        /// </summary>
        /// <returns>List of error message</returns>
        List<string> ValidateCreditInfo(CreditInfo creditInfo);

        /// <summary>
        ///   Validates the job information.
        /// </summary>
        List<string> ValidateJobInfo(Job job);
    }
}
