/*
 * Copies one weight definition record into mostly read-only fields. A missing weight or CG
 * coordinate becomes NaN, a missing weight lookup becomes Unknown and a missing description
 * becomes empty. Weight and Moment stay writable.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Drawing
{
    internal class WeightDetail
    {
        internal readonly string BlockType;
        internal readonly string Description;
        internal readonly int Id;
        internal double Weight;
        internal readonly Domain.WeightType WeightLookup;
        internal readonly Point3D Cg;
        internal Point3D Moment;
        internal readonly bool OperatingOnly;

        internal WeightDetail(WeightDefinition data)
        {
            Id = data.Id;
            BlockType = data.BlockType;
            // Each coordinate falls back to NaN on its own, so a CG can be partly known.
            Cg = new Point3D(data.CGX_in.GetValueOrDefault(double.NaN), data.CGY_in.GetValueOrDefault(double.NaN), data.CGZ_in.GetValueOrDefault(double.NaN));
            // Moment starts as the default Point3D rather than being derived from the weight and
            // CG.
            Moment = default;
            Description = data.Description ?? string.Empty;
            OperatingOnly = data.OperatingOnly;
            Weight = data.Weight.GetValueOrDefault(double.NaN);
            WeightLookup = data.WeightLookup.GetValueOrDefault(Domain.WeightType.Unknown);
        }

        public override string ToString() =>
            $"BlockType: {BlockType}, Description: {Description}, WeightLookup: {WeightLookup}, Weight: {Weight:0.#}";
    }
}
