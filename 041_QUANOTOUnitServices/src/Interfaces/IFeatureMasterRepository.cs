/*
 * Contract for loading a feature string's option categories for a national account, repricing one
 * category against unit dimensions, and setting those dimensions.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Drawing;
using QUANOTO.Unit.Services.Models;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Interfaces;

public interface IFeatureMasterRepository {
    List<FeatureStringCategory> GetCategories(FeatureString fs, long natAcctId, bool getUnitDimensions = true);
    void RepriceCategoryOptions(FeatureString fs, FeatureStringCategory fsCat, UnitDimensions dimensions);
    void SetUnitDimensions(UnitDimensions dimensions);
}
