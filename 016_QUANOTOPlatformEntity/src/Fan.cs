using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
	/// <summary>
	/// A Fan is a component that allows air to pass over a coil that allows energy to transfer in or out of an air stream.
	/// </summary>
	[Table("Fan")]
	public class Fan
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the fan identifier.
		/// </summary>
		/// <value>
		/// The fan identifier.
		/// </value>
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public int FanID { get; set; }

		/// <summary>
		/// Gets or sets the name of the fan.
		/// </summary>
		/// <value>
		/// The name of the fan.
		/// </value>
		[Required]
		[StringLength(50)]
		public string FanName { get; set; }

		/// <summary>
		/// Gets or sets the description of the fan.
		/// </summary>
		/// <value>
		/// The description of the fan.
		/// </value>
		[StringLength(250)]
		public string Description { get; set; }

        /// <summary>
        /// Additional internal notes to describe this part
        /// </summary>
        [StringLength(250)]
        public string Notes { get; set; }

		/// <summary>
		/// Gets or sets the RPM test (for FSCurve).
		/// </summary>
		/// <value>
		/// The RPM test.
		/// </value>
		public double? RPMTest { get; set; }

		/// <summary>
		/// Gets or sets the diameter.
		/// </summary>
		/// <value>
		/// The diameter.
		/// </value>
		public double? Diameter { get; set; }

		/// <summary>
		/// Gets or sets the width.
		/// </summary>
		/// <value>
		/// The width.
		/// </value>
		public double? Width { get; set; }

		/// <summary>
		/// Gets or sets the pitch.
		/// </summary>
		/// <value>
		/// The pitch.
		/// </value>
		public double? Pitch { get; set; }

		/// <summary>
		/// Gets or sets the RPM max (for FSCurve)
		/// </summary>
		/// <value>
		/// The RPM max.
		/// </value>
		public double? RPMMax { get; set; }

		/// <summary>
		/// Gets or sets the SPB ase max (for FSCurve)
		/// </summary>
		/// <value>
		/// The SPB ase max.
		/// </value>
		public double? SPBaseMax { get; set; }

		/// <summary>
		/// Gets or sets the fan style.
		/// </summary>
		/// <value>
		/// The fan style.
		/// </value>
		[StringLength(50)]
		public string FanStyle { get; set; }

		/// <summary>
		/// Gets or sets the blade quantity.
		/// </summary>
		/// <value>
		/// The blade quantity.
		/// </value>
		public int? BladeQuantity { get; set; }

		/// <summary>
		/// Gets or sets the WR2.
		/// </summary>
		/// <value>
		/// The WR2.
		/// </value>
		public double? WR2 { get; set; }

		/// <summary>
		/// Gets or sets the weight.
		/// </summary>
		/// <value>
		/// The weight.
		/// </value>
		public double? Weight { get; set; }

		/// <summary>
		/// Gets or sets the area of the inlet of the fan.
		/// </summary>
		/// <value>
		/// The inlet area.
		/// </value>
		public double? InletArea { get; set; }

		/// <summary>
		/// Gets or sets the area of the outlet of the fan.
		/// </summary>
		/// <value>
		/// The outlet area.
		/// </value>
		public double? OutletArea { get; set; }

		/// <summary>
		/// Gets or sets if this is a fan and motor combination. (for the fscurve)
		/// </summary>
		/// <value>
		///   <c>true</c> if [is fan motor combination curve]; otherwise, <c>false</c>.
		/// </value>
		public bool IsFanMotorCombinationCurve { get; set; }
        
		/// <summary>
		/// Gets or sets the name of the paired motor. (for the fscurve)
		/// </summary>
		/// <value>
		/// The name of the paired motor.
		/// </value>
		[StringLength(50)]
		public string PairedMotorName { get; set; }
        
		/// <summary>
		/// Gets or sets the available fan bands (for the fscurve)
		/// </summary>
		/// <value>
		/// The available fan bands.
		/// </value>
		[StringLength(50)]
		public string AvailableFanBands { get; set; }
        
        #endregion

        #region Navigational Properties

		/// <summary>
		/// Gets or sets the fan datas. (for the fscurve)
		/// </summary>
		/// <value>
		/// The fan datas.
		/// </value>
		public virtual ICollection<FanDataDefinition> FanDatas { get; set; }

 		#endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Fan"/> class.
        /// </summary>
        public Fan()
        {
            // The collection starts empty so callers can add FanData rows to a new Fan without a
            // null check. Entity Framework can still replace it when it loads the navigation
            // property, and because the property is virtual it may be lazily loaded from the
            // database on first access. Being a HashSet, it treats the same FanData instance as
            // one member, so adding it twice stores it once. Replacing the collection through the
            // setter drops this guarantee, since the setter accepts null. The key, FanID, is
            // marked DatabaseGeneratedOption.None, so the database never assigns it and the caller
            // must set a unique value before saving. Of the text columns, only FanName is
            // required, and it is limited to 50 characters.
            FanDatas = new HashSet<FanDataDefinition>();
        }

        #endregion

    }
}
