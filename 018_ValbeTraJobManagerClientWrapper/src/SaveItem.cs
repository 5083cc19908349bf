/*
 * Holds one saved unit's tag, quantity, price, version, raw data blobs and option flags behind
 * ISaveItem, with a blank instance and on-demand parsing of its performance bytes.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeTra.Interface;
using Google.Protobuf;

namespace ValbeTra.JobManagerClientWrapper;

public record SaveItem(
    string unitTag,
    int unitQuantity,
    double unitListPrice,
    string winTADSVersion,
    byte[] wintadsData,
    bool unitSelected,
    byte[] performanceData,
    bool electricalSelected,
    bool hasFan
    )
    : ISaveItem
{
    /// <summary>
    /// Each property starts from its constructor argument, but the record keeps its positional
    /// properties too, so setting these leaves those unchanged.
    /// </summary>
    public string UnitTag { get; set; } = unitTag;
    public int UnitQuantity { get; set; } = unitQuantity;
    public double UnitListPrice { get; set; } = unitListPrice;
    public string WinTADSVersion { get; set; } = winTADSVersion;
    /// <summary>
    /// The array itself is stored, not copied, and as a fixed-size list it throws on Add or Remove.
    /// </summary>
    public IList<byte> WintadsData { get; set; } = wintadsData;
    public bool UnitSelected { get; set; } = unitSelected;
    public IList<byte> PerformanceData { get; set; } = performanceData;
    public bool ElectricalSelected { get; set; } = electricalSelected;
    public bool HasFan { get; set; } = hasFan;

    public static ISaveItem Empty()
    {
        return new SaveItem("", 0, 0, "", [], false, [], false, false);
    }

    public IPerformanceData GetPerformanceData()
    {
        var pdr = new PerformanceDataReader();
        // ToArray builds a fresh array on each call.
        return pdr.GetPerformanceData(PerformanceData.ToArray());
    }
}
