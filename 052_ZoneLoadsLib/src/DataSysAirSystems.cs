namespace ZoneLoadsLib
{
    /// <summary>
    /// Air system settings. Air2's booster fan defaults follow whether the system counts as a
    /// fan-powered box.
    /// </summary>
    public class DataSysAirSystems
    {
		/***************************************************************************
        ***************************************************************************
        *  METHODS
        ***************************************************************************
        **************************************************************************/
        // Default constructor- clears name
        public DataSysAirSystems()
        {
            // Field initializers have already created Air2, which setSystemType may reset.
            init();
            SystemName = "";
        }

        //Character string constructor- assignes name
        public DataSysAirSystems(ref string newname)
        {
            init();
            SystemName = newname;
        }

        /// <summary>
        /// wasFanPoweredBox is cleared before setSystemType(0, 0). Type 0 is not a fan-powered box,
        /// so no booster reset happens here.
        /// </summary>
        public void init()
        {
            SupplyTempDiff = 20;
            wasFanPoweredBox = false;
            setSystemType(0, 0);
        }

        /*--------------------
        * setSystemType - <p>
        * sets the flow type and system index to the values passed in<p>
        * It also checks to see if booster fan data should be changed<p>
        *-------------------*/
        public void setSystemType(int flowType_, int systemIndex_)
        {
            // The fields are set first because isFanPoweredBox reads them.
            flowType = flowType_;
            systemIndex = systemIndex_;

            // Check to see if booster fan data should be changed
            if (wasFanPoweredBox == true)
            {
                // was a fan-powered box 
                if (isFanPoweredBox() == false)
                {
                    // not a fan-powered box anymore so
                    // turn off fan data
                    wasFanPoweredBox = false;
                    // Booster data is reset only when the fan-powered state flips. Repeated calls
                    // with the same kind keep any edited values.
                    Air2.setDefault(isFanPoweredBox());
                }
            }
            else
            {
                // wasn't a fan-powered box 
                if (isFanPoweredBox() == true)
                {
                    // now it is so update
                    wasFanPoweredBox = true;
                    Air2.setDefault(isFanPoweredBox());
                }
            }
            // else nothing to do 
        }// end setSystemType

        /*-----------
        * setSystemTypeDefaults - <p>
        * sets the flow type and system index to the values passed in<p>
        * sets any defaults that are required for booster fans<p>
        *-!!---------*/
        public void setSystemTypeDefaults(int flowType_, int systemIndex_)
        {
            setSystemType(flowType_, systemIndex_);
            // Unlike setSystemType, this always resets the booster fan data, even when the state
            // has not changed.
            Air2.setDefault(isFanPoweredBox());
        }// end setSystemTypeDefaults


        public bool isFanPoweredBox()
        {
            // A fan-powered box is only flow type 1 with system index 5 or 6.
            return ((flowType == 1) && ((systemIndex == 5)
                || (systemIndex == 6)));
        }

        public string SystemName;
        public int flowType;
        public int systemIndex;

        /***************************************************************************
        ***************************************************************************
        *  MEMBER VARIABLES
        ***************************************************************************
        ***************************************************************************/

        /*----
        * general variables
        */

        public DataSysParScreen1 Air1 = new DataSysParScreen1();
        public DataSysParScreen2 Air2 = new DataSysParScreen2();
        public int IOindex;
        public bool wasFanPoweredBox;
        public double SupplyTempDiff;
        public int nzones;
        public int systemIOSelection;
        /// <summary>
        /// Room for at most 100 zone names.
        /// </summary>
        public string[] zonenames = new string[100];
    }
}
