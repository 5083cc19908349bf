using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// A Compressor Injection sheet is based on A specific fan, vfd, motor, and fan blade angle, within A specific unit
    /// This will represent one sheet in the compressor injection curve spreadsheets
    /// </summary>
    [Table("CompressorInjection")]
    public class CompressorInjectionDefinition
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets the name of the comp model for this sheet.
        /// </summary>
        /// <value>
        /// The name of the comp model for this sheet.
        /// </value>
        [Required]
        [StringLength(50)]
        public string Model { get; set; }

        /// <summary>
        /// Gets or sets the name of the envlope group that this comp uses.
        /// </summary>
        /// <value>
        /// The name of the envlope group that this comp uses.
        /// </value>
        [Required]
        [StringLength(250)]
        public string EnvelopeGroupName { get; set; }

        /// <summary>
        /// Gets or sets the ODU CoolingHeatingHeatPump mode.
        /// </summary>
        /// <value>
        /// The ODU CoolingHeatingHeatPump mode.
        /// </value>
        [StringLength(50)]
        public string Mode { get; set; }

        #endregion

        #region Superheat and Subcool Value

        /// <summary>
        /// Gets or sets the superheat.
        /// </summary>
        /// <value>
        /// The superheat.
        /// </value>
        [Required]
        public double Superheat { get; set; }

        /// <summary>
        /// Gets or sets the subcool.
        /// </summary>
        /// <value>
        /// The subcool.
        /// </value>
        [Required]
        public double Subcool { get; set; }

        #endregion

        #region Pressure (Point) Data

        /// <summary>
        /// Gets or sets the p0 psia.
        /// </summary>
        /// <value>
        /// The p0 psia.
        /// </value>
        [Required]
        public double P0_psia { get; set; }

        /// <summary>
        /// Gets or sets the p1 psia.
        /// </summary>
        /// <value>
        /// The p1 psia.
        /// </value>
        [Required]
        public double P1_psia { get; set; }

        /// <summary>
        /// Gets or sets the p2 psia.
        /// </summary>
        /// <value>
        /// The p2 psia.
        /// </value>
        [Required]
        public double P2_psia { get; set; }

        /// <summary>
        /// Gets or sets the p3 psia.
        /// </summary>
        /// <value>
        /// The p3 psia.
        /// </value>
        [Required]
        public double P3_psia { get; set; }

        /// <summary>
        /// Gets or sets the p4 psia.
        /// </summary>
        /// <value>
        /// The p4 psia.
        /// </value>
        [Required]
        public double P4_psia { get; set; }

        /// <summary>
        /// Gets or sets the p5 psia.
        /// </summary>
        /// <value>
        /// The p5 psia.
        /// </value>
        [Required]
        public double P5_psia { get; set; }

        /// <summary>
        /// Gets or sets the p6 psia.
        /// </summary>
        /// <value>
        /// The p6 psia.
        /// </value>
        public double? P6_psia { get; set; }

        /// <summary>
        /// Gets or sets the p7 psia.
        /// </summary>
        /// <value>
        /// The p7 psia.
        /// </value>
        public double? P7_psia { get; set; }

        /// <summary>
        /// Gets or sets the p8 psia.
        /// </summary>
        /// <value>
        /// The p8 psia.
        /// </value>
        public double? P8_psia { get; set; }

        /// <summary>
        /// Gets or sets the p9 psia.
        /// </summary>
        /// <value>
        /// The p9 psia.
        /// </value>
        public double? P9_psia { get; set; }

        #endregion

        #region Mass Flowrate Data

        /// <summary>
        /// Gets or sets the mass flowrate msuct0.
        /// </summary>
        /// <value>
        /// The mase flowrat msuct0.
        /// </value>
        [Required]
        public double Msuct0_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct1.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct1.
        /// </value>
        [Required]
        public double Msuct1_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct2.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct2.
        /// </value>
        [Required]
        public double Msuct2_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct3.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct3.
        /// </value>
        [Required]
        public double Msuct3_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct4.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct4.
        /// </value>
        [Required]
        public double Msuct4_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct5.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct5.
        /// </value>
        public double? Msuct5_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct6.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct6.
        /// </value>
        public double? Msuct6_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct7.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct7.
        /// </value>
        public double? Msuct7_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct8.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct8.
        /// </value>
        public double? Msuct8_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate msuct9.
        /// </summary>
        /// <value>
        /// The mass flowrat msuct9.
        /// </value>
        public double? Msuct9_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj0.
        /// </summary>
        /// <value>
        /// The mass flowrat minj0.
        /// </value>
        [Required]
        public double Minj0_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj1.
        /// </summary>
        /// <value>
        /// The mass flowrat minj1.
        /// </value>
        [Required]
        public double Minj1_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj2.
        /// </summary>
        /// <value>
        /// The mass flowrat minj2.
        /// </value>
        [Required]
        public double Minj2_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj3.
        /// </summary>
        /// <value>
        /// The mass flowrat minj3.
        /// </value>
        public double? Minj3_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj4.
        /// </summary>
        /// <value>
        /// The mass flowrat minj4.
        /// </value>
        public double? Minj4_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj5.
        /// </summary>
        /// <value>
        /// The mass flowrat minj5.
        /// </value>
        public double? Minj5_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj6.
        /// </summary>
        /// <value>
        /// The mass flowrat minj6.
        /// </value>
        public double? Minj6_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj7.
        /// </summary>
        /// <value>
        /// The mass flowrat minj7.
        /// </value>
        public double? Minj7_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj8.
        /// </summary>
        /// <value>
        /// The mass flowrat minj8.
        /// </value>
        public double? Minj8_lbmHR { get; set; }

        /// <summary>
        /// Gets or sets the mass flowrate minj9.
        /// </summary>
        /// <value>
        /// The mass flowrat minj9.
        /// </value>
        public double? Minj9_lbmHR { get; set; }

        #endregion

        #region Power And Heat Transfer Data

        /// <summary>
        /// Gets or sets the power0_ w.
        /// </summary>
        /// <value>
        /// The power0_ w.
        /// </value>
        [Required]
        public double Power0_W { get; set; }

        /// <summary>
        /// Gets or sets the power1_ w.
        /// </summary>
        /// <value>
        /// The power1_ w.
        /// </value>
        [Required]
        public double Power1_W { get; set; }

        /// <summary>
        /// Gets or sets the power2_ w.
        /// </summary>
        /// <value>
        /// The power2_ w.
        /// </value>
        [Required]
        public double Power2_W { get; set; }

        /// <summary>
        /// Gets or sets the power3_ w.
        /// </summary>
        /// <value>
        /// The power3_ w.
        /// </value>
        [Required]
        public double Power3_W { get; set; }

        /// <summary>
        /// Gets or sets the power4_ w.
        /// </summary>
        /// <value>
        /// The power4_ w.
        /// </value>
        [Required]
        public double Power4_W { get; set; }

        /// <summary>
        /// Gets or sets the power5_ w.
        /// </summary>
        /// <value>
        /// The power5_ w.
        /// </value>
        [Required]
        public double Power5_W{ get; set; }

        /// <summary>
        /// Gets or sets the power6_ w.
        /// </summary>
        /// <value>
        /// The power6_ w.
        /// </value>
        public double? Power6_W { get; set; }

        /// <summary>
        /// Gets or sets the power7_ w.
        /// </summary>
        /// <value>
        /// The power7_ w.
        /// </value>
        public double? Power7_W { get; set; }

        /// <summary>
        /// Gets or sets the power8_ w.
        /// </summary>
        /// <value>
        /// The power8_ w.
        /// </value>
        public double? Power8_W { get; set; }

        /// <summary>
        /// Gets or sets the power9_ w.
        /// </summary>
        /// <value>
        /// The power9_ w.
        /// </value>
        public double? Power9_W { get; set; }

        /// <summary>
        /// Gets or sets the tdis0_ f (temperature discharge 0).
        /// </summary>
        /// <value>
        /// The tdis0_ f.
        /// </value>
        [Required]
        public double Tdis0_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis1_ f (temperature discharge 1).
        /// </summary>
        /// <value>
        /// The tdis1_ f.
        /// </value>
        [Required]
        public double Tdis1_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis2_ f (temperature discharge 2).
        /// </summary>
        /// <value>
        /// The tdis2_ f.
        /// </value>
        [Required]
        public double Tdis2_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis3_ f (temperature discharge 3).
        /// </summary>
        /// <value>
        /// The tdis3_ f.
        /// </value>
        [Required]
        public double Tdis3_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis4_ f (temperature discharge 4).
        /// </summary>
        /// <value>
        /// The tdis4_ f.
        /// </value>
        [Required]
        public double Tdis4_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis5_ f (temperature discharge 5).
        /// </summary>
        /// <value>
        /// The tdis5_ f.
        /// </value>
        public double? Tdis5_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis6_ f (temperature discharge 6).
        /// </summary>
        /// <value>
        /// The tdis6_ f.
        /// </value>
        public double? Tdis6_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis7_ f (temperature discharge 7).
        /// </summary>
        /// <value>
        /// The tdis7_ f.
        /// </value>
        public double? Tdis7_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis8_ f (temperature discharge 8).
        /// </summary>
        /// <value>
        /// The tdis8_ f.
        /// </value>
        public double? Tdis8_F { get; set; }

        /// <summary>
        /// Gets or sets the tdis9_ f (temperature discharge 9).
        /// </summary>
        /// <value>
        /// The tdis9_ f.
        /// </value>
        public double? Tdis9_F { get; set; }

        /// <summary>
        /// Gets or sets the qindoor0_ btu h (Heat indoor 0).
        /// </summary>
        /// <value>
        /// The qindoor0_ btu h.
        /// </value>
        [Required]
        public double Qindoor0_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor1_ btu h (Heat indoor 1).
        /// </summary>
        /// <value>
        /// The qindoor1_ btu h.
        /// </value>
        [Required]
        public double Qindoor1_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor2_ btu h (Heat indoor 2).
        /// </summary>
        /// <value>
        /// The qindoor2_ btu h.
        /// </value>
        [Required]
        public double Qindoor2_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor3_ btu h (Heat indoor 3).
        /// </summary>
        /// <value>
        /// The qindoor3_ btu h.
        /// </value>
        [Required]
        public double Qindoor3_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor4_ btu h (Heat indoor 4).
        /// </summary>
        /// <value>
        /// The qindoor4_ btu h.
        /// </value>
        [Required]
        public double Qindoor4_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor5_ btu h (Heat indoor 5).
        /// </summary>
        /// <value>
        /// The qindoor5_ btu h.
        /// </value>
        [Required]
        public double Qindoor5_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor6_ btu h (Heat indoor 6).
        /// </summary>
        /// <value>
        /// The qindoor6_ btu h.
        /// </value>
        [Required]
        public double Qindoor6_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor7_ btu h (Heat indoor 7).
        /// </summary>
        /// <value>
        /// The qindoor7_ btu h.
        /// </value>
        public double? Qindoor7_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor8_ btu h (Heat indoor 8).
        /// </summary>
        /// <value>
        /// The qindoor8_ btu h.
        /// </value>
        public double? Qindoor8_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qindoor9_ btu h (Heat indoor 9).
        /// </summary>
        /// <value>
        /// The qindoor9_ btu h.
        /// </value>
        public double? Qindoor9_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor0_ btu h (Heat outdoor 0).
        /// </summary>
        /// <value>
        /// The qoutdoor0_ btu h.
        /// </value>
        [Required]
        public double Qoutdoor0_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor1_ btu h (Heat outdoor 1).
        /// </summary>
        /// <value>
        /// The qoutdoor1_ btu h.
        /// </value>
        [Required]
        public double Qoutdoor1_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor2_ btu h (Heat outdoor 2).
        /// </summary>
        /// <value>
        /// The qoutdoor2_ btu h.
        /// </value>
        [Required]
        public double Qoutdoor2_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor3_ btu h (Heat outdoor 3).
        /// </summary>
        /// <value>
        /// The qoutdoor3_ btu h.
        /// </value>
        [Required]
        public double Qoutdoor3_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor4_ btu h (Heat outdoor 4).
        /// </summary>
        /// <value>
        /// The qoutdoor4_ btu h.
        /// </value>
        [Required]
        public double Qoutdoor4_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor5_ btu h (Heat outdoor 5).
        /// </summary>
        /// <value>
        /// The qoutdoor5_ btu h.
        /// </value>
        [Required]
        public double Qoutdoor5_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor6_ btu h (Heat outdoor 6).
        /// </summary>
        /// <value>
        /// The qoutdoor6_ btu h.
        /// </value>
        public double? Qoutdoor6_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor7_ btu h (Heat outdoor 7).
        /// </summary>
        /// <value>
        /// The qoutdoor7_ btu h.
        /// </value>
        public double? Qoutdoor7_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor8_ btu h (Heat outdoor 8).
        /// </summary>
        /// <value>
        /// The qoutdoor8_ btu h.
        /// </value>
        public double? Qoutdoor8_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the qoutdoor9_ btu h (Heat outdoor 9).
        /// </summary>
        /// <value>
        /// The qoutdoor9_ btu h.
        /// </value>
        public double? Qoutdoor9_btuHR { get; set; }

        /// <summary>
        /// Gets or sets the maximum compressor speed_ RPS.
        /// </summary>
        /// <value>
        /// The maximum compressor speed_ RPS.
        /// </value>
        [NotMapped]
        public double MaxCompressorSpeed_RPS { get; set; }

        /// <summary>
        /// Gets or sets the compressor speed_ RPS.
        /// </summary>
        /// <value>
        /// The compressor speed_ RPS.
        /// </value>
        [NotMapped]
        public double CompressorSpeed_RPS { get; set; }

        #endregion

    }
}
