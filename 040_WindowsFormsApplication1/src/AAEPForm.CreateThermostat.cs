namespace WindowsFormsApplication1 {
	using System.IO;
	using System.Windows.Forms;
	using ZoneLoadsLib;
	using EnergyPlusLibrary;

    public partial class AAEPForm : Form {
		#region private methods
		private void createthermostat(int systemnumber) {
			ReadInCompactSchedulesClass readin = new ReadInCompactSchedulesClass();
			readin.readinschedules("ThermostatSchedules.idf");

			string tstatscheduleC = "SimpleTstatCool" + systemnumber;
			string tstatscheduleH = "SimpleTstatHeat" + systemnumber;

			int tstatsettingsC = -1;
			for (int i = 0; i < readin.nschedules; i ++) {
				if (readin.Schedules[i].name == tstatscheduleC) {
					tstatsettingsC = i;
				}
			}
			if (tstatsettingsC < 0) {
				tstatsettingsC = readin.nschedules;
				readin.nschedules ++;
			}
			readin.Schedules[tstatsettingsC] = new EPcompactschedule();
			readin.Schedules[tstatsettingsC].limitstypename = "Temperature";
			readin.Schedules[tstatsettingsC].name = tstatscheduleC;
			readin.Schedules[tstatsettingsC].ndates = 1;
			readin.Schedules[tstatsettingsC].datedata[0] = new EPthroughdate();
			readin.Schedules[tstatsettingsC].datedata[0].month = 12;
			readin.Schedules[tstatsettingsC].datedata[0].day = 31;
			readin.Schedules[tstatsettingsC].datedata[0].ndays = 5;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[0] = new EPscheduledays();
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[0].daytypes = "SummerDesignDay";
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[0].nlimits = 1;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[0].times[0] = new EPtimelimits();
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[0].times[0].hour = 24;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[0].times[0].minute = 0;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[0].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[1] -32)/1.8;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[1] = new EPscheduledays();
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[1].daytypes = "WinterDesignDay";
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[1].nlimits = 1;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[1].times[0] = new EPtimelimits();
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[1].times[0].hour = 24;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[1].times[0].minute = 0;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[1].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3] -32)/1.8;
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2] = new EPscheduledays();
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].daytypes = "Weekdays";
			if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0] < bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0]) {
				convthermostat result = new convthermostat();
				result = compth1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3]);
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[j].minute = 0;
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0] > bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0]) {
				convthermostat result = new convthermostat();
				result = compth2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3]);
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[j].minute = 0;
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0] == bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0]) {
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].nlimits = 1;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[0] = new EPtimelimits();
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[0].minute = 0;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[0].hour = 24;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[2].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3] -32)/1.8;
			}
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3] = new EPscheduledays();
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].daytypes = "Saturday";
			if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1] < bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1]) {
				convthermostat result = new convthermostat();
				result = compth1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3]);
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[j].minute = 0;
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1] > bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1]) {
				convthermostat result = new convthermostat();
				result = compth2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3]);
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[j].minute = 0;
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1] == bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1]) {
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].nlimits = 1;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[0] = new EPtimelimits();
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[0].minute = 0;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[0].hour = 24;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[3].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3] -32)/1.8;
			}
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4] = new EPscheduledays();
			readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].daytypes = "Sunday AllOtherDays";
			if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2] < bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2]) {
				convthermostat result = new convthermostat();
				result = compth1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3]);
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[j].minute = 0;
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2] > bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2]) {
				convthermostat result = new convthermostat();
				result = compth2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3]);
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[j].minute = 0;
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2] == bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2]) {
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].nlimits = 1;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[0] = new EPtimelimits();
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[0].minute = 0;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[0].hour = 24;
				readin.Schedules[tstatsettingsC].datedata[0].dayinfo[4].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[3] -32)/1.8;
			}
			int tstatsettingsH = -1;
			for (int i = 0; i < readin.nschedules; i ++) {
				if (readin.Schedules[i].name == tstatscheduleH) {
					tstatsettingsH = i;
				}
			}
			if (tstatsettingsH < 0) {
				tstatsettingsH = readin.nschedules;
				readin.nschedules ++;
			}
			readin.Schedules[tstatsettingsH] = new EPcompactschedule();
			readin.Schedules[tstatsettingsH].limitstypename = "Temperature";
			readin.Schedules[tstatsettingsH].name = tstatscheduleH;
			readin.Schedules[tstatsettingsH].ndates = 1;
			readin.Schedules[tstatsettingsH].datedata[0] = new EPthroughdate();
			readin.Schedules[tstatsettingsH].datedata[0].month = 12;
			readin.Schedules[tstatsettingsH].datedata[0].day = 31;
			readin.Schedules[tstatsettingsH].datedata[0].ndays = 5;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[0] = new EPscheduledays();
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[0].daytypes = "SummerDesignDay";
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[0].nlimits = 1;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[0].times[0] = new EPtimelimits();
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[0].times[0].hour = 24;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[0].times[0].minute = 0;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[0].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2] -32)/1.8;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[1] = new EPscheduledays();
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[1].daytypes = "WinterDesignDay";
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[1].nlimits = 1;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[1].times[0] = new EPtimelimits();
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[1].times[0].hour = 24;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[1].times[0].minute = 0;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[1].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[0] -32)/1.8;
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2] = new EPscheduledays();
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].daytypes = "Weekdays";
			if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0] < bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0]) {
				convthermostat result = new convthermostat();
				result = compth1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2]);
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[j].minute = 0;
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0] > bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0]) {
				convthermostat result = new convthermostat();
				result = compth2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2]);
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[j].minute = 0;
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 0] == bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 0]) {
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].nlimits = 1;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[0] = new EPtimelimits();
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[0].minute = 0;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[0].hour = 24;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[2].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2] -32)/1.8;
			}
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3] = new EPscheduledays();
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].daytypes = "Saturday";
			if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1] < bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1]) {
				convthermostat result = new convthermostat();
				result = compth1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2]);
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[j].minute = 0;
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1] > bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1]) {
				convthermostat result = new convthermostat();
				result = compth2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2]);
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[j].minute = 0;
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 1] == bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 1]) {
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].nlimits = 1;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[0] = new EPtimelimits();
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[0].minute = 0;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[0].hour = 24;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[3].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2] -32)/1.8;
			}
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4] = new EPscheduledays();
			readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].daytypes = "Sunday AllOtherDays";
			if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2] < bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2]) {
				convthermostat result = new convthermostat();
				result = compth1(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2]);
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[j].minute = 0;
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2] > bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2]) {
				convthermostat result = new convthermostat();
				result = compth2(bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2], bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[0], bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2]);
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].nlimits = result.nlimits;
				for (int j = 0; j < result.nlimits; j ++) {
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[j] = new EPtimelimits();
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[j].minute = 0;
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[j].hour = result.limits[j];
					readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[j].value = result.vals[j];
				}
			} else if (bld.systems[systemnumber].dsAirSys.Air1.OccSched[0, 2] == bld.systems[systemnumber].dsAirSys.Air1.OccSched[1, 2]) {
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].nlimits = 1;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[0] = new EPtimelimits();
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[0].minute = 0;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[0].hour = 24;
				readin.Schedules[tstatsettingsH].datedata[0].dayinfo[4].times[0].value = (bld.systems[systemnumber].dsAirSys.Air1.SetPoint[2] -32)/1.8;
			}
			using (StreamWriter sw = File.CreateText("ThermostatSchedules.idf")) {
				for (int j = 0; j < readin.nlimits; j ++) {
					readin.typelimits[j].writeout(sw);
					sw.WriteLine();
				}
				for (int j = 0; j < readin.nschedules; j ++) {
					readin.Schedules[j].writeout(sw);
					sw.WriteLine();
				}
			}
		}

		private void createthermostat2() {
		}
		#endregion
	}
}
