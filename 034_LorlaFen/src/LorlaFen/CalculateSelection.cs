/*
 * Routes one plate calculation to one of three engines according to two flags. Whichever engine
 * runs shares the caller's model, input object and error list. The engines are created once per
 * instance, so repeated calls on one instance reuse them.
 */
using System.Collections.Generic;
using TelbeNex.CommonCode;
using LorlaFen.LorlaFen;
using PlateCalculations;

namespace LorlaFen
{
    public class CalculateSelection
    {
        #region Declarations
        private PlateCalculator plateCalculator;
        private PlateResultMapper plateResultMapper;
        private PlateSimulator plateSimulator;
        #endregion

        #region Constructor
        /// <summary>
        ///  constructor
        /// </summary>
        /// <remarks></remarks>
        public CalculateSelection()
        {
            this.plateCalculator = new PlateCalculator();
            this.plateResultMapper = new PlateResultMapper();
            this.plateSimulator = new PlateSimulator();
        }
        #endregion

        #region Method
        
        /// <summary>
        /// The flags map as follows: both true goes to PlateResultMapper, both false to
        /// PlateCalculator, net without ACFM to PlateSimulator, and ACFM without net adds error
        /// type 25 and runs nothing. IsNET is written to AirFlows first, so AirFlows must already
        /// be non-null. OldCalc is not read here.
        /// </summary>
        public void SelectionCalculationMethod(Plate mdata,  FunctionDLLInputs funcDLLInputs, ref List<ErrFlags> errsList, bool IsNET, bool IsACFM, bool WinterCalc , bool OldCalc )
        {
            funcDLLInputs.AirFlows.IsNetFlowInput = IsNET;
            if ((IsACFM && IsNET))
            {
                callNetACFMFlowCalculate(mdata, funcDLLInputs, ref errsList);
            }
            else if ((IsACFM == false) && (IsNET == false))
            {
                callNETFlowCalculate(mdata, funcDLLInputs, ref errsList);
            }
            else if (IsACFM == false && IsNET == true)
            {
                callACFMFlowCalculate(mdata,funcDLLInputs, ref errsList, WinterCalc);
            }
            else
            {
                ErrFlags err = new ErrFlags();
                err.ErrType = 25;
                errsList.Add(err);
                return;
                
            }
        }

        private void callNETFlowCalculate(Plate mdata,  FunctionDLLInputs DLLInputs, ref List<ErrFlags> errsList )
        {
            plateCalculator.CalculatePlate(mdata, DLLInputs, ref errsList);
        }
        
        private void callNetACFMFlowCalculate(Plate mdata,  FunctionDLLInputs DLLInputs, ref List<ErrFlags> errsList)
        {
            plateResultMapper.MapPlateResults(mdata, DLLInputs, ref errsList);
        }

        /// <summary>
        /// Only this path receives WinterCalc, passed through as the simulator's winter argument.
        /// </summary>
        private void callACFMFlowCalculate(Plate mdata,  FunctionDLLInputs DLLInputs, ref List<ErrFlags> errsList, bool winter= false)
        {
            plateSimulator.RunSimulation(mdata, DLLInputs, ref errsList, winter);
        }
        #endregion

    }
}
