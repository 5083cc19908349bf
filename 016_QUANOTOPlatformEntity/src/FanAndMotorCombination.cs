/*
 * Holds a flat, unmapped record that pairs one fan with a motor name, a feature code and value,
 * and a fan count.
 */
namespace QUANOTO.Platform.Entity
{
    public class FanAndMotorCombination
    {
        public int FanID { get; set; }
        public string FanName { get; set; }
        public string PairedMotorName { get; set; }
        public string FanSizeFeatureMatrixFeatureCode { get; set; }
        public string FanSizeFeatureMatrixFeatureValue { get; set; }
        public int FanQuantity { get; set; }
    }
}
