/*
 * Reads motor catalog records into Motor objects. getMotorTable queries Motors_Definitions for one
 * MotorID whose VoltageCode contains the given code. ReadMotor copies the single matching row into
 * a new or caller-supplied Motor and reports whether a row existed. The public getMotorInfo
 * overloads turn "no row" into an ArgumentException, and getMotorsInfo repeats the single-ID
 * lookup for each ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Microsoft.VisualBasic;
using QUANOTO.DataAccess.Repository.Sql;

namespace QUANOTO.Motors
{
    public class MotorDataAccess
    {
        /// <summary>
        /// The result keeps the order of MotorIDs, and a duplicate ID yields a second, separate
        /// Motor. Any ID without a record throws and aborts the whole list.
        /// </summary>
        public static MotorList getMotorsInfo(List<string> MotorIDs, SqlQUANOTOEcatRepository myConn, String MotorVoltageCode)
        {
            MotorList motors = new MotorList();
            foreach (string ID in MotorIDs)
                motors.Add(getMotorInfo(ID.ToString(), myConn, MotorVoltageCode));

            return motors;
        }

        public static Motor getMotorInfo(string MotorID, SqlQUANOTOEcatRepository myConn, String MotorVoltageCode)
        {
            Boolean FoundRecord = false;
            DataTable motorTable = getMotorTable(MotorID, myConn, MotorVoltageCode);
            // ReadMotor returns a fresh, default Motor even when the table is empty, so
            // FoundRecord is the only signal that data was loaded.
            Motor MyMotor = ReadMotor(motorTable, ref FoundRecord);

            if (!FoundRecord)
                throw new ArgumentException("No motor (" + MotorID + ") found in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " with motor voltage code (" + MotorVoltageCode + ")");

            return MyMotor;
        }

        public static Motor getMotorInfo(ref Motor MyMotor, string MotorID, SqlQUANOTOEcatRepository myConn, String MotorVoltageCode)
        {
            Boolean FoundRecord = false;
            DataTable motorTable = getMotorTable(MotorID, myConn, MotorVoltageCode);
            // This overload fills the caller's instance in place. On an empty table that instance
            // is left untouched before the exception below.
            MyMotor = ReadMotor(motorTable, ref FoundRecord, MyMotor);

            if (!FoundRecord)
                throw new ArgumentException("No motors found in " + System.Reflection.MethodInfo.GetCurrentMethod().Name);

            return MyMotor;
        }

        private static DataTable getMotorTable(string MotorID, SqlQUANOTOEcatRepository myConn, string MotorVoltageCode)
        {
            // The LIKE pattern wraps the code in %, so any VoltageCode containing it matches; for
            // example, a code "46" also matches "460". The MotorID must match exactly.
            string cmdtext = @"Select * from [Motors_Definitions] " +
                            string.Format("where [MotorID] = '{0}' ", EscapeSqlLiteral(MotorID)) +
                            "and [VoltageCode] like '%" + EscapeSqlLiteral(MotorVoltageCode) + "%';";

            DataTable dt = new DataTable();
            dt = myConn.GetDbDataTable(cmdtext);

            return dt;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each quote keeps it inside the literal, so ab'c becomes ab''c. A null value
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static Motor ReadMotor(DataTable motorTable, ref Boolean FoundRecord, Motor motor = null)
        {
            FoundRecord = false;
            // This check runs before any field is written, so a supplied motor is not partly
            // overwritten when rows are ambiguous.
            if (motorTable.Rows.Count > 1)
                throw new Exception("More than one motor record was found");

            motor ??= new Motor();
            foreach (DataRow dr in motorTable.Rows)
            {
                FoundRecord = true;
                // The Efficiency, Frequency and RPM columns each seed both the nominal and the
                // operating value. This makes HP_available equal HP_nominal until RPM_operating is
                // changed.
                motor.Efficiency_nominal = (float)Conversion.Val(dr["Efficiency"].ToString());
                motor.Efficiency_operating = (float)Conversion.Val(dr["Efficiency"].ToString());
                motor.Amps_FullLoad = Conversion.Val(dr["Amps_FullLoad"].ToString());
                motor.Amps_LockedRotor = Conversion.Val(dr["Amps_LockedRotor"].ToString());
                motor.Amps_RunLoad = Conversion.Val(dr["Amps_RunLoad"].ToString());
                motor.Frequency_nominal = Conversion.Val(dr["Frequency"].ToString());
                motor.Frequency_operating = (float)Conversion.Val(dr["Frequency"].ToString());
                motor.HP_nominal = Conversion.Val(dr["HP"].ToString());
                motor.kW_nominal = Conversion.Val(dr["kW"].ToString());
                motor.MotorID = dr["MotorID"].ToString();
                // Conversion.Val reads the leading number of the text and gives 0 if there is
                // none. The checked cast throws OverflowException when the rounded value exceeds
                // the int range.
                motor.Phase = checked((int)Math.Round(Conversion.Val(dr["Phase"].ToString())));
                motor.RPM_nominal = checked((int)Math.Round(Conversion.Val(dr["RPM"].ToString())));
                motor.RPM_operating = checked((int)Math.Round(Conversion.Val(dr["RPM"].ToString())));
                motor.Voltage = checked((int)Math.Round(Conversion.Val(dr["Voltage"].ToString())));
                motor.MinRPM = checked((int)Math.Round(Conversion.Val(dr["MinimumRPM_Design"].ToString())));
                motor.MaxRPM = checked((int)Math.Round(Conversion.Val(dr["MaximumRPM_Design"].ToString())));
                motor.Weight = Conversion.Val(dr["Weight"].ToString());
                motor.ICAP = Conversion.Val(dr["ICAP"].ToString());
                motor.FrameSize = dr["FrameSize"].ToString();
            }

            return motor;
        }
    }
}
