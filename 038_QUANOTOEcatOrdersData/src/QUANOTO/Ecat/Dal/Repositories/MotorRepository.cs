/*
 * Chooses and prices the motors that can drive a given fan, and returns one Motor per accepted
 * catalog row. Get first sets a minimum and maximum horsepower from fan constants keyed by
 * generation code, box size or fan model. It then calls getMotors, which raises the required brake
 * horsepower for speed ratio, bypass or belt loss, queries the motor table and keeps rows whose
 * inertia capacity covers the fan's WR2. Get works out each row's available horsepower, filters
 * rows by the HP window and the fan BHP, prices each motor and writes its data into fan output
 * data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Dal.Repositories
{
    public class MotorRepository : IMotorRepository
    {
        public List<Motor> Get(Fan fan, int rpm, bool isOdpCasing, bool isStandardEfficiency, string effType, bool hasBypass, SystemProperties sp)
        {
            // These 50 Hz limits are read on every call but used only in the direct-drive 50 Hz
            // branch of the loop. There the nominal value scales available HP and the max value
            // rejects an over-speed fan.
            double MaxMotorLimitRPM1170 = Convert.ToDouble(UnitServices.SelectFanConstant("MaxMotorRPM_50hz_1170"));
            double MaxMotorLimitRPM1760 = Convert.ToDouble(UnitServices.SelectFanConstant("MaxMotorRPM_50hz_1760"));
            double NomMotorLimitRPM1170 = Convert.ToDouble(UnitServices.SelectFanConstant("NomMotorRPM_50hz_1170"));
            double NomMotorLimitRPM1760 = Convert.ToDouble(UnitServices.SelectFanConstant("NomMotorRPM_50hz_1760"));


            Double maxHp;
            Double minHp;
            string gen = sp.FeatureString.Gen;
            string SelectedBoxSize = sp.FanSelectionProperties.BoxSize;
            var fdata = fan.Output;
            // getMotors upper-cases the first two letters of this label to form column prefixes
            // ("PR" or "ST"). For example, 1760 RPM with Premium reads column PREFF1760. The exact
            // text "Standard" also makes IsMotorForSale ask CheckMotorSale.
            string Mtreff = "Premium";
            if (isStandardEfficiency == true)
                Mtreff = "Standard";
            string fStr = sp.FeatureString.FullFeatureString;
            bool ecm = false;
            string fanType = FanRepository.GetFanDriveType(gen, sp.FanSelectionProperties.BoxSize, fan.Type.ToString(), sp);
            // Every case assigns both maxHp and minHp, so both are definitely set before the loop.
            // An unknown generation falls to default, which builds keys from gen and box size.
            switch (gen)
            {
                case "RL":
                    maxHp = Convert.ToDouble(UnitServices.SelectFanConstant("RLMaxMotorHP"));
                    minHp = Convert.ToDouble(UnitServices.SelectFanConstant("RLMinMotorHP"));
                    break;
                case "M3":
                    maxHp = Convert.ToDouble(UnitServices.SelectFanConstant("M3MaxMotorHP"));
                    minHp = Convert.ToDouble(UnitServices.SelectFanConstant("M3MinMotorHP"));
                    break;
                case "F1":
                    maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(SelectedBoxSize + "_MaxMotorHP"));
                    minHp = Convert.ToDouble(UnitServices.SelectFanConstant(SelectedBoxSize + "_MinMotorHP"));
                    break;
                case "SA":
                    maxHp = Convert.ToDouble(UnitServices.SelectFanConstant("SA_" + SelectedBoxSize + "_MaxMotorHP"));
                    minHp = Convert.ToDouble(UnitServices.SelectFanConstant("SA_" + SelectedBoxSize + "_MinMotorHP"));
                    break;
                case "AH":
                    // CheckFS with the whole model length tests whether the model text appears
                    // anywhere in this comma-separated list.
                    if (CheckFS(fan.Model, "310AJ,355AV,355AY,450AQ,450AZ,250AY", 0, fan.Model.Length))
                    {
                        maxHp = Convert.ToDouble(UnitServices.SelectFanConstant("AH_" + fan.Model + "_MaxMotorHP"));
                        minHp = Convert.ToDouble(UnitServices.SelectFanConstant("AH_" + fan.Model + "_MinMotorHP"));
                        // Every AH branch sets ecm, so getMotors always queries the ECM frames of
                        // AH3FanMotor for this generation.
                        ecm = true;
                    }
                    else if (fan.Model == "310AX")
                    {
                        // The character at index 8 of the full feature string being "1" or "9"
                        // selects the _1PH constant keys.
                        if (CheckFS(fStr, "1,9", 8, 1))
                        {
                            maxHp = Convert.ToDouble(UnitServices.SelectFanConstant("AH_" + fan.Model + "_MaxMotorHP_1PH"));
                            minHp = Convert.ToDouble(UnitServices.SelectFanConstant("AH_" + fan.Model + "_MinMotorHP_1PH"));
                            ecm = true;
                        }
                        else
                        {
                            maxHp = Convert.ToDouble(UnitServices.SelectFanConstant("AH_" + fan.Model + "_MaxMotorHP"));
                            minHp = Convert.ToDouble(UnitServices.SelectFanConstant("AH_" + fan.Model + "_MinMotorHP"));
                            ecm = true;
                        }
                    }
                    else
                    {
                        maxHp = Convert.ToDouble(UnitServices.SelectFanConstant("AH_" + SelectedBoxSize + "_MaxMotorHP"));
                        minHp = Convert.ToDouble(UnitServices.SelectFanConstant("AH_" + SelectedBoxSize + "_MinMotorHP"));
                        ecm = true;
                    }
                    break;
                case "HB":
                    maxHp = Convert.ToDouble(UnitServices.SelectFanConstant("HB_" + SelectedBoxSize + "_HP"));
                    // With min equal to max, only a motor of exactly this horsepower can pass the
                    // HP window.
                    minHp = maxHp;
                    break;
                case "RQ":
                    // Check fan id for "-SC".
                    if (fan.Model.Substring(fan.Model.Length - 4, 3) == "-SC")
                    {
                        // The key joins the generation, box and suffix with no separator. For
                        // example, gen RQ, box B and a model ending in "-SCx" give
                        // "RQB-SC_MaxMotorHP". The model must be at least four characters long for
                        // this Substring, and at least five for the -VFD check.
                        maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + SelectedBoxSize + fan.Model.Substring(fan.Model.Length - 4, 3) + "_MaxMotorHP"));
                        minHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + SelectedBoxSize + fan.Model.Substring(fan.Model.Length - 4, 3) + "_MinMotorHP"));
                    }
                    // Check for -VFD
                    else if (fan.Model.Substring(fan.Model.Length - 5, 4) == "-VFD")
                    {
                        maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + SelectedBoxSize + fan.Model.Substring(fan.Model.Length - 5, 4) + "_MaxMotorHP"));
                        minHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + SelectedBoxSize + fan.Model.Substring(fan.Model.Length - 5, 4) + "_MinMotorHP"));
                    }
                    else
                    {
                        if (fan.Type == FanType.Supply)
                        {
                            // Supply fans use the base key. Exhaust and return fans use _EX, or
                            // _HW_EX when the unit has a heat wheel.
                            maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + SelectedBoxSize + "_MaxMotorHP"));
                        }
                        else
                        {
                            if (sp.FeatureString.UnitOptions.Has_HeatWheel)
                                maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + SelectedBoxSize + "_MaxMotorHP_HW_EX"));
                            else
                                maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + SelectedBoxSize + "_MaxMotorHP_EX"));
                        }
                        minHp = Convert.ToDouble(UnitServices.SelectFanConstant("RQ_MinMotorHP"));
                    }
                    break;

                default:
                    if (fan.Type == FanType.Supply)
                    {
                        maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + "_" + SelectedBoxSize + "_MaxMotorHP"));
                    }
                    else
                    {
                        if (sp.FeatureString.UnitOptions.Has_HeatWheel)
                            maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + "_" + SelectedBoxSize + "_MaxMotorHP_HW_EX"));
                        else
                            maxHp = Convert.ToDouble(UnitServices.SelectFanConstant(gen + "_" + SelectedBoxSize + "_MaxMotorHP_EX"));
                    }
                    minHp = Convert.ToDouble(UnitServices.SelectFanConstant("RMMinMotorHP"));
                    break;
            }
            double beltLoss;
            // The selected motor rpm goes in as mtrRpm and fan.Rpm as fanRpm. beltLoss comes back
            // as 1 unless getMotors applied the belt-loss polynomial.
            var motors = getMotors(gen, SelectedBoxSize, rpm, fan.Rpm, fan.Bhp, hasBypass, Mtreff, fdata.MtrVolt, fan, sp, out beltLoss, ecm);
            double maxFeatureStringMotorHP;
            if (gen == "HB")
            {
                // For HB and F1 this cap is one above maxHp, so it never removes a motor that the
                // max limit already allows. Other generations read a per-RPM cap from the NewFans
                // table.
                maxFeatureStringMotorHP = (maxHp + 1);
            }
            else if (gen =="F1")
            {
                maxFeatureStringMotorHP = (maxHp + 1);
            }
            else
            {
                maxFeatureStringMotorHP = GetMaxRPMHP(gen, fan.Model, rpm, sp.FeatureString.FullFeatureString);
            }
            double avHp;
            // The 50 Hz over-speed test depends only on fan.Rpm and rpm, so once it fails it
            // rejects every row.
            bool rpmGood = true;
            
            var mList = new List<Motor>();

            // motors is column-major: [0] HP, [1] frame, [2] ICAP, [3] efficiency, [4] FLA, [5]
            // motor code, [6..8] nominal, min and max RPM (filled only for RQ). getMotors returns
            // null when no row qualified, so the loop is then skipped.
            for (int i = 0; motors != null && i < motors[0].Length; i++)
            {
                if (motors[0][i] != null)
                {
                    if (fan.Model.Length >= 5 &&
                        (fan.Model.Substring(fan.Model.Length - 5, 4) == "-ECM" ||
                         fan.Model.Substring(fan.Model.Length - 4, 3) == "-SC"))
                    {
                        if (fan.Rpm >= Convert.ToDouble(motors[7][i]) && fan.Rpm <= Convert.ToDouble(motors[8][i]))
                        {
                            // Available HP scales the rated HP by fan speed over the row's nominal
                            // RPM. For example, 5 HP at nominal 1800 with the fan at 1440 gives 4.
                            // A fan outside the row's MinRPM to MaxRPM band gets 0 and so fails
                            // the BHP test.
                            avHp = (double)motors[0][i] * (fan.Rpm/(double)motors[6][i]);
                        }
                        else
                        {
                            avHp = 0;
                        }
                       
                    }
                    else if (FanRepository.GetFanDriveType(gen, SelectedBoxSize, fan.Type.ToString(), sp) == "D")
                    {
                        if (gen == "HB")
                        {
                            avHp = Convert.ToDouble(motors[0][i]);
                        }
                        else if (fan.Output.MtrVolt.Substring(fan.Output.MtrVolt.Length - 2, 2) == "50" && fanType =="D" )
                        {
                            if (rpm == 1170)
                            {
                                avHp = Math.Min((double)motors[0][i] * fan.Rpm / NomMotorLimitRPM1170, (double)motors[0][i]);
                                if (fan.Rpm > MaxMotorLimitRPM1170)
                                    rpmGood = false;
                            }
                            else
                            {
                                avHp = Math.Min((double)motors[0][i] * fan.Rpm / NomMotorLimitRPM1760, (double)motors[0][i]);
                                if (fan.Rpm > MaxMotorLimitRPM1760)
                                    rpmGood = false;
                            }
                        }
                        else
                        {
                            // Direct drive scales by fan speed over motor speed. For example, 10
                            // HP with rpm 1760 and fan.Rpm 1320 gives 7.5.
                            avHp = (double)motors[0][i] * (fan.Rpm / (double)rpm);
                        }
                    }
                    else
                    {
                        // Belt drive counts the full rated horsepower, because getMotors has
                        // already raised the required BHP for belt loss.
                        avHp = (double) motors[0][i];
                    }
                    // Caps available HP at the rating, so a fan running faster than the motor
                    // never credits more than nameplate HP.
                    avHp = Math.Min((double) motors[0][i], avHp);

                    object mrsid = "";
                    object mrsSpecID = "";
                    decimal motorPrice = 0;

                    // A row is kept only if its HP is inside [minHp, maxHp] and not above the cap,
                    // and its available HP covers the fan BHP. For example, with min 1, max 20,
                    // cap 15, fan BHP 6.8 and avHp 7.5, a 10 HP row passes.
                    if ((double) motors[0][i] >= minHp && (double) motors[0][i] <= maxHp && (double) motors[0][i] <= maxFeatureStringMotorHP &&
                        avHp >= fan.Bhp && rpmGood == true)
                    {
                        if (gen == "RQ")
                        {
                            string eff = Mtreff;
                            // The price lookup is keyed by the motor code from GetMotorCode, not
                            // by the row's frame. It is passed together with the rpm text and the
                            // efficiency label, all by ref.
                            string frame = GetMotorCode(gen, Convert.ToDouble(motors[0][i]), rpm, (string) motors[1][i], sp.FeatureString.GetFSType).ToString();
                            string rpmText = rpm.ToString();
                            motorPrice = sp.EcatRepo.EngineeringDataRepository.GetMotorPrice(ref frame, ref rpmText, ref eff, ref mrsid, ref mrsSpecID);
                            var motor = Motor.Create(
                                        rpm,
                                        isOdpCasing,
                                        isStandardEfficiency,
                                        effType,
                                        hasBypass,
                                        Convert.ToDouble(motors[0][i]),
                                        avHp,
                                        Convert.ToDouble(motors[3][i]),
                                        (string)motors[1][i],
                                        Convert.ToInt32(motors[2][i]),
                                        Convert.ToDouble(motors[4][i]),
                                        motorPrice
                                    );
                            // The RQ path writes the motor fields straight into fan.Output and
                            // attaches that object, instead of building a new output as the other
                            // path does.
                            var mf = fan.Output;
                            mf.MtrHP = motor.Hp;
                            mf.MtrRPM = rpm;
                            mf.MtrFLA = Math.Round(motor.Fla, 1) + "";
                            mf.MtrBypass = (hasBypass ? "Yes" : "No");
                            mf.BeltLoss = beltLoss;
                            mf.MotorCode = GetMotorCode(gen, Convert.ToDouble(motors[0][i]), rpm, (string) motors[1][i], sp.FeatureString.GetFSType);
                            mf.MtrFrame = motor.Frm;
                            mf.MtrWR2 = motor.Wr + "";
                            mf.nMtrEff = motor.Efficiency;
                            mf.sMtrEff = motor.EfficiencyType;
                            mf.MotorPrice = motorPrice;
                            mf.AvHP = avHp;

                            // SetAllData runs after the motor fields are set, so whatever it
                            // derives sees this motor's values.
                            FanRepository.SetAllData(mf, sp.FanSelectionProperties.Altitude, fan.Type, sp, avHp);
                            motor.Data = mf;
                            mList.Add(motor);
                        }
                        else
                        {
                            string eff = Mtreff;
                            string frame = GetMotorCode(gen, Convert.ToDouble(motors[0][i]), rpm, (string) motors[1][i], sp.FeatureString.GetFSType).ToString();
                            string rpmText = rpm.ToString();
                            motorPrice = sp.EcatRepo.EngineeringDataRepository.GetMotorPrice(ref frame, ref rpmText, ref eff, ref mrsid, ref mrsSpecID);
                            var motor = Motor.Create(
                                rpm,
                                isOdpCasing,
                                isStandardEfficiency,
                                effType,
                                hasBypass,
                                (double)motors[0][i],
                                avHp,
                                Convert.ToDouble(motors[3][i]),
                                (string)motors[1][i],
                                Convert.ToInt32(motors[2][i]),
                                Convert.ToDouble(motors[4][i]),
                                motorPrice
                            );
                            double TotalSP;
                            if (fan.Type == FanType.Return || fan.Type == FanType.Exhaust)
                            {
                                // Return and exhaust fans report the return-side static pressure.
                                // Supply fans report the selection's total static pressure.
                                TotalSP = sp.EC.n_ISPReturn;
                            }
                            else
                            {
                                TotalSP = sp.FanSelectionProperties.TotalStaticPressure;
                            }
                            // The fan fields are copied from the current fan.Output and the motor
                            // fields are filled from this row. CFM and FanDamper come from the
                            // selection properties rather than from the fan.
                            var motorOutput = new FanOutputData()
                            {
                                AllData = fan.Output.AllData,
                                BlowerWeight = fan.Output.BlowerWeight,
                                CFM = Convert.ToInt32(sp.FanSelectionProperties.TotalCfm),
                                FIVFD = fan.Output.FIVFD,
                                FanCode = fan.Output.FanCode,
                                FanDamper = (sp.FanSelectionProperties.FanDamper ? "Yes" : "No"),
                                FanDia = fan.Output.FanDia,
                                FanID = fan.Output.FanID,
                                FanPrice = fan.Output.FanPrice,
                                FanQty = fan.Output.FanQty,
                                LWCI = fan.Output.LWCI,
                                LWCO = fan.Output.LWCO,
                                BeltLoss = beltLoss,
                                AvHP = avHp,
                                MotorCode = GetMotorCode(gen, Convert.ToDouble(motors[0][i]), rpm, (string)motors[1][i], sp.FeatureString.GetFSType),
                                MotorPrice = motorPrice,
                                MotorWeight = fan.Output.MotorWeight,
                                MtrBypass = (hasBypass ? "Yes" : "No"),
                                MtrCasing = (isOdpCasing ? "ODP" : "TEFC"),
                                MtrFLA = Math.Round(motor.Fla, 1) + "",
                                MtrFrame = motor.Frm,
                                MtrHP = motor.Hp,
                                MtrRPM = rpm,
                                MtrVolt = fan.Output.MtrVolt,
                                MtrWR2 = motor.Wr + "",
                                NewBHP = fan.Output.NewBHP,
                                NewFanEff = fan.Output.NewFanEff,
                                NewRPM = fan.Output.NewRPM,
                                NewWidth = fan.Output.NewWidth,
                                FullWidth = fan.Output.FullWidth,
                                NewWidthPct = fan.Output.NewWidthPct,
                                PlenumDP = fan.Output.PlenumDP,
                                ReliefDSP = fan.Output.ReliefDSP,
                                ScreenDP = fan.Output.ScreenDP,
                                TSP = fan.Output.TSP,
                                TotalSP = TotalSP,
                                VFD = fan.Output.VFD,
                                VFDQty = fan.Output.VFDQty,
                                VFDinstall = fan.Output.VFDinstall,
                                nMtrEff = motor.Efficiency,
                                sMtrEff = motor.EfficiencyType,
                                RPMTest = fan.Output.RPMTest,
                                RPMMAX = fan.Output.RPMMAX,
                                SPBaseMax = fan.Output.SPBaseMax,
                                CFMBaseMax = fan.Output.CFMBaseMax,
                                BHPBaseMax = fan.Output.BHPBaseMax,
                                FanType = fan.Output.FanType
                            };
                            // fan.Output is replaced for each accepted motor, so the next accepted
                            // row copies its fan fields from this new object. After Get returns,
                            // fan.Output holds the data of the last accepted motor.
                            fan.Output = motorOutput;
                            // Here the altitude comes from sp.RLCond, while the RQ path uses the
                            // selection properties.
                            FanRepository.SetAllData(fan.Output, sp.RLCond.iAltitude, fan.Type, sp, avHp);
                            motor.Data = motorOutput;
                            mList.Add(motor);
                        }
                    }
                }
            }
            // An empty list means no row passed both getMotors and the filters above.
            return mList;
        }

        protected MotorRepository() { }

        /// <summary>
        /// The constructor is protected, so instances are made through this factory.
        /// </summary>
        public static MotorRepository Create()
        {
            return new MotorRepository();
        }

        private static bool CheckFS(string fs, string check, int locatioon, int length)
        {
            // Cuts length characters from location and tests them against a comma-separated list
            // with string Contains. For example, box "B" with location 0 and length 1 matches
            // "ABC". It throws if the cut runs past the end of fs.
            string sub = fs.Substring(locatioon, length);
            return check.Contains(sub);
        }

        private object[][] getMotors(string gen, string box, double mtrRpm, double fanRpm, double bhp, bool bypass, string eff, string volt, Fan f, SystemProperties sp, out double beltLoss, bool ecm = false, bool vfds = false)
        {

            // A value of 1 means no belt loss. Only the belt-loss branch below changes it, and Get
            // copies it into output data as is.
            beltLoss = 1;
            double BHP = bhp;
            string RPM = mtrRpm.ToString();
            FanOutputData fanData;
            // The fan type selects which output block in sp supplies the motor voltage for the AH
            // single-phase test.
            switch (f.Type)
            {
                case FanType.Supply: fanData = sp.FanOutputData; break;
                case FanType.Exhaust: fanData = sp.ExhaustFanOutputData; break;
                case FanType.Return: fanData = sp.ReturnFanOutputData; break;
                default: fanData = sp.FanOutputData; break;
            }

            bool change = false;
            // These generation and drive combinations size the motor from the fan's speed ratio
            // instead of adding belt loss.
            if (gen == "RL" || gen == "M3" ||
                (gen == "RN" && CheckFS(box, "ABC", 0, 1) && f.Type != FanType.Exhaust) ||
                (gen == "RN" && box == "E" && !(sp.FeatureString.UnitOptions.Has_HeatWheel && f.Type == FanType.Exhaust)) ||
                (gen == "RN" && box == "E" && FanRepository.GetFanDriveType(gen, box, f.Type.ToString(), sp) == "D") ||
                (gen == "RQ" && FanRepository.GetFanDriveType(gen, box, f.Type.ToString(), sp) == "D"))
            {
                if (bypass)
                {
                    // With bypass, the BHP scales by the cube of mtrRpm/fanRpm and is then divided
                    // by the ServiceFactor constant. For example, bhp 4 with 1760/1320 gives about
                    // 9.48 before that division.
                    BHP = (bhp * Math.Pow(mtrRpm / fanRpm, 3)) / Convert.ToDouble(UnitServices.SelectFanConstant("ServiceFactor"));
                }
                else
                {
                    // Without bypass the scaling is linear. For example, bhp 4 at 1760/1320 gives
                    // about 5.33.
                    BHP = bhp * (mtrRpm / fanRpm);
                }
            }
            else
            {
                if (gen == "AH")
                    BHP = bhp;
                else if (gen == "HB")
                {
                    if (vfds)
                    {
                        BHP = bhp * (mtrRpm / fanRpm);
                    }
                    else
                    {
                        BHP = bhp;
                    }
                    // HB and F1 set RPM to "HB", so the inertia test below reads column ICAPHB
                    // instead of ICAP plus the motor speed.
                    RPM = "HB";
                }
                else if (gen == "F1")
                {
                    BHP = bhp;
                    RPM = "HB";
                }
                else
                {
                    // change marks the belt-driven case, and the WR2 step below then reflects the
                    // blower inertia through the speed ratio.
                    change = true;
                    // FanBeltLoss returns a percentage, so beltLoss becomes a multiplier. For
                    // example, bhp 1 gives 9.027 percent and a multiplier of 1.09027.
                    beltLoss = (1 + FanBeltLoss(bhp) / 100);
                    BHP = bhp * beltLoss;
                }
            }

            // The required BHP never drops below the fan's own BHP, even when a speed ratio below
            // 1 would lower it.
            BHP = Math.Max(BHP, bhp);
            string add = "";
            string sql;
            if (gen == "HB")
                sql = "Select * From [FanMotor] Where [HB] = True order by [HP]";
            else if (gen == "RQ")
            {
                // add carries the RQ model suffix, "-SC", "-VFD" or "-ECM". It picks the RQ flag
                // column here and makes IsMotorForSale accept every row.
                if (f.Model.Substring((f.Model.Length - 4), 3) == "-SC")
                {
                    add = f.Model.Substring((f.Model.Length - 4), 3);
                }
                else if (f.Model.Substring((f.Model.Length - 5), 4) == "-VFD" ||
                         f.Model.Substring((f.Model.Length - 5), 4) == "-ECM")
                {
                    add = f.Model.Substring((f.Model.Length - 5), 4);
                }
                else
                {
                    add = "";
                }
                if (add == "")
                {
                    sql = "Select * From [FanMotor] Where [HP] >= 1 and [HP] >= " +
                          BHP + " and [available] = True order by HP";
                }
                else if (add == "-SC")
                {
                    // For -SC, the fan speed must lie within the row's MinSpeed to MaxSpeed range,
                    // and no HP lower bound is applied in SQL.
                    sql = "Select * From [FanMotor] Where [RQ" + add + "] = True and MinSpeed <=" +
                          fanRpm + " and MaxSpeed >= " + fanRpm + " Order by [HP]";
                }
                else
                {
                    sql = "Select * From [FanMotor] Where [RQ" + add + "] = True order by [HP]";
                }
            }
            else
            {
                // A fan BHP of exactly 0.5 or 0.33 asks for that exact rating. This test comes
                // before the F1 and AH cases.
                if ((bhp == .5 || bhp == .33) && vfds == false)
                    sql = "Select * From [FanMotor] Where [HP] = " +
                          bhp + " and [available] = True";
                else if (gen == "F1")
                    sql = "Select * From [FanMotor] Where [HP] >= 0.5 and [HP] >= " +
                          BHP + " and [F1] = True order by HP";
                else if (gen == "AH")
                {
                    if (ecm == true)
                    {
                        // The character at index 5 of the voltage text being "1" limits ECM motors
                        // to under 3 HP. The same index marks the single-phase FLA columns below.
                        if (fanData.MtrVolt.Substring(5, 1) == "1")
                        {
                            sql = "Select * From [AH3FanMotor] Where [AH] = True  and Frame3500='ECM' and [HP] < 3 order by [HP]";
                        }
                        else
                        {
                            sql = "Select * From [AH3FanMotor] Where [AH] = True  and Frame3500='ECM' order by [HP]";
                        }
                    }
                    else
                    {
                        sql = "Select * From [AH3FanMotor] Where [AH] = True  and Frame3500 <> 'ECM' order by [HP]";
                    }
                }
                else
                    sql = "Select * From [FanMotor] Where [HP] >= 1 and [HP] >= " +
                          BHP + " and [available] = True order by HP";
            }
            var dt = UnitServices.GetTableFromFans(sql);

            var j = 0;
            string fanId = f.Model;
            double fan1WR2;
            if (change)
            {
                // For belt drive the blower WR2 is multiplied by (fanRpm/mtrRpm) squared and by
                // 1.10. For example, 1320/1760 gives a factor of about 0.619.
                fan1WR2 = FansGetBlowerWR2(gen, fanId);
                fan1WR2 = fan1WR2 * Math.Pow(fanRpm / mtrRpm, 2) * 1.10;
            }
            else
            {
                fan1WR2 = FansGetBlowerWR2(gen, fanId);
            }

            // The nine column arrays are sized to the full row count. Slots past the last accepted
            // row stay null, which is why Get skips null HP entries.
            var motorList = new object[9][];
            for (int i = 0; i < 9; i++)
                motorList[i] = new object[dt.Rows.Count];

            foreach (DataRow r in dt.Rows)
            {
                // A row is kept when its inertia capacity for this speed reaches the fan WR2 and
                // it is for sale. For example, RPM "1760" reads ICAP1760.
                if ((double) r["ICAP" + RPM] >= fan1WR2 && IsMotorForSale(mtrRpm, (double) r["HP"], eff, volt, gen, add))
                {
                    if (gen == "HB")
                    {
                        motorList[0][j] = (double) r["HP"];
                        motorList[1][j] = Convert.ToString(r["FRAMEHB"]);
                        motorList[2][j] = (double) r["ICAPHB"];
                        // For HB the FLA column is FLAHB_ plus the first three voltage characters,
                        // with "_SP" appended when index 5 is "1". The VFD flag chooses between
                        // the VS and MT code and efficiency columns.
                        var voltK = volt.Substring(0, 3);
                        if (volt.Substring(5, 1) == "1")
                            voltK = voltK + "_SP";
                        motorList[4][j] = (double) r["FLAHB_" + voltK];
                        if (vfds)
                        {
                            motorList[5][j] = r["HB_VSCode"];
                            motorList[3][j] = (double) r["EFFHB_VS"];
                        }
                        else
                        {
                            motorList[5][j] = r["HB_MTCode"];
                            motorList[3][j] = (double) r["EFFHB_MT"];
                        }
                    }
                    else
                    {
                        motorList[0][j] = (double) r["HP"];
                        motorList[1][j] = (string) r["FRAME" + mtrRpm];
                        motorList[2][j] = (double) r["ICAP" + mtrRpm];
                        // The efficiency and FLA columns combine the speed with the two-letter
                        // efficiency prefix. The FLA column also adds the voltage key, with "SP"
                        // appended and no underscore.
                        motorList[3][j] = Convert.ToDouble(r[eff.Substring(0, 2).ToUpper() + "EFF" + mtrRpm]);
                        var voltageKey = volt.Substring(0, 3);
                        if (volt.Substring(5, 1) == "1")
                            voltageKey = voltageKey + "SP";
                        motorList[4][j] =
                            Convert.ToDouble(r["FLA" + mtrRpm + eff.Substring(0, 2).ToUpper() + voltageKey]);

                        if (gen == "RL" || gen == "AH")
                            motorList[5][j] = r["MotorCode" + mtrRpm];
                        else if (gen == "M3")
                            motorList[5][j] = r["M3MotorCode" + mtrRpm];
                        else if (gen == "RQ")
                        {
                            motorList[5][j] = r["RQMotorCode" + mtrRpm];
                            // Only RQ fills columns 6 to 8. Get reads them for -ECM and -SC
                            // models.
                            motorList[6][j] = (double) r["NominalRPM"];
                            motorList[7][j] = (double) r["MinRPM"];
                            motorList[8][j] = (double) r["MaxRPM"];
                        }
                        else
                            motorList[5][j] = ((string) r["RMMotorCode" + mtrRpm]).ToUpper();
                    }
                    j += 1;
                }
                // Rows arrive in HP order, so outside HB and AH this keeps the three smallest
                // qualifying motors and stops reading.
                if (j == 3 && gen != "HB" && gen != "AH") break;
            }

            // Get's loop tests for null, so returning null when nothing qualified yields an empty
            // result there.
            if (j == 0)
                return null;
            return motorList;
        }

        /// <summary>
        /// Evaluates a fourth-degree polynomial in the natural log of bhp and returns a percentage.
        /// bhp must be positive for Math.Log.
        /// </summary>
        private static double FanBeltLoss(double bph)
        {
            var a0 = 9.027;
            var a1 = -3.351;
            var a2 = 1.032;
            var a3 = -0.178;
            var a4 = 0.01303;
            double T2 = a0 + a1 * Math.Log(bph) + a2 * Math.Pow(Math.Log(bph), 2) +
                        a3 * Math.Pow(Math.Log(bph), 3) + a4 * Math.Pow(Math.Log(bph), 4);
            return T2;
        }

        private static double FansGetBlowerWR2(string gen, string FanID)
        {
            // The patterns are unanchored, so a match anywhere in the ID counts. A matching ID is
            // cut to its first six characters before lookup.
            if (System.Text.RegularExpressions.Regex.IsMatch(FanID, "RM\\d\\d\\dB\\d\\d") ||
                System.Text.RegularExpressions.Regex.IsMatch(FanID, "RN\\d\\d\\dD\\d\\d") ||
                System.Text.RegularExpressions.Regex.IsMatch(FanID, "RQ\\d\\d\\dD\\d\\d") ||
                gen == "HB" ||
                System.Text.RegularExpressions.Regex.IsMatch(FanID, ".*\\-ECM")||
                System.Text.RegularExpressions.Regex.IsMatch(FanID,".*\\-VFD") ||
                System.Text.RegularExpressions.Regex.IsMatch(FanID, ".*\\-SC")
                )
                FanID = FanID.Substring(0, 6);
            // For RQ, characters 6 to 9 are dropped. For example, "MW1234-56-X" becomes "MW1234X".
            if (gen == "RQ" && System.Text.RegularExpressions.Regex.IsMatch(FanID, "MW\\d\\d\\d\\d\\-\\d\\d\\-.*"))
                FanID = FanID.Substring(0, 6) + FanID.Substring(10);
            // Looks up the blower WR2 for this generation and ID, doubling any apostrophes, and
            // leaves out rows whose description contains Damper.
            return Convert.ToDouble(UnitServices.GetScalarFromFans("Select [WR2C1] From [FanModel] Where [Generation] = '" + gen.Replace("'", "''") + "' AND [FanID] = '" + FanID.Replace("'", "''") + "' and Description Not Like '*Damper*' ;"));
        }

        private static bool IsMotorForSale(double mtrRpm, double hp, string eff, string volts, string gen, string motorType)
        {
            var forSale = false;
            // RQ rows with a model suffix are always accepted. Standard efficiency defers to
            // CheckMotorSale, and every other case is accepted.
            if (gen == "RQ" && motorType != "")
            {
                forSale = true;
            }
            else if (eff == "Standard")
            {
                forSale = UnitServices.CheckMotorSale(hp, volts, mtrRpm);
            }
            else
                forSale = true;
            return forSale;
        }

        /// <summary>
        /// Get passes the motor speed as fanRpm, so 1760 reads column MaxHP1760 from NewFans.
        /// </summary>
        private static double GetMaxRPMHP(string gen, string fanId, int fanRpm, string fs)
        {
            string sWhichOrder = "";

            if (gen == "RN")
            {
                // For RN, feature-string characters 4 to 6 are resolved through RM_GetBoxSize.
                // Product area E adds an index ordering, so the scalar read takes the first row by
                // index.
                string box = fs.Substring(4, 3);
                string SubBox = "";
                var prodArea = QUANOTO.Ecat.SystemPerformance.mdlRM.RM_GetBoxSize(ref box, ref SubBox);
                if (prodArea == "E")
                {
                    sWhichOrder = " order by index";
                }
            }

            return Convert.ToDouble(UnitServices.GetScalarFromFans("Select [MaxHP" + fanRpm + "] From [NewFans] Where [FanID] = '" + fanId.Replace("'", "''") + "' and [Generation] ='" + gen.Replace("'", "''") + "'" +
                                    sWhichOrder + ";"));
        }

        public static string GetMotorCode(string gen, double hp, int rpm, string frame, FeatureStringType t)
        {
            // Only the RM and RN generation codes are handled. Any other throws
            // NotImplementedException.
            if (gen != "RM" && gen != "RN")
                throw new NotImplementedException();

            string query;
            // Universal feature strings read UR_SizeCode. All other types read the RMMotorCode
            // column for the speed, matched on HP and the frame for that speed.
            if (t != FeatureStringType.Universal)
                query = "Select [RMMotorCode" + rpm + "] from [FanMotor] Where [HP] = " + hp + " and [Frame" + rpm +
                        "] = '" + frame.Replace("'", "''") + "';";
            else
                query = query = "Select [UR_SizeCode] from [FanMotor] Where [HP] = " + hp + " and [Frame" + rpm +
                                "] = '" + frame.Replace("'", "''") + "';";
            return (string)UnitServices.GetScalarFromFans(query);
        }
    }
}
