using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUANOTO.FeatureStrings;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// One pipe, valve or fitting of a piping loop.
    /// </summary>
    public class PipingComponent
    {
        public string Name { get; set; }
        public double Diameter_Nominal { get; set; }
        public int Quantity { get; set; } = 1;
        public decimal Price { get; set; }
    }

    /// <summary>
    /// One loop of a piping package: its components in series and in parallel, its total fluid
    /// pressure drop and the weights of the piping and of the water it holds.
    /// </summary>
    public class PipingLoop
    {
        public List<PipingComponent> PipingComponents_Series { get; set; } = new List<PipingComponent>();
        public List<PipingComponent> PipingComponents_Parallel { get; set; } = new List<PipingComponent>();
        public double PD_Total_psi { get; set; }
        public double Weight { get; set; }
        public double Weight_Water { get; set; }
    }

    /// <summary>
    /// A chiller's piping package: the primary loop (loop A) and the secondary loop.
    /// </summary>
    public class PipingPackage
    {
        public PipingPackage()
        {
        }

        /// <summary>
        /// The package for a feature string. The older rating engine's selection of the package's
        /// components from the catalogue is not in the tree: both loops start empty.
        /// </summary>
        public PipingPackage(FeatureString fs, IDbConnection connection)
        {
            FeatureString = fs;
        }

        public FeatureString FeatureString { get; }
        public PipingLoop PrimaryLoop { get; set; } = new PipingLoop();
        public PipingLoop SecondaryLoop { get; set; } = new PipingLoop();

        /// <summary>
        /// The list price of every component of both loops, each times its quantity.
        /// </summary>
        public decimal CalculateListPrice()
        {
            return new[] { PrimaryLoop, SecondaryLoop }
                .SelectMany(loop => loop.PipingComponents_Series.Concat(loop.PipingComponents_Parallel))
                .Sum(component => component.Price * component.Quantity);
        }
    }
}
