namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// The characters a feature string may hold when it is written in dashed groups, such as
    /// "RN-015-3-0-BA02-000:0000-000-DSG": the option letters and digits, the group dash and the
    /// colon that ends the base options.
    /// </summary>
    public static class FeatureStringChars
    {
        public const string DashedGroup = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890-:";
    }
}
