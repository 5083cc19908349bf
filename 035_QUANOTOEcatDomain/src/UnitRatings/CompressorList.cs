using System;
using System.Collections.Generic;
using QUANOTO.Domain.Interfaces;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// The compressors of a DX package (each one a QUANOTO.Domain.Interfaces.ICompressor, such as
    /// QUANOTO.Domain.Objects.Compressor).
    /// </summary>
    public interface ICompressorList : IList<ICompressor>
    {
        void ForEach(Action<ICompressor> action);
    }

    public class CompressorList : List<ICompressor>, ICompressorList
    {
    }
}
