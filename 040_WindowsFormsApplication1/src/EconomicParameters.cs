using System;
using ZoneLoadsLib;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Economic data of the simple mode: life span, discount rate, discounted cash flow and the
    /// inflation of each utility. GetData2 hands back the rate data it was given.
    /// </summary>
    public class EconomicParameters : EditDataForm
    {
        private EconomicDatas econ;
        private AllAllRateDatas aard;

        public EconomicParameters()
        {
            Text = "Economic Parameters";
            Name = "EconomicParameters";
        }

        public void SetData(EconomicDatas inecon, AllAllRateDatas inaard)
        {
            econ = inecon;
            aard = inaard;
            fields.AddObject(econ, "", "Economic Parameters");
        }

        public EconomicDatas GetData()
        {
            return econ;
        }

        public AllAllRateDatas GetData2()
        {
            return aard;
        }
    }
}
