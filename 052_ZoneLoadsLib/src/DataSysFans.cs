namespace ZoneLoadsLib
{
    /// <summary>
    /// Fan settings. Every month starts with row 0 of the schedule on and row 1 off.
    /// </summary>
    public class DataSysFans
    {
		const int FC_CONSTANTVOLUME = 0 ;
		const int FC_VARIABLEVOLUME = 3;
		const int ZS_SUPPLY = 1;
		// Default constructor- clears name
        public DataSysFans()
        {
            for (int i = 0; i < 12; i++)
            {
                Sched.IsOn[0, i] = 1;
                Sched.IsOn[1, i] = 0;
            }
            SystemName = "";
            // fanSpec's values are all 0 until this call fills them.
            fanSpec.init();
            init();
        }
        // Character string constructor- assignes name
        public DataSysFans(ref string newname)
        {
            for (int i = 0; i < 12; i++)
            {
                Sched.IsOn[0, i] = 1;
                Sched.IsOn[1, i] = 0;
            }
            fanSpec.init();
            SystemName = newname;
            init();
        }

        /*-----------------------
        * SetFlowType - called when flow type is changed<p>
        * It messes with the control type correctly<p>
        * Constant Volume<p>
        * fanType == Fans constant Policy<p>
        * controlType == Constant Volume<p>
        *<p>
        * otherwise use<p>
        * fanType == Fans constant Policy<p>
        * controlType  ==  Fans Control type<p>
        *----------------------*/
        public void SetFlowType(int newFlowType /*!< The new flow type */)
        {
            // if Supply<p>
            // else  Return or Exhaust

            if (newFlowType == ZS_SUPPLY)
            {
                // A supply fan that is constant volume switches to variable volume (control 3). A
                // supply fan that is already variable keeps its control type.
                if (IsConstantVolume)
                {
                    controlType = FC_VARIABLEVOLUME;
                    IsConstantVolume = false;
                }
            }
            else
            {
                // Return and exhaust fans are always constant volume with control type 5.
                IsConstantVolume = true;
                controlType = 5;
            }
        }// end SetFlowType

        /*-------
        * init - time to reset the values that can be messed with<p>
        * <p>
        *--------*/
        public void init()
        {
            fanType = FC_CONSTANTVOLUME;
            controlType = FC_VARIABLEVOLUME;
            // Setting this true first makes SetFlowType(ZS_SUPPLY) switch it back. After init a
            // fan is variable volume with control type 3.
            IsConstantVolume = true;
            SetFlowType(ZS_SUPPLY);
        }// end init

        public DataSysFanDatas fanSpec = new DataSysFanDatas();
        public string SystemName;
        public bool IsConstantVolume;
        public int fanType;
        public int controlType;
        public DataSysFanPLRtables PLRatios = new DataSysFanPLRtables();
        public DataSysSchedules Sched = new DataSysSchedules();
    }
}
