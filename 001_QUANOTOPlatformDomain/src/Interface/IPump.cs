/*
 * A pump selection whose identity, quantity, data set, feature codes and error code are settable,
 * while OperatingPoint is read-only and IsValid is a method whose check is left to implementers.
 */
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Domain.Interface
{
    public interface IPump
    {
        IPumpDataSet SourceDataFanSinglePump { get; set; }
        IPumpPoint OperatingPoint { get; }
        int Quantity { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        double RpmMax { get; set; }
        bool IsValid();
        PumpErrorCode ErrorCode { get; set; }
        string FeatureCode1 { get; set; }
        string FeatureValue1 { get; set; }
        string FeatureCode2 { get; set; }
        string FeatureValue2 { get; set; }
    }
}
