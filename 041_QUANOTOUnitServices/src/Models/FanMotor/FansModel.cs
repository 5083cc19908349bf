/*
 * Keeps the fan and motor selection state of a unit for up to three fan types (supply, return and
 * exhaust) and turns the chosen fan into output data. The full constructor builds a FanModel list
 * and a FanSelectorModel for supply, and for return and exhaust only when those fans are given.
 * CurrentWorkingOnFanType is shared state that the lookup methods read whenever no fan type is
 * passed. With a unit set, lookups search the per-type fan lists and cache the found fan in _fan,
 * which later motor lookups read; without a unit, they search LastFanResults and LastMotorResults.
 * GetFanOutputData fills a FanOutputData from the selected fan, and GetAllFanDataString flattens
 * such data into one tilde-separated string.
 */
using QUANOTO.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
using QUANOTO.Models.UnitData;
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QUANOTO.Unit.Services.Models.FanMotor
{
    public class FansModel
    {
        private UnitBase _unit;
        private readonly EngineResult _engineResult;
        /// <summary>
        /// The fan last found by GetFanModelFromLastSearchByModel while a unit is set;
        /// GetMotorFromLastSearchByHp reads its Motors, so that lookup must run first.
        /// </summary>
        private Fan _fan;
        /// <summary>
        /// The motor last picked from _fan, either its first motor or one matched by horsepower.
        /// </summary>
        private Motor _motor;
        private List<Fan> _supplyFanList;
        private List<Fan> _exhaustFanList;
        private List<Fan> _returnFanList;

        public int MinWidthPercent { get; set; }
        public int MaxWidthPercent { get; set; }
        public int FixedWidthPercent { get; set; }
        public int NumVfds { get; set; }
        public bool UseFixedWidthPercent { get; set; }
        /// <summary>
        /// Fan type used by the lookup methods when their fan type argument is null.
        /// </summary>
        public FanType CurrentWorkingOnFanType { get; set; }

        /// <summary>
        /// Entries searched by GetVfdShaftValue and GetVfdCodeValue, which match on Code or
        /// ShaftGroundingCode.
        /// </summary>
        public List<VFDType> VfdTypeInfo { get; set; }

        public Dictionary<string, string> VfdTypeOptions { get; set; } = new();
        public List<Fan> SupplyFanList { get { return _supplyFanList; } set { _supplyFanList = value; } }
        public List<Fan> ExhaustFanList { get { return _exhaustFanList; } set { _exhaustFanList = value; } }
        public List<Fan> ReturnFanList { get { return _returnFanList; } set { _returnFanList = value; } }
        public List<FanModel> SupplyFanModelList { get; set; }
        public List<FanModel> ExhaustFanModelList { get; set; }
        public List<FanModel> ReturnFanModelList { get; set; }
        public UnitBase Unit { get { return _unit; } set { _unit = value; } }
        public FanModel SelectedFan { get; set; } = new FanModel();
        public Motor SelectedMotor { get; set; } = new Motor();
        public FanModel SelectedReturnFan { get; set; } = new FanModel();
        public Motor SelectedReturnMotor { get; set; } = new Motor();
        public FanModel SelectedExhaustFan { get; set; } = new FanModel();
        public Motor SelectedExhaustMotor { get; set; } = new Motor();
        /// <summary>
        /// Distinct nominal rpms of the selected fan's motors; GetFanOutputData uses the first one
        /// when the working fan has no motor.
        /// </summary>
        public List<double> NominalRpms { get; set; } = new List<double>();
        /// <summary>
        /// Search results stored per fan type; UpdateLastFanResults replaces the list for a type
        /// and ignores null or empty lists.
        /// </summary>
        private Dictionary<FanType, List<Fan>> LastFanResults { get; set; } = new Dictionary<FanType, List<Fan>>();
        /// <summary>
        /// Motor results per fan type; only the parameterless constructor creates this dictionary,
        /// so after the full constructor it stays null and the motor block in
        /// FinalizeFanAndMotorSelection is skipped.
        /// </summary>
        private Dictionary<FanType, List<Motor>> LastMotorResults { get; set; }
        public FanSelectorModel SupplyModel { get; private set; }
        public FanSelectorModel ExhaustModel { get; private set; }
        public FanSelectorModel ReturnModel { get; private set; }

        public string Voltage { get; set; }

        public FansModel()
        {
            _engineResult = null;
            _unit = null;
            _fan = null;
            _motor = null;
            // The FanModel lists stay null here, so SetSelectedFanModel needs them to be assigned
            // before it is called.
            SupplyFanModelList = null;
            ExhaustFanModelList =  null;
            ReturnFanModelList = null;
            LastFanResults = new Dictionary<FanType, List<Fan>>();
            LastMotorResults = new Dictionary<FanType, List<Motor>>();
        }


        public FansModel(
            EngineResult engineResult, UnitBase unit,
            Fan supplyFan, Motor supplyMotor, bool isSupplyBeltDriven, List<Fan> supplyFanList,
            Fan returnFan, Motor returnMotor, bool isReturnBeltDriven, List<Fan> returnFanList,
            Fan exhaustFan, Motor exhaustMotor, bool isExhaustBeltDriven, List<Fan> exhaustFanList)
        {
            _engineResult = engineResult;
            _unit = unit;
            _supplyFanList = supplyFanList;
            _exhaustFanList = exhaustFanList;
            _returnFanList = returnFanList;
            SelectedFan = new FanModel(supplyFan)
            {
                EcatMotor = supplyMotor
            };
            // Supply is always built; nominal rpms are then taken from the supply fan only.
            SupplyModel = MakeFanOptionsCollection(_supplyFanList, supplyFan , supplyMotor, isSupplyBeltDriven, FanType.Supply);
            SetNominalRpms(SelectedFan);
            // Return and exhaust keep their default empty FanModel, and their selector models stay
            // null, when no such fan is passed.
            if (returnFan != null)
            {
                SelectedReturnFan = new FanModel(returnFan)
                {
                    EcatMotor = returnMotor
                };
                ReturnModel = MakeFanOptionsCollection(_returnFanList, returnFan, returnMotor, isReturnBeltDriven, FanType.Return);
            }
            if(exhaustFan != null)
            {
                SelectedExhaustFan = new FanModel(exhaustFan)
                {
                    EcatMotor = exhaustMotor
                };
                ExhaustModel = MakeFanOptionsCollection(_exhaustFanList, exhaustFan, exhaustMotor, isExhaustBeltDriven, FanType.Exhaust);
            }
        }

        public FanModel SetSelectedFanModel(FanType fanType, Guid fanId)
        {
            // Returns null and changes nothing for a fan type other than the three handled; a type
            // with no fan of that id sets its selected fan to null.
            FanModel currentFan = null;
            switch (fanType)
            {
                case FanType.Supply:
                    SelectedFan = SupplyFanModelList.FirstOrDefault(f => f.FanAssemblyID == fanId);
                    currentFan = SelectedFan;
                    break;
                case FanType.Exhaust:
                    SelectedExhaustFan = ExhaustFanModelList.FirstOrDefault(f => f.FanAssemblyID == fanId);
                    currentFan = SelectedExhaustFan;
                    break;
                case FanType.Return:
                    SelectedReturnFan = ReturnFanModelList.FirstOrDefault(f => f.FanAssemblyID == fanId);
                    currentFan = SelectedReturnFan;
                    break;
            }
            return currentFan;
        }

        public void FinalizeFanAndMotorSelection(string fanModel, double motorHp,
                                                    bool isFieldInstallVFD, int vfdQty,
                                                    FanOutputData fanData, FanType? fanType = null)
        {
            // Both flags are read before fanData is reassigned below, since after that it refers
            // to the chosen motor's Data and the caller's values would be lost.
            var isShaftGrounding = fanData.bShaftGrounding;
            var isUsingExhaustFanFla = fanData.bUseExhaustFanFLA;
            // The fan type is switched only for the lookups below and restored at the end, so
            // callers see CurrentWorkingOnFanType unchanged.
            var previousFanType = CurrentWorkingOnFanType;
            fanType = fanType ?? CurrentWorkingOnFanType;
            CurrentWorkingOnFanType = fanType.Value;

            // Fan lookup must come before the motor lookup: with a unit set it caches the fan in
            // _fan, whose motors the horsepower search then reads.
            var selectedFan = GetFanModelFromLastSearchByModel(fanModel);
            var selectedMotor = GetMotorModelFromLastSearchByHp(motorHp);
            // The found fan and motor are stored on the FanSelectorModel of that type, which
            // throws for a type other than supply, exhaust or return.
            var fanSelection = GetFanModelFromType(fanType);
            fanSelection.SelectedFan = selectedFan;
            fanSelection.SelectedMotor = selectedMotor;

            if (LastMotorResults != null)
            {
                var selectedMotorAsMotor = GetMotorFromLastSearchByHp(motorHp);
                switch (fanType)
                {
                    case FanType.Supply:

                        // The writes below go to the Data object held by the chosen motor, not to
                        // the object the caller passed; supply also keeps the shaft grounding
                        // flag.
                        fanData = selectedMotorAsMotor.Data;
                        fanData.VFDQty = vfdQty;
                        fanData.FIVFD = isFieldInstallVFD;
                        fanData.bShaftGrounding = isShaftGrounding;
                        break;
                    case FanType.Return:
                        fanData = selectedMotorAsMotor.Data;
                        fanData.VFDQty = vfdQty;
                        fanData.FIVFD = isFieldInstallVFD;
                        break;
                    case FanType.Exhaust:
                        fanData = selectedMotorAsMotor.Data;
                        fanData.VFDQty = vfdQty;
                        fanData.FIVFD = isFieldInstallVFD;
                        // Only exhaust carries over the exhaust fan FLA flag.
                        fanData.bUseExhaustFanFLA = isUsingExhaustFanFla;
                        break;

                }
            }
            CurrentWorkingOnFanType = previousFanType;
        }

        /// <summary>
        /// Finds the fan with the given model in the fan list of the current fan type,
        /// or in the last fan search results when no unit is set, and returns it as a FanModel
        /// </summary>
        /// <param name="model">the name of the fan, is not unique per row in fan list</param>
        /// <returns>the matching fan as a FanModel</returns>
        public FanModel GetFanModelFromLastSearchByModel(string model)
        {
            Fan currentFan = new Fan();
            // Because the model name is not unique, FirstOrDefault takes the first row with that
            // name.
            if (_unit != null)
            {
                switch (CurrentWorkingOnFanType)
                {
                    case FanType.Supply:
                        currentFan = SupplyFanList.FirstOrDefault(f => f.Model == model);
                        break;
                    case FanType.Return:
                        currentFan = ReturnFanList.FirstOrDefault(f => f.Model == model);
                        break;
                    case FanType.Exhaust:
                        currentFan = ExhaustFanList.FirstOrDefault(f => f.Model == model);
                        break;
                }

                _fan = currentFan;
                // The first motor of the found fan becomes the default motor until a horsepower
                // lookup picks another.
                _motor = _fan.Motors.First();
                SelectedMotor = _motor;
            }
            else
            {
                currentFan = GetFanFromLastSearchByModel(model);
            }

            return new FanModel(currentFan);
        }

        private Fan GetFanFromLastSearchByModel(string model)
        {
            if (LastFanResults == null)
            {
                throw new InvalidOperationException("Cannot get fan from last search before GetFans() has been called.");
            }

            // Searches the list stored for the current fan type; when no fan has the model, the
            // first fan of that list is returned instead, and an empty list gives null.
            var fanKvp = LastFanResults.FirstOrDefault(fs => fs.Key == CurrentWorkingOnFanType);
            var currentFanList = fanKvp.Value;
            var fan = currentFanList.FirstOrDefault(f => f.Model == model);
            return fan ?? currentFanList.FirstOrDefault();
        }

        /// <summary>
        /// All of the fans and motors being worked on are deposited in a data structure as they are selected
        /// for easy retrieval later.
        /// </summary>
        /// <param name="fanType">which fan data structure to grab from</param>
        /// <returns>fan data</returns>
        /// <exception cref="ArgumentException"></exception>
        public FanSelectorModel GetFanModelFromType(FanType? fanType = null)
        {
            // Return and exhaust models are null when the constructor was given no such fan.
            return ((fanType ?? CurrentWorkingOnFanType)) switch
            {
                FanType.Supply => SupplyModel,
                FanType.Exhaust => ExhaustModel,
                FanType.Return => ReturnModel,
                _ => throw new System.ComponentModel.InvalidEnumArgumentException($"Argument {fanType} is not a valid option"),
            };
        }

        public MotorModel GetMotorModelFromLastSearchByHp(double hp)
        {
            return new MotorModel(GetMotorFromLastSearchByHp(hp));
        }

        private Motor GetMotorFromLastSearchByHp(double hp)
        {
            if (_unit != null)
            {
                // With a unit, matches against the motors of the cached _fan; when no motor has
                // exactly that horsepower, the first motor is used, e.g. a request for 7.5 among
                // motors of 5 and 10 returns the 5 motor.
                _motor = _fan.Motors.Find(m => m.Hp == hp) ?? _fan.Motors.FirstOrDefault();
                return _motor;
            }

            if (LastFanResults == null || LastMotorResults == null)
            {
                throw new InvalidOperationException("Cannot get motor from last search before GetFans() and SearchMotors() has been called.");
            }

            // Without a unit, searches the motor list stored for the current fan type, with the
            // same fallback to its first motor.
            var motorKvp = LastMotorResults.FirstOrDefault(fs => fs.Key == CurrentWorkingOnFanType);
            var currentMotorList = motorKvp.Value;
            var motor = currentMotorList.FirstOrDefault(m => m.Hp == hp);
            return motor ?? currentMotorList.FirstOrDefault();
        }

        /// <summary>
        /// gets the last motor search based on fan model and voltage
        /// </summary>
        /// <param name="fanModel">the chosen fan model, so the proper motor options shown</param>
        /// <param name="voltage">voltage of the motor</param>
        /// <returns>motor options</returns>
        public List<Motor> SearchMotors(string fanModel, string voltage)
        {
            // The voltage is written onto the found fan's Output; the result list is new and
            // empty, so UpdateLastMotorResults leaves the stored motor results as they were.
            Fan workingFan = GetFanFromLastSearchByModel(fanModel);
            workingFan.Output.MtrVolt = voltage;
            var resultList = new List<Motor>();
            UpdateLastMotorResults(resultList);
            return resultList;
        }

        private void UpdateLastMotorResults(List<Motor> lstMotors, FanType? fanType = null)
        {
            var currentFanType = fanType ?? CurrentWorkingOnFanType;

            // An empty list is ignored, so earlier results for the type survive.
            if (lstMotors.Count <= 0)
            {
                return;
            }

            // The old entry is removed first because Dictionary.Add throws on a duplicate key.
            if (LastMotorResults.Any(f => f.Key == currentFanType))
            {
                LastMotorResults.Remove(currentFanType);
            }

            LastMotorResults.Add(currentFanType, lstMotors);
        }

        private FanSelectorModel MakeFanOptionsCollection(List<Fan> fanList, Fan fan, Motor motor, bool isBeltDriven, FanType fantype)
        {
            // Each Fan is wrapped in a FanModel and the list is stored in the property of the
            // given type, which SetSelectedFanModel later searches by FanAssemblyID.
            var fanModels = new List<FanModel>();
            foreach (var f in fanList)
            {
                fanModels.Add(new FanModel(f));
            }
            switch (fantype)
            {
                case FanType.Supply:
                    SupplyFanModelList = fanModels;
                    break;
                case FanType.Return:
                    ReturnFanModelList = fanModels;
                    break;
                case FanType.Exhaust:
                    ExhaustFanModelList = fanModels;
                    break;
            }

            // The selector model shares this object's unit and engine result and starts from the
            // given fan and motor.
            return new FanSelectorModel(_unit, _engineResult, fan, motor)
            {
                IsBeltDriven = isBeltDriven,
            };
        }

        public FanOutputData UpdateRooftop2(Guid guid, FanType? fanType = null)
        {
            return GetFanOutputData(guid, fanType);
        }

        /// <summary>
        /// convert selected fanType to an output data that we can use
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="fanType"></param>
        /// <returns></returns>
        public FanOutputData GetFanOutputData(Guid guid, FanType? fanType = null)
        {
            // Supply is the default, so its case only breaks; any other value throws.
            List<Fan> collection = SupplyFanList;
            var workingFan = SelectedFan;

            switch (fanType ?? CurrentWorkingOnFanType)
            {
                case FanType.Supply:
                    break;
                case FanType.Exhaust:
                    workingFan = SelectedExhaustFan;
                    collection = ExhaustFanList;
                    break;
                case FanType.Return:
                    workingFan = SelectedReturnFan;
                    collection = ReturnFanList;
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"GetFanOutputData: {fanType} is not supported");
            }


            // An empty guid takes the first fan of the list, otherwise the fan with that Id; the
            // returned object is that fan's own Output, so the writes below change it, and a new
            // FanOutputData is used when no fan is found.
            var fan = guid == Guid.Empty
                ? collection?.FirstOrDefault()?.Output
                : collection?.FirstOrDefault(f => f.Id == guid)?.Output;
            fan ??= new FanOutputData();
            fan.MotorCode = workingFan.EcatMotor?.MotorSizeFeatureValue ?? string.Empty;
            fan.MotorPrice = workingFan.EcatMotor?.Price ?? 888888.00M;

            fan.FanType = workingFan.FanType.ToString();
            fan.FanCode = workingFan.Fan.FanFeatureValue1;
            fan.FanQty = workingFan.Fan.Qty;
            fan.FanPrice = workingFan.Fan.Price;
            fan.VFDQty = workingFan.VfdQty;
            // A width percent of 85 is stored as 0.85.
            fan.NewWidthPct = workingFan.Fan.WidthPercent / 100d;
            fan.FanDamper = workingFan.Fan.HasDamper ? "Yes" : "No";
            fan.bShaftGrounding = workingFan.EcatMotor?.IsShaftGrounding ?? false;
            fan.MtrCasing = workingFan.EcatMotor?.MtrCasing;
            // Falls back from the motor's rpm to the first nominal rpm, e.g. nominal rpms of 1800
            // and 3600 give 1800; an empty list gives 0, and -1 is used only when NominalRpms is
            // null.
            fan.MtrRPM = workingFan.EcatMotor?.Rpm ?? NominalRpms?.FirstOrDefault() ?? -1;
            fan.sMtrEff = workingFan.EcatMotor?.MtrEff;
            fan.sMtrEff = workingFan.EcatMotor?.MtrEff;
            fan.MtrHP = workingFan.EcatMotor?.Hp ?? 0;
            fan.MtrFrame = workingFan.EcatMotor?.Frm;
            // Fla is rounded to one decimal before turning into text, e.g. 12.34 becomes "12.3";
            // no motor gives "0".
            fan.MtrFLA = workingFan.EcatMotor == null ? "0" : Math.Round(workingFan.EcatMotor.Fla, 1).ToString();
            fan.nMtrEff = workingFan.EcatMotor?.Efficiency ?? 0;
            fan.CFM = workingFan.Fan.Cfm.To<int>(-1);

            // Each array has nine entries: indices 0 to 7 take bands One to Eight and index 8
            // takes A, which fills fields 32 to 49 of GetAllFanDataString.
            fan.LWCI = new double[9];
            fan.LWCO = new double[9];
            fan.LWCI[0] = workingFan.SoundInformation.One;
            fan.LWCI[1] = workingFan.SoundInformation.Two;
            fan.LWCI[2] = workingFan.SoundInformation.Three;
            fan.LWCI[3] = workingFan.SoundInformation.Four;
            fan.LWCI[4] = workingFan.SoundInformation.Five;
            fan.LWCI[5] = workingFan.SoundInformation.Six;
            fan.LWCI[6] = workingFan.SoundInformation.Seven;
            fan.LWCI[7] = workingFan.SoundInformation.Eight;
            fan.LWCI[8] = workingFan.SoundInformation.A;
            fan.LWCO[0] = workingFan.SoundOutletInformation.One;
            fan.LWCO[1] = workingFan.SoundOutletInformation.Two;
            fan.LWCO[2] = workingFan.SoundOutletInformation.Three;
            fan.LWCO[3] = workingFan.SoundOutletInformation.Four;
            fan.LWCO[4] = workingFan.SoundOutletInformation.Five;
            fan.LWCO[5] = workingFan.SoundOutletInformation.Six;
            fan.LWCO[6] = workingFan.SoundOutletInformation.Seven;
            fan.LWCO[7] = workingFan.SoundOutletInformation.Eight;
            fan.LWCO[8] = workingFan.SoundOutletInformation.A;

            return fan;
        }

        /// <summary>
        /// collects the distinct nominal rpms of the selected fan's motors
        /// </summary>
        /// <param name="selectedFan"></param>
        public void SetNominalRpms(FanModel selectedFan)
        {
            // The list is cleared instead of replaced when it exists, so other holders of the same
            // list see the new values.
            if (NominalRpms == null)
            {
                NominalRpms = new List<double>();
            }
            else
            {
                NominalRpms.Clear();
            }

            // Keeps each nominal rpm once in first-seen order, e.g. motors at 1800, 1800 and 3600
            // give 1800 and 3600.
            foreach (var motor in selectedFan.Motors)
            {
                if (!NominalRpms.Contains(motor.RpmNominal))
                {
                    NominalRpms.Add(motor.RpmNominal);
                }
            }
        }

        /// <summary>
        /// Get the selected fan for the given fan type
        /// </summary>
        /// <param name="fanType"></param>
        /// <returns></returns>
        public FanModel GetSelectedFan(FanType fanType)
        {
            // Unlike GetFanModelFromType, this takes no default and throws
            // ArgumentOutOfRangeException for other types.
            return fanType switch
            {
                FanType.Supply => SelectedFan,
                FanType.Exhaust => SelectedExhaustFan,
                FanType.Return => SelectedReturnFan,
                _ => throw new ArgumentOutOfRangeException($"{fanType} is not supported yet."),
            };
        }

        public string GetVfdShaftValue(string code, bool isShaft)
        {
            // Expects VfdTypeInfo to hold an entry with this Code; returns either that Code or its
            // shaft grounding code.
            if (!isShaft)
            {
                return VfdTypeInfo.FirstOrDefault(w => w.Code == code).Code;
            }
            return VfdTypeInfo.FirstOrDefault(w => w.Code == code).ShaftGroundingCode;
        }

        public string GetVfdCodeValue(string code)
        {
            // Maps either a plain code or a shaft grounding code back to the plain Code of the
            // first matching entry, and gives "0" when no entry matches.
            var result = "0";
            foreach (var vfd in VfdTypeInfo)
            {
                if (vfd.Code == code)
                {
                    return vfd.Code;
                }
                if (vfd.ShaftGroundingCode == code)
                {
                    return vfd.Code;
                }
            }

            return result;
        }

        public void UpdateLastFanResults(List<Fan> lstFans, FanType? fanType = null)
        {
            var currentFanType = fanType ?? CurrentWorkingOnFanType;

            // A null or empty list leaves the stored results for the type unchanged.
            if (lstFans == null || !lstFans.Any())
            {
                return;
            }

            if (LastFanResults.Any(f => f.Key == currentFanType))
            {
                LastFanResults.Remove(currentFanType);
            }

            LastFanResults.Add(currentFanType, lstFans);
        }

        public string GetAllFanDataString(FanOutputData fanOutputData, FanModel selectedFan, UnitBase unit)
        {
            // Fields are joined by "~" in a fixed order, numbered 0 to 71 in the trailing
            // comments, and the last field has no trailing separator; positions 4, 6, 7 and 24
            // hold fixed values.
            var allData = "";
            allData = fanOutputData.CFM + "~"; //0
            allData += Math.Round(fanOutputData.TotalSP, 2) + "~"; //1
            allData += unit.Altitude + "~"; //2
            allData += fanOutputData.PlenumDP + "~"; //3
            allData += 0 + "~"; //4
            allData += fanOutputData.ScreenDP + "~"; //5
            allData += 0 + "~"; //6
            allData += -1 + "~"; //7
            allData += fanOutputData.ReliefDSP + "~"; //8
            allData += selectedFan.Type + "~"; //9
            allData += fanOutputData.FanID + "~"; //10
            allData += fanOutputData.FanQty + "~"; //11
            allData += fanOutputData.VFDQty + "~"; //12
            allData += unit.FeatureString.Gen + "~"; //13
            allData += unit.FeatureString.UnitDetails.BoxSize + "~"; //14
            allData += fanOutputData.FanDia + "~"; //15
            allData += fanOutputData.FullWidth + "~"; //16
            allData += fanOutputData.RPMTest + "~"; //17
            allData += fanOutputData.RPMMAX + "~"; //18
            allData += fanOutputData.SPBaseMax + "~"; //19
            allData += fanOutputData.CFMBaseMax + "~"; //20
            allData += fanOutputData.BHPBaseMax + "~"; //21
            allData += fanOutputData.FanType + "~"; //22
            allData += fanOutputData.MotorCode + "~"; //23
 
            allData += "~"; //24
            allData += fanOutputData.FanID + "~"; //25
            allData += fanOutputData.FanQty + "~"; //26
            allData += fanOutputData.NewWidth + "~"; //27
            allData += fanOutputData.NewWidthPct + "~"; //28
            allData += Math.Round(fanOutputData.NewRPM, 0) + "~"; //29
            allData += Math.Round(fanOutputData.NewBHP, 6) + "~"; //30
            allData += Math.Round(fanOutputData.NewFanEff, 5) + "~"; //31
            // Each sound value is appended with its separator; with the nine-entry arrays from
            // GetFanOutputData, inlet bands fill fields 32 to 40 and outlet bands fill 41 to 49,
            // so field 50 lines up with FanPrice.
            allData = fanOutputData.LWCI.Aggregate(allData, (current, s) => current + (s + "~"));

            allData = fanOutputData.LWCO.Aggregate(allData, (current, s) => current + (s + "~"));

            allData += fanOutputData.FanPrice + "~"; //50
            allData += fanOutputData.MtrRPM + "~"; //51
            allData += fanOutputData.MtrVolt + "~"; //52
            allData += fanOutputData.MtrCasing + "~"; //53
            allData += fanOutputData.sMtrEff + "~"; //54
            allData += fanOutputData.MtrBypass + "~"; //55
            allData += fanOutputData.MtrHP + "~"; //56
            allData += Math.Round(fanOutputData.nMtrEff, 3) + "~"; //57
            allData += fanOutputData.MtrFrame + "~"; //58
            allData += fanOutputData.MtrWR2 + "~"; //59
            allData += fanOutputData.MtrFLA + "~"; //60
            allData += fanOutputData.FanCode + "~"; //61
            // Field 62 is the fixed text "W%".
            allData += "W%~";
            allData += "~"; //63
            // selectedFan.EcatMotor is dereferenced here, so the selected fan must have a motor.
            allData += Math.Round(selectedFan.EcatMotor.AverageHp, 1) + "~"; //64
            allData += fanOutputData.FIVFD + "~"; //65
            allData += fanOutputData.VFDinstall + "~"; //66
            allData += fanOutputData.FanDamper + "~"; //67
            allData += fanOutputData.WR2C1 + "~"; //68
            allData += fanOutputData.InletArea + "~"; //69
            allData += fanOutputData.OutletArea + "~"; //70
            allData += fanOutputData.BlockedDuctStaticPressure; //71

            return allData;
        }
    }
}
