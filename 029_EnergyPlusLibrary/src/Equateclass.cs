/*
 * Copies building-model records, such as daylighting, HVAC parts, constructions, zone geometry,
 * schedules and utility tariffs, by creating a new target object and filling it from the source
 * field by field. Fixed arrays are copied with literal bounds that must fit the sizes the targets'
 * constructors allocate. Count fields such as nsurfaces, nvertices, nblocks or ndates set the
 * bounds of the variable loops. Composite methods hand work down the chain: a five-zone building
 * goes through floors, basement and plenums, zones, surfaces and windows, and a total tariff goes
 * through its rate, ratchet, variable and schedule copiers. The class keeps no state, so calls can
 * come in any order.
 */
namespace EnergyPlusLibrary
{
    /// <summary>
    /// The class has no fields, so one instance can serve any number of calls and no call affects
    /// another. Every method starts from a fresh object made with new, never from the argument
    /// itself, and returns that object.
    /// </summary>
    public class Equateclass
    {
        // Fuction used to equate daylighting controls
        public EPDaylighting equatedaylighting(EPDaylighting d1)
        {
            // Both reference points' x, y and z coordinates, fractions and illuminance setpoints
            // are copied whatever nreferencepoints holds. A record that uses only one point still
            // carries its second-point values into the copy.
            EPDaylighting d2 = new EPDaylighting();
            d2.fracfirstpoint = d1.fracfirstpoint;
            d2.fracsecondpoint = d1.fracsecondpoint;
            d2.glareangle = d1.glareangle;
            d2.illuminancesetpoint1 = d1.illuminancesetpoint1;
            d2.illuminancesetpoint2 = d1.illuminancesetpoint2;
            d2.lightingcontroltype = d1.lightingcontroltype;
            d2.maxglareindex = d1.maxglareindex;
            d2.mininputpowerfrac = d1.mininputpowerfrac;
            d2.minlightingoutputfrac = d1.minlightingoutputfrac;
            d2.ncontrolsteps = d1.ncontrolsteps;
            d2.nreferencepoints = d1.nreferencepoints;
            d2.problightingreset = d1.problightingreset;
            d2.xfirstpoint = d1.xfirstpoint;
            d2.xsecondpoint = d1.xsecondpoint;
            d2.yfirstpoint = d1.yfirstpoint;
            d2.ysecondpoint = d1.ysecondpoint;
            d2.zfirstpoint = d1.zfirstpoint;
            d2.zonename = d1.zonename;
            d2.zsecondpoint = d1.zsecondpoint;
            return d2;
        }

        // function to equate electricchiller
        public EPelectricchiller equateelectricchiller(EPelectricchiller c1)
        {
            // The scalar settings, node names and curve name are assigned one by one; the three
            // coefficient arrays below are handled separately because they live inside the target.
            EPelectricchiller c2 = new EPelectricchiller();
            c2.name = c1.name;
            c2.condensertype = c1.condensertype;
            c2.nomcap = c1.nomcap;
            c2.nominalcop = c1.nominalcop;
            c2.chilledwaterinletnodename = c1.chilledwaterinletnodename;
            c2.chilledwateroutletnodename = c1.chilledwateroutletnodename;
            c2.condenserinletnodename = c1.condenserinletnodename;
            c2.condenseroutletnodename = c1.condenseroutletnodename;
            c2.minplr = c1.minplr;
            c2.maxplr = c1.maxplr;
            c2.optimumplr = c1.optimumplr;
            c2.designcondenserinlettemp = c1.designcondenserinlettemp;
            c2.temprisecoeff = c1.temprisecoeff;
            c2.designchilledwateroutlettemp = c1.designchilledwateroutlettemp;
            c2.designchilledwaterflowrate = c1.designchilledwaterflowrate;
            c2.designcondenserwaterflowrate = c1.designcondenserwaterflowrate;
            c2.chilledwateroutlettemplowlimit = c1.chilledwateroutlettemplowlimit;
            c2.chillerflowmode = c1.chillerflowmode;
            c2.designheatrecoverywaterflowrate = c1.designheatrecoverywaterflowrate;
            c2.heatrecoveryinletnode = c1.heatrecoveryinletnode;
            c2.heatrecoveryoutletnode = c1.heatrecoveryoutletnode;
            c2.sizingfactor = c1.sizingfactor;
            c2.compressorcurvename = c1.compressorcurvename;
            // The bound 3 means capratiocurvecoeffs, powerratiocurvecoeffs and flratiocurvecoeffs
            // must each have at least three slots on both chillers, and the new chiller's
            // constructor must have allocated them; otherwise these writes throw. Any slot past
            // index 2 keeps its constructor value.
            for (int i = 0; i < 3; i++)
            {
                c2.capratiocurvecoeffs[i] = c1.capratiocurvecoeffs[i];
                c2.powerratiocurvecoeffs[i] = c1.powerratiocurvecoeffs[i];
                c2.flratiocurvecoeffs[i] = c1.flratiocurvecoeffs[i];
            }
            return c2;
        }

        // Function to equate internal mass
        public EPInternalMass equateinternalmass(EPInternalMass i1)
        {
            // Only construction, name, area and zone are carried over, so any other member of the
            // internal-mass record keeps whatever the constructor gives it.
            EPInternalMass i2 = new EPInternalMass();
            i2.ConstructionName = i1.ConstructionName;
            i2.name = i1.name;
            i2.surfacearea = i1.surfacearea;
            i2.ZoneName = i1.ZoneName;
            return i2;
        }

        // function to equate window shading controls
        public epwindowpropertyshadingcontrol equatewindowshadingcontrol(epwindowpropertyshadingcontrol w1)
        {
            // Every member the shading control is given here comes straight from w1, including
            // both setpoints and the slat-angle settings; nothing is checked or converted on the
            // way.
            epwindowpropertyshadingcontrol w2 = new epwindowpropertyshadingcontrol();
            w2.constructionwithshadingname = w1.constructionwithshadingname;
            w2.glarecontrolactive = w1.glarecontrolactive;
            w2.name = w1.name;
            w2.schedulename = w1.schedulename;
            w2.setpoint = w1.setpoint;
            w2.setpoint2 = w1.setpoint2;
            w2.shadingcontrolscheduled = w1.shadingcontrolscheduled;
            w2.shadingcontroltype = w1.shadingcontroltype;
            w2.shadingdevicematerialname = w1.shadingdevicematerialname;
            w2.shadingtype = w1.shadingtype;
            w2.slatanglecontroltype = w1.slatanglecontroltype;
            w2.slatangleschedule = w1.slatangleschedule;
            return w2;
        }

        // function to equate window glazings
        public EPwindowglazing equatewindowglazing(EPwindowglazing w1)
        {
            // Front and back values are copied as separate members, so the copy keeps any
            // asymmetry between the two sides of the glazing exactly as the source has it.
            EPwindowglazing w2 = new EPwindowglazing();
            w2.name = w1.name;
            w2.backinfraredemissivity = w1.backinfraredemissivity;
            w2.backsidesolarreflect = w1.backsidesolarreflect;
            w2.backvisiblereflect = w1.backvisiblereflect;
            w2.conductivity = w1.conductivity;
            w2.dirtcorrect = w1.dirtcorrect;
            w2.frontinfraredemissivity = w1.frontinfraredemissivity;
            w2.frontsidesolarreflect = w1.frontsidesolarreflect;
            w2.frontvisiblereflect = w1.frontvisiblereflect;
            w2.infraredtransmittance = w1.infraredtransmittance;
            w2.opticaldata = w1.opticaldata;
            w2.solardiffuse = w1.solardiffuse;
            w2.solartransmittance = w1.solartransmittance;
            w2.spectraldataset = w1.spectraldataset;
            w2.thickness = w1.thickness;
            w2.visibletransmittance = w1.visibletransmittance;
            return w2;
        }

        // function to equate window gas custom windows type
        public EPwindowgas equatewindowgas(EPwindowgas w1)
        {
            // The gas record's property coefficients come in a and b pairs (conductivity,
            // viscosity, specific), and both halves of each pair are copied so the copy describes
            // the same gas.
            EPwindowgas fillgas = new EPwindowgas();
            fillgas.conductivitya = w1.conductivitya;
            fillgas.conductivityb = w1.conductivityb;
            fillgas.gastype = w1.gastype;
            fillgas.molecularw = w1.molecularw;
            fillgas.name = w1.name;
            fillgas.specifica = w1.specifica;
            fillgas.specificb = w1.specificb;
            fillgas.thickness = w1.thickness;
            fillgas.viscositya = w1.viscositya;
            fillgas.viscosityb = w1.viscosityb;
            return fillgas;
        }

        // function to equate window screen custom windows
        public EPwindowmaterialscreen equatewindowscreen(EPwindowmaterialscreen w1)
        {
            // The second semicolon is an empty statement and has no effect; the screen copy then
            // takes spacing, diameter, glass distance, the four openings and the resolution from
            // w1.
            EPwindowmaterialscreen w2 = new EPwindowmaterialscreen(); ;
            w2.name = w1.name;
            w2.method = w1.method;
            w2.diffusesolarreflectance = w1.diffusesolarreflectance;
            w2.diffusevisiblereflectance = w1.diffusevisiblereflectance;
            w2.thermalhemiemissivity = w1.thermalhemiemissivity;
            w2.conductivity = w1.conductivity;
            w2.screenmaterialspacing = w1.screenmaterialspacing;
            w2.screenmaterialdiameter = w1.screenmaterialdiameter;
            w2.screenglassdistance = w1.screenglassdistance;
            w2.topopening = w1.topopening;
            w2.bottomopening = w1.bottomopening;
            w2.leftopening = w1.leftopening;
            w2.rightopening = w1.rightopening;
            w2.resolution = w1.resolution;
            return w2;
        }

        // function to equate window blind custom window 
        public EPwindowmaterialblind equatewindowblind(EPwindowmaterialblind w1)
        {
            // The blind copy carries slat geometry, beam and diffuse solar and visible values for
            // each side, infrared values, the four edge openings and the min and max slat angles,
            // all straight from w1.
            EPwindowmaterialblind w2 = new EPwindowmaterialblind(); ;
            w2.name = w1.name;
            w2.slatorientation = w1.slatorientation;
            w2.slatwidth = w1.slatwidth;
            w2.slatseparation = w1.slatseparation;
            w2.slatthickness = w1.slatthickness;
            w2.slatangle = w1.slatangle;
            w2.slatconductivity = w1.slatconductivity;
            w2.slatbeamsolartransmittance = w1.slatbeamsolartransmittance;
            w2.frontsidebeamsolarreflectance = w1.frontsidebeamsolarreflectance;
            w2.backsidebeamsolarreflectance = w1.backsidebeamsolarreflectance;
            w2.slatdiffusesolartransmittance = w1.slatdiffusesolartransmittance;
            w2.frontsidediffusesolarreflectance = w1.frontsidediffusesolarreflectance;
            w2.backsidediffusesolarreflectance = w1.backsidediffusesolarreflectance;
            w2.slatbeamvisibletransmittance = w1.slatbeamvisibletransmittance;
            w2.frontsidebeamvisiblereflectance = w1.frontsidebeamvisiblereflectance;
            w2.backsidebeamvisiblereflectance = w1.backsidebeamvisiblereflectance;
            w2.diffusevisibletransmittance = w1.diffusevisibletransmittance;
            w2.frontsidediffusevisiblereflectance = w1.frontsidediffusevisiblereflectance;
            w2.backsidediffusevisiblereflectance = w1.backsidediffusevisiblereflectance;
            w2.infraredhemisphericaltransmittance = w1.infraredhemisphericaltransmittance;
            w2.frontsideinfraredhemiemissivity = w1.frontsideinfraredhemiemissivity;
            w2.backsideinfraredhemiemissivity = w1.backsideinfraredhemiemissivity;
            w2.blindtoglassdistance = w1.blindtoglassdistance;
            w2.topopening = w1.topopening;
            w2.bottomopening = w1.bottomopening;
            w2.leftopening = w1.leftopening;
            w2.rightopening = w1.rightopening;
            w2.minangle = w1.minangle;
            w2.maxangle = w1.maxangle;
            return w2;
        }

        // function to equate window shade custom windows
        public EPwindowmaterialshade equatewindowshade(EPwindowmaterialshade w1)
        {
            // Shade members are taken one to one, including airflow and the four openings; fields
            // not named here stay at their constructor values.
            EPwindowmaterialshade w2 = new EPwindowmaterialshade();
            w2.name = w1.name;
            w2.solartransmittance = w1.solartransmittance;
            w2.solarreflectance = w1.solarreflectance;
            w2.visibletransmittance = w1.visibletransmittance;
            w2.visiblereflectance = w1.visiblereflectance;
            w2.thermalhemiemissivity = w1.thermalhemiemissivity;
            w2.thermaltransmittance = w1.thermaltransmittance;
            w2.thickness = w1.thickness;
            w2.conductivity = w1.conductivity;
            w2.shadetoglassdistance = w1.shadetoglassdistance;
            w2.topopening = w1.topopening;
            w2.bottomopening = w1.bottomopening;
            w2.leftopening = w1.leftopening;
            w2.rightopening = w1.rightopening;
            w2.airflow = w1.airflow;
            return w2;
        }

        // function to equate economics parameters
        public economicsparameters equateeconomicsparameters(economicsparameters ep1)
        {
            // Eight economic values are copied: five inflation rates, the market discount rate,
            // the lifespan and the discounted-cash-flow setting.
            economicsparameters ep2 = new economicsparameters();
            ep2.gasinflation = ep1.gasinflation;
            ep2.oilinflation = ep1.oilinflation;
            ep2.electricityinflation = ep1.electricityinflation;
            ep2.waterinflation = ep1.waterinflation;
            ep2.maintenanceinflation = ep1.maintenanceinflation;
            ep2.marketdiscountrate = ep1.marketdiscountrate;
            ep2.lifespan = ep1.lifespan;
            ep2.discountedcashflow = ep1.discountedcashflow;
            return ep2;
        }

        // function to equate simple plant
        public Allplants equatesimpleplants(Allplants p1)
        {
            // The plant count is copied first because it is the loop bound below. The plants array
            // made by the Allplants constructor must have at least nplants slots.
            Allplants p2 = new Allplants();
            p2.nplants = p1.nplants;
            // With nplants of 3, slots 0 to 2 are filled; with 0 or a negative count, no plant is
            // copied and the array stays as the constructor left it.
            for (int i = 0; i < p1.nplants; i++)
            {
                // The placeholder made here is replaced on the next line by the object
                // equate1plant returns, so each stored plant is always the copy built there.
                p2.plants[i] = new plantclass();
                p2.plants[i] = equate1plant(p1.plants[i]);
            }
            return p2;
        }

        // function to equate 1 simple plant
        public plantclass equate1plant(plantclass p1)
        {
            // Builds one plant copy: its name, four economic rate entries, a fresh connection
            // table and its maintenance and cost values.
            plantclass p2 = new plantclass();
            p2.plantname = p1.plantname;
            // Four attached economic rate entries are copied, so attachedeconrates must have at
            // least four slots in both plants.
            for (int j = 0; j < 4; j++)
            {
                p2.attachedeconrates[j] = p1.attachedeconrates[j];
            }
            // A new PlanttoSystemConnections is made for the copy, so writing to the copy's
            // connection table never changes the source's table object.
            p2.ptos = new PlanttoSystemConnections();
            // The table is copied as 7 by 10 cells, 70 entries in all, so SystemConnect must be at
            // least that size in both objects.
            for (int i = 0; i < 7; i++) // number 7 is an array size and not to be altered
            {
                for (int j = 0; j < 10; j++) // 10 is an array size, and not to be altered
                {
                    p2.ptos.SystemConnect[i, j] = p1.ptos.SystemConnect[i, j];
                }
            }
            p2.annualmaintenance = p1.annualmaintenance;
            p2.plantcost = p1.plantcost;
            return p2;
        }

        // Function to equate building
        public EPBuilding equateepbuilding(EPBuilding b1)
        {
            // Only the building-level settings are copied: axis, name, convergence tolerances,
            // object type, solar distribution, terrain and warm-up days.
            EPBuilding b2 = new EPBuilding();
            b2.buildingaxis = b1.buildingaxis;
            b2.BuildingName = b1.BuildingName;
            b2.loadconvergence = b1.loadconvergence;
            b2.objecttype = b1.objecttype;
            b2.solardistribution = b1.solardistribution;
            b2.tempconvergence = b1.tempconvergence;
            b2.Terraintype = b1.Terraintype;
            b2.warmupdays = b1.warmupdays;
            return b2;
        }

        // function to equate tariff parameters 
        public EPUtilitycosttariff equatetariff(EPUtilitycosttariff tariff1)
        {
            // Every tariff header field is taken straight from tariff1, including the conversion
            // factors, the schedule names, the minimum and monthly charge settings and the
            // buy-or-sell choice.
            EPUtilitycosttariff tariff2 = new EPUtilitycosttariff();
            tariff2.name = tariff1.name;
            tariff2.outputmetername = tariff1.outputmetername;
            tariff2.conversionfactorchoice = tariff1.conversionfactorchoice;
            tariff2.energyconversionfactor = tariff1.energyconversionfactor;
            tariff2.demandconversionfactor = tariff1.demandconversionfactor;
            tariff2.timeofuseperiodschedulename = tariff1.timeofuseperiodschedulename;
            tariff2.seasonschedulename = tariff1.seasonschedulename;
            tariff2.monthschedulename = tariff1.monthschedulename;
            tariff2.demandwindowlength = tariff1.demandwindowlength;
            tariff2.variablemonthly = tariff1.variablemonthly;
            tariff2.fixedmonthlycharge = tariff1.fixedmonthlycharge;
            tariff2.variablemonthlycharge = tariff1.variablemonthlycharge;
            tariff2.variableminimum = tariff1.variableminimum;
            tariff2.minimumtotalcharge = tariff1.minimumtotalcharge;
            tariff2.variableminimumcharge = tariff1.variableminimumcharge;
            tariff2.realtimepricingchargeschedule = tariff1.realtimepricingchargeschedule;
            tariff2.customerbaselineloadschedule = tariff1.customerbaselineloadschedule;
            tariff2.groupname = tariff1.groupname;
            tariff2.buyorsell = tariff1.buyorsell;
            return tariff2;
        }

        // function to equate basement 
        public basement equatezonetobasement(EPZone zone1)
        {
            // Turns a zone into a basement record by copying the thirteen shared placement and
            // sizing fields. Surfaces, nsurfaces and floorarea are not taken from the zone, so the
            // result keeps whatever the basement constructor sets for them.
            basement bsmt = new basement();
            bsmt.ceilingheight = zone1.ceilingheight;
            bsmt.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            bsmt.multiplier = zone1.multiplier;
            bsmt.objecttype = zone1.objecttype;
            bsmt.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            bsmt.partoftotalfloorarea = zone1.partoftotalfloorarea;
            bsmt.relnorthdirection = zone1.relnorthdirection;
            bsmt.type = zone1.type;
            bsmt.volume = zone1.volume;
            bsmt.xorigin = zone1.xorigin;
            bsmt.yorigin = zone1.yorigin;
            bsmt.zonename = zone1.zonename;
            bsmt.zorigin = zone1.zorigin;
            return bsmt;
        }

        // function to equate basement for the five zone building
        public Lbasement equatetolbasement(EPZone zone1)
        {
            // Same field mapping as equatezonetobasement, but the target is an Lbasement;
            // surfaces, nsurfaces and floorarea again stay at the constructor's values.
            Lbasement bsmt = new Lbasement();
            bsmt.ceilingheight = zone1.ceilingheight;
            bsmt.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            bsmt.multiplier = zone1.multiplier;
            bsmt.objecttype = zone1.objecttype;
            bsmt.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            bsmt.partoftotalfloorarea = zone1.partoftotalfloorarea;
            bsmt.relnorthdirection = zone1.relnorthdirection;
            bsmt.type = zone1.type;
            bsmt.volume = zone1.volume;
            bsmt.xorigin = zone1.xorigin;
            bsmt.yorigin = zone1.yorigin;
            bsmt.zonename = zone1.zonename;
            bsmt.zorigin = zone1.zorigin;
            return bsmt;
        }

        // function to equate basement for the five zone bldg
        public abstractbasement equatezonetoabsbasement(EPZone zone1)
        {
            // Same thirteen-field zone mapping, this time into an abstractbasement; only
            // zone-level values move, never surface geometry.
            abstractbasement bsmt = new abstractbasement();
            bsmt.ceilingheight = zone1.ceilingheight;
            bsmt.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            bsmt.multiplier = zone1.multiplier;
            bsmt.objecttype = zone1.objecttype;
            bsmt.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            bsmt.partoftotalfloorarea = zone1.partoftotalfloorarea;
            bsmt.relnorthdirection = zone1.relnorthdirection;
            bsmt.type = zone1.type;
            bsmt.volume = zone1.volume;
            bsmt.xorigin = zone1.xorigin;
            bsmt.yorigin = zone1.yorigin;
            bsmt.zonename = zone1.zonename;
            bsmt.zorigin = zone1.zorigin;
            return bsmt;
        }
		
		/// <summary>
		/// Makes a plenumabstractsurface from a zone using the same thirteen zone fields as the
		/// basement converters; surfaces and floorarea are left to the constructor.
		/// </summary>
		public plenumabstractsurface equatezonetoabsplenum(EPZone zone1)
        {
            plenumabstractsurface plenum = new plenumabstractsurface();
            plenum.ceilingheight = zone1.ceilingheight;
            plenum.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            plenum.multiplier = zone1.multiplier;
            plenum.objecttype = zone1.objecttype;
            plenum.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            plenum.partoftotalfloorarea = zone1.partoftotalfloorarea;
            plenum.relnorthdirection = zone1.relnorthdirection;
            plenum.type = zone1.type;
            plenum.volume = zone1.volume;
            plenum.xorigin = zone1.xorigin;
            plenum.yorigin = zone1.yorigin;
            plenum.zonename = zone1.zonename;
            plenum.zorigin = zone1.zorigin;
            return plenum;
        }

        // function to equate 20 surface plenum
        public plenum20surface equatezonetop20(EPZone zone1)
        {
            // Same zone-to-record mapping for the 20-surface plenum type; the surfaces themselves
            // are not copied, only the zone's placement, sizing and convection settings.
            plenum20surface tp = new plenum20surface();
            tp.ceilingheight = zone1.ceilingheight;
            tp.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            tp.multiplier = zone1.multiplier;
            tp.objecttype = zone1.objecttype;
            tp.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            tp.partoftotalfloorarea = zone1.partoftotalfloorarea;
            tp.relnorthdirection = zone1.relnorthdirection;
            tp.type = zone1.type;
            tp.volume = zone1.volume;
            tp.xorigin = zone1.xorigin;
            tp.yorigin = zone1.yorigin;
            tp.zonename = zone1.zonename;
            tp.zorigin = zone1.zorigin;
            return tp;
        }

        // function to equate plenum 13 for five zone bldg
        public plenum13surface equatezonetop13(EPZone zone1)
        {
            // Zone fields are mapped into a 13-surface plenum in the same way; any surfaces the
            // caller needs must be filled in afterwards.
            plenum13surface plenum = new plenum13surface();
            plenum.ceilingheight = zone1.ceilingheight;
            plenum.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            plenum.multiplier = zone1.multiplier;
            plenum.objecttype = zone1.objecttype;
            plenum.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            plenum.partoftotalfloorarea = zone1.partoftotalfloorarea;
            plenum.relnorthdirection = zone1.relnorthdirection;
            plenum.type = zone1.type;
            plenum.volume = zone1.volume;
            plenum.xorigin = zone1.xorigin;
            plenum.yorigin = zone1.yorigin;
            plenum.zonename = zone1.zonename;
            plenum.zorigin = zone1.zorigin;
            return plenum;
        }

        // function to equate plenum for return plenum
        public plenum10surface equatezonetop10(EPZone zone1)
        {
            // Zone fields are mapped into a 10-surface plenum. This differs from equateplenum10,
            // which copies one plenum10surface into another and includes the ten surfaces.
            plenum10surface plenum = new plenum10surface();
            plenum.ceilingheight = zone1.ceilingheight;
            plenum.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            plenum.multiplier = zone1.multiplier;
            plenum.objecttype = zone1.objecttype;
            plenum.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            plenum.partoftotalfloorarea = zone1.partoftotalfloorarea;
            plenum.relnorthdirection = zone1.relnorthdirection;
            plenum.type = zone1.type;
            plenum.volume = zone1.volume;
            plenum.xorigin = zone1.xorigin;
            plenum.yorigin = zone1.yorigin;
            plenum.zonename = zone1.zonename;
            plenum.zorigin = zone1.zorigin;
            return plenum;
        }

        // function to equate plenum 14 surface 
        public plenum14surface equatezonetop14(EPZone zone1)
        {
            // Zone fields are mapped into a 14-surface plenum. Unlike equateplenum14, no surfaces
            // or floorarea are taken.
            plenum14surface plenum = new plenum14surface();
            plenum.ceilingheight = zone1.ceilingheight;
            plenum.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            plenum.multiplier = zone1.multiplier;
            plenum.objecttype = zone1.objecttype;
            plenum.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            plenum.partoftotalfloorarea = zone1.partoftotalfloorarea;
            plenum.relnorthdirection = zone1.relnorthdirection;
            plenum.type = zone1.type;
            plenum.volume = zone1.volume;
            plenum.xorigin = zone1.xorigin;
            plenum.yorigin = zone1.yorigin;
            plenum.zonename = zone1.zonename;
            plenum.zorigin = zone1.zorigin;
            return plenum;
        }

        // abstract construction types
        public abstractconstructiontypes equateabstractconstructions(abstractconstructiontypes fz1)
        {
            // For each of the three rows the inner loops copy 4 floor entries, 3 plenum entries
            // and 1 basement entry. That is 12, 9 and 3 entries, 24 in all, and the arrays must be
            // at least that large on both objects.
            abstractconstructiontypes fz2 = new abstractconstructiontypes();
            for (int i = 0; i < 3; i++) // do not alter 3
            {
                for (int j = 0; j < 4; j++) // do not alter 4
                {
                    fz2.Floorconstructions[i, j] = fz1.Floorconstructions[i,j];
                }
                for (int k = 0; k < 3; k++) // do not alter 3
                {
                    fz2.Plenumconstructions[i, k] = fz1.Plenumconstructions[i, k];
                }
                // Bsmtconstructions is one-dimensional, so it gets one entry per outer pass,
                // indices 0 to 2.
                fz2.Bsmtconstructions[i] = fz1.Bsmtconstructions[i];
            }
            return fz2;
        }

        // five zone constructions
        public fivezoneconstructiontypes equatefivezoneconstructions(fivezoneconstructiontypes fz1)
        {
            // The first loop fills the three floor arrays with four entries each, 12 in total. The
            // second fills the basement and three plenum arrays with three entries each, another
            // 12.
            fivezoneconstructiontypes constructs = new fivezoneconstructiontypes();
            for (int i = 0; i < 4; i++) // number 4 is an array size and not to be altered
            {
                constructs.Floor1constructions[i] = fz1.Floor1constructions[i];
                constructs.Floor2constructions[i] = fz1.Floor2constructions[i];
                constructs.Floor3constructions[i] = fz1.Floor3constructions[i];
            }
            // The bound 3 serves four arrays at once, so each of Bsmtconstructions and Plenum1 to
            // Plenum3constructions must hold at least three entries.
            for (int i = 0; i < 3; i++) // number 3 is an array size and not to be altered
            {
                constructs.Bsmtconstructions[i] = fz1.Bsmtconstructions[i];
                constructs.Plenum1constructions[i] = fz1.Plenum1constructions[i];
                constructs.Plenum2constructions[i] = fz1.Plenum2constructions[i];
                constructs.Plenum3constructions[i] = fz1.Plenum3constructions[i];
            }
            return constructs;
        }

        // Abstract window constructions
        public abstractwindowconstructions equateabstractwindowconstructions(abstractwindowconstructions f1w, int n)
        {
            // Copies a 3 by n block of Floorwindows; n comes from the caller and must not exceed
            // the second dimension on either object.
            abstractwindowconstructions f2w = new abstractwindowconstructions();
            for (int i = 0; i < 3; i++) // do not alter 3
            {
                // With n of 5 this copies 15 entries, 5 per row. With n of 0 nothing is copied and
                // f1w is never read.
                for (int j = 0; j < n; j++) 
                {
                    f2w.Floorwindows[i,j] = f1w.Floorwindows[i,j];
                }
            }
            return f2w;
        }
        /// <summary>
        /// Copies the window constructions of three L-shaped floors, six entries per floor.
        /// </summary>
        public lshapewindowconstructions equatelshapewindowconstructions(lshapewindowconstructions f1w)
        {
            lshapewindowconstructions f2w = new lshapewindowconstructions();
            // Six entries each for Floor1windows, Floor2windows and Floor3windows give 18 copies;
            // all three arrays must hold at least six slots on both objects.
            for (int i = 0; i < 6; i++) // number 6 is an array size and not to be altered
            {
                f2w.Floor1windows[i] = f1w.Floor1windows[i];
                f2w.Floor2windows[i] = f1w.Floor2windows[i];
                f2w.Floor3windows[i] = f1w.Floor3windows[i];
            }
            return f2w;
        }

        // five zone window constructions
        public fivezonewindowconstructions equatefivezonewindowconstructions(fivezonewindowconstructions f1w)
        {
            // Copies 4 entries for each of the three floor window arrays and 5 for topwindows, 17
            // entries in all.
            fivezonewindowconstructions f2w = new fivezonewindowconstructions();
            for (int i = 0; i < 4; i++) // number 4 is an array size and not to be altered
            {
                f2w.Floor1windows[i] = f1w.Floor1windows[i];
                f2w.Floor2windows[i] = f1w.Floor2windows[i];
                f2w.Floor3windows[i] = f1w.Floor3windows[i];
            }
            // topwindows has its own loop because its bound, 5, differs from the floor arrays'
            // bound of 4.
            for (int i = 0; i < 5; i++) // number 5 is an array size and not to be altered
            {
                f2w.topwindows[i] = f1w.topwindows[i];
            }
            return f2w;
        }

        // function to equate single speed heating coil
        public EPheatingcoildxsinglespeed equateheatingcoildxsinglespeed(EPheatingcoildxsinglespeed hc1)
        {
            // Capacity, COP, airflow, node names, the curve names, fan mode, outdoor temperature
            // limits, crankcase heater and defrost settings are all copied as plain assignments.
            EPheatingcoildxsinglespeed hc2 = new EPheatingcoildxsinglespeed();
            hc2.name = hc1.name;
            hc2.availschedname = hc1.availschedname;
            hc2.ratedtotalheatcap = hc1.ratedtotalheatcap;
            hc2.ratedcop = hc1.ratedcop;
            hc2.ratedairflowrate = hc1.ratedairflowrate;
            hc2.airinletnodename = hc1.airinletnodename;
            hc2.airoutletnodename = hc1.airoutletnodename;
            hc2.capffoft = hc1.capffoft;
            hc2.capfofflow = hc1.capfofflow;
            hc2.eirfoft = hc1.eirfoft;
            hc2.eirfofflow = hc1.eirfofflow;
            hc2.plfc = hc1.plfc;
            hc2.defrostcurve = hc1.defrostcurve;
            hc2.supplyfanopmode = hc1.supplyfanopmode;
            hc2.minoadbcompressor = hc1.minoadbcompressor;
            hc2.maxoadbdefrost = hc1.maxoadbdefrost;
            hc2.crankcaseheatercap = hc1.crankcaseheatercap;
            hc2.maxoadbcrankcase = hc1.maxoadbcrankcase;
            hc2.defroststrategy = hc1.defroststrategy;
            hc2.defrostcontrol = hc1.defrostcontrol;
            hc2.defrostperiodfrac = hc1.defrostperiodfrac;
            hc2.resistivedefrostheatercap = hc1.resistivedefrostheatercap;
            return hc2;
        }

        // Function to equate Rate parts
        public RateParts equaterateparts(RateParts rp1)
        {
            // Rate type and tariff name come first, then the three fixed-size arrays, then the
            // remaining charge-type members.
            RateParts rp2 = new RateParts();
            rp2.ratetype = rp1.ratetype;
            rp2.tariffname = rp1.tariffname;
            // Two recurring-charge entries are copied, so recurringcharges must have at least two
            // slots on both objects.
            for (int i = 0; i < 2; i++)
            {
                rp2.recurringcharges[i] = rp1.recurringcharges[i];
            }
            // Six usage-charge entries are copied, indices 0 to 5.
            for (int i = 0; i < 6; i++)
            {
                rp2.usagecharges[i] = rp1.usagecharges[i];
            }
            // Three schedule entries are copied as they stand; unlike equatetotaltariff, no
            // schedule is rebuilt through equateschedules here.
            for (int i = 0; i < 3; i++)
            {
                rp2.schedules[i] = rp1.schedules[i];
            }
            rp2.consumptionratetype = rp1.consumptionratetype;
            rp2.demandratetype = rp1.demandratetype;
            rp2.taxratetype = rp1.taxratetype;
            rp2.servicechargetype = rp1.servicechargetype;
            rp2.adjustmenttype = rp1.adjustmenttype;
            rp2.surchargetype = rp1.surchargetype;
            rp2.demandratchet = rp1.demandratchet;
            rp2.minvarname = rp1.minvarname;
            rp2.monthvarname = rp1.monthvarname;

            return rp2;
        }

        // function to equate simple energy consumption
        public SimpleEnergyConsumptionRate equatesimpleenergyconsumption(SimpleEnergyConsumptionRate secr1)
        {
            // nsimple is copied but does not limit the loop below, which always scans all 25
            // slots.
            SimpleEnergyConsumptionRate secr2 = new SimpleEnergyConsumptionRate();
            secr2.nsimple = secr1.nsimple;
            // simple2 is optional here: when the source has none, the copy keeps the constructor's
            // value instead of throwing inside equatesimplerate.
            if (secr1.simple2 != null)
            {
                secr2.simple2 = equatesimplerate(secr1.simple2);
            }
            // Only non-null slots are rebuilt through equatesimplerate. If slots 0 and 3 are set,
            // only those two are copied and the other 23 stay as the constructor made them.
            for (int i = 0; i < 25; i++)
            {
                if (secr1.simpleelectric[i] != null)
                {
                    secr2.simpleelectric[i] = equatesimplerate(secr1.simpleelectric[i]);
                }
            }
            return secr2;
        }

        // function to equate variable energy consumption
        public VariableEnergyConsumptionRate equatevariableenergyconsumption(VariableEnergyConsumptionRate vecr1)
        {
            // Unlike the simple-consumption copier, simple2 is passed to equatesimplerate without
            // a null check, so the source must have one or the call throws.
            VariableEnergyConsumptionRate vecr2 = new VariableEnergyConsumptionRate();
            vecr2.simple2 = equatesimplerate(vecr1.simple2);
            // Each of the five slots is handled on its own: a null variableelectric or
            // monthlycharges entry is skipped and leaves the copy's slot at its constructor value.
            for (int i = 0; i < 5; i++)
            {
                if (vecr1.variableelectric[i] != null)
                {
                    vecr2.variableelectric[i] = equatesimplerate(vecr1.variableelectric[i]);
                }
                if (vecr1.monthlycharges[i] != null)
                {
                    vecr2.monthlycharges[i] = equatevariable(vecr1.monthlycharges[i]);
                }
            }
            return vecr2;
        }

        // function to equate block energy consumption
        public BlockEnergyConsumptionRate equateblockenergyconsumption(BlockEnergyConsumptionRate becr1)
        {
            // The ten season and annual scalar members are assigned directly; simple2 must be
            // non-null because it goes to equatesimplerate unchecked.
            BlockEnergyConsumptionRate becr2 = new BlockEnergyConsumptionRate();
            becr2.summer2 = becr1.summer2;
            becr2.summer3 = becr1.summer3;
            becr2.winter2 = becr1.winter2;
            becr2.winter3 = becr1.winter3;
            becr2.spring2 = becr1.spring2;
            becr2.spring3 = becr1.spring3;
            becr2.autumn2 = becr1.autumn2;
            becr2.autumn3 = becr1.autumn3;
            becr2.annual2 = becr1.annual2;
            becr2.annual3 = becr1.annual3;
            becr2.simple2 = equatesimplerate(becr1.simple2);
            // Two variable names are copied for each of the five name arrays (general, summer,
            // winter, spring, autumn), so each must have at least two slots.
            for (int i = 0; i < 2; i++)
            {
                becr2.blockvariablenames[i] = becr1.blockvariablenames[i];
                becr2.summerblockvariablenames[i] = becr1.summerblockvariablenames[i];
                becr2.winterblockvariablenames[i] = becr1.winterblockvariablenames[i];
                becr2.springblockvariablenames[i] = becr1.springblockvariablenames[i];
                becr2.autumnblockvariablenames[i] = becr1.autumnblockvariablenames[i];
            }
            // Three block-rate slots per season array are rebuilt through equateblockrate; a null
            // slot is skipped, so a season with only one block fills index 0 and leaves 1 and 2
            // untouched.
            for (int i = 0; i < 3; i++)
            {
                if (becr1.blockelectric[i] != null)
                {
                    becr2.blockelectric[i] = equateblockrate(becr1.blockelectric[i]);
                }
                if (becr1.summerblockelectric[i] != null)
                {
                    becr2.summerblockelectric[i] = equateblockrate(becr1.summerblockelectric[i]);
                }
                if (becr1.winterblockelectric[i] != null)
                {
                    becr2.winterblockelectric[i] = equateblockrate(becr1.winterblockelectric[i]);
                }
                if (becr1.springblockelectric[i] != null)
                {
                    becr2.springblockelectric[i] = equateblockrate(becr1.springblockelectric[i]);
                }
                if (becr1.autumnblockelectric[i] != null)
                {
                    becr2.autumnblockelectric[i] = equateblockrate(becr1.autumnblockelectric[i]);
                }
            }
            return becr2;
        }

        // function to equate single variable consumption rate
        public singlevariableconsumptionrate equatesingvariableconsumption(singlevariableconsumptionrate svcr1)
        {
            // Both parts go through their copiers without null checks, so a source missing either
            // monthlycharges or variableelectric makes this throw.
            singlevariableconsumptionrate svcr2 = new singlevariableconsumptionrate();
            svcr2.monthlycharges = equatevariable(svcr1.monthlycharges);
            svcr2.variableelectric = equatesimplerate(svcr1.variableelectric);
            return svcr2;
        }

        // function to equate charge component types
        public ChargeComponentType equatechargecomponenttype(ChargeComponentType cct1)
        {
            // Only the ratchet flag and the rate type are carried over.
            ChargeComponentType cct2 = new ChargeComponentType();
            cct2.ratchet = cct1.ratchet;
            cct2.ratetype = cct1.ratetype;
            return cct2;
        }

        // function to equate demand ratchets
        public DemandRatchet equatedemandratchet(DemandRatchet dr1)
        {
            // The ratchet and both monthly variables are rebuilt by their own copiers; each must
            // be present in the source, because none is null-checked.
            DemandRatchet dr2 = new DemandRatchet();
            dr2.ratchet = equateratchet(dr1.ratchet);
            dr2.monthlymultiplier = equatevariable(dr1.monthlymultiplier);
            dr2.monthlyoffset = equatevariable(dr1.monthlyoffset);
            return dr2;
        }

        // total tariff equate statements
        public EPTotalTariff equatetotaltariff(EPTotalTariff t1)
        {
            // Assembles a full tariff copy by delegating each part to its copier. Schedules are
            // the only parts null-checked here, so every other component of t1 must be non-null.
            EPTotalTariff t2 = new EPTotalTariff();
            t2.tariff = equatetariff(t1.tariff);
            t2.rp = equaterateparts(t1.rp);
            t2.minimumvariable = equatevariable(t1.minimumvariable);
            t2.monthlyvariable = equatevariable(t1.monthlyvariable);
            t2.simpletaxes = equatesimplerate(t1.simpletaxes);
            // Of the three schedule slots, only non-null ones are rebuilt through equateschedules;
            // a missing schedule leaves the copy's slot at its constructor value.
            for (int i = 0; i < 3; i++)
            {
                if (t1.schedules[i] != null)
                t2.schedules[i] = equateschedules(t1.schedules[i]);
            }
            // Simple and variable consumption and demand go through copiers that tolerate null
            // entries inside them, but the containers themselves must exist.
            t2.simpleconsumption = equatesimpleenergyconsumption(t1.simpleconsumption);
            t2.simpledemand = equatesimpleenergyconsumption(t1.simpledemand);
            t2.variableconsumption = equatevariableenergyconsumption(t1.variableconsumption);
            t2.variabledemand = equatevariableenergyconsumption(t1.variabledemand);
            t2.variabletaxes = equatesingvariableconsumption(t1.variabletaxes);
            t2.blockconsumption = equateblockenergyconsumption(t1.blockconsumption);
            t2.blockdemand = equateblockenergyconsumption(t1.blockdemand);
            // Six ratchet groups are each rebuilt by equatedemandratchet, which needs the ratchet
            // and both monthly variables of each group to be present.
            t2.consumptionratchet = equatedemandratchet(t1.consumptionratchet);
            t2.demandratchet = equatedemandratchet(t1.demandratchet);
            t2.servicechargesratchet = equatedemandratchet(t1.servicechargesratchet);
            t2.adjustmentsratchet = equatedemandratchet(t1.adjustmentsratchet);
            t2.surchargeratchet = equatedemandratchet(t1.surchargeratchet);
            t2.taxratchet = equatedemandratchet(t1.taxratchet);
            t2.consumptiontype = equatechargecomponenttype(t1.consumptiontype);
            t2.demandtype = equatechargecomponenttype(t1.demandtype);
            t2.taxestype = equatechargecomponenttype(t1.taxestype);

           return t2;
        }

        // function to equate block charges parameters
        public EPutilitycostblockcharge equateblockrate(EPutilitycostblockcharge block1)
        {
            // nblocks is copied first because the loop reads the copy's count. A source with 3
            // blocks fills blockcost and blocksize at 0 to 2; with 0 blocks neither array is
            // touched.
            EPutilitycostblockcharge block2 = new EPutilitycostblockcharge();
            block2.nblocks = block1.nblocks;
            // Both arrays in the new object must already have at least nblocks slots from the
            // constructor, or this loop throws.
            for (int i = 0; i < block2.nblocks; i++)
            {
                block2.blockcost[i] = block1.blockcost[i];
                block2.blocksize[i] = block1.blocksize[i];
            }
            block2.blocksizemultiplier = block1.blocksizemultiplier;
            block2.categoryvariablename = block1.categoryvariablename;
            block2.chargevariablename = block1.chargevariablename;
            block2.othersourcevariable = block1.othersourcevariable;
            block2.remainingintovariable = block1.remainingintovariable;
            block2.season = block1.season;
            block2.sourcevariable = block1.sourcevariable;
            block2.tariffname = block1.tariffname;
            block2.remaining = block1.remaining;
            return block2;
        }

        // function to equate ratchet parameter
        public EPutilitycostratchet equateratchet(EPutilitycostratchet ratchet1)
        {
            // The ratchet's variable names, season range, multiplier and offset values and the
            // variable-based multiplier and offset settings are all taken as they stand.
            EPutilitycostratchet ratchet2 = new EPutilitycostratchet();
            ratchet2.ratchetvariablename = ratchet1.ratchetvariablename;
            ratchet2.tariffname = ratchet1.tariffname;
            ratchet2.baselinesourcevariable = ratchet1.baselinesourcevariable;
            ratchet2.otherbaselinesource = ratchet1.otherbaselinesource;
            ratchet2.adjustmentsourcevariable = ratchet1.adjustmentsourcevariable;
            ratchet2.otheradjustmentvariable = ratchet1.otheradjustmentvariable;
            ratchet2.seasonfrom = ratchet1.seasonfrom;
            ratchet2.seasonto = ratchet1.seasonto;
            ratchet2.multipliervalue = ratchet1.multipliervalue;
            ratchet2.offsetvalue = ratchet1.offsetvalue;
            ratchet2.variablemultiplier = ratchet1.variablemultiplier;
            ratchet2.variableoffset = ratchet1.variableoffset;
            ratchet2.variablemultipliername = ratchet1.variablemultipliername;
            ratchet2.variabloffsetname = ratchet1.variabloffsetname;
            return ratchet2;
        }

        // Function to equate simple rate point
        public EPutilitycostsimplecharge equatesimplerate(EPutilitycostsimplecharge simple1)
        {
            // This leaf copier is used by all the consumption, demand and tax paths; it copies
            // tariff, charge, category, source and season names together with the cost fields.
            EPutilitycostsimplecharge simple2 = new EPutilitycostsimplecharge();
            simple2.tariffname = simple1.tariffname;
            simple2.chargevariablename = simple1.chargevariablename;
            simple2.categoryvariable = simple1.categoryvariable;
            simple2.othersourcevariable = simple1.othersourcevariable;
            simple2.season = simple1.season;
            simple2.sourcevariable = simple1.sourcevariable;
            simple2.variablecost = simple1.variablecost;
            simple2.variablecostname = simple1.variablecostname;
            simple2.costperunit = simple1.costperunit;
            return simple2;
        }

        // function to equate variables in utility cost tariffs
        public EPUtilitycostvariable equatevariable(EPUtilitycostvariable v1)
        {
            // The name and the tariff name come first, then a fixed block of values.
            EPUtilitycostvariable vars = new EPUtilitycostvariable();
            vars.name = v1.name;
            vars.tariffname = v1.tariffname;
            // Twelve values are copied, indices 0 to 11, so values must have at least twelve slots
            // on both variables.
            for (int i = 0; i < 12; i++) // do not alter 12
            {
                vars.values[i] = v1.values[i];
            }
            return vars;
        }

        // function to equate compact schedules
        public EPcompactschedule equateschedules(EPcompactschedule sch1)
        {
            // Rebuilds a compact schedule three levels deep: date periods, then the day entries of
            // each period, then the time entries of each day, creating each nested object anew.
            EPcompactschedule sch2 = new EPcompactschedule();
            sch2.name=sch1.name;
			sch2.limitstypename=sch1.limitstypename;
			sch2.ndates = sch1.ndates;
            // The loop reads the copy's ndates, which was just set from the source. With ndates 2,
            // a first period with 3 day entries and 4 time entries each gives 2 date objects, 3
            // day objects and 12 time entries for that period.
            for (int i = 0; i < sch2.ndates; i++)
            {
                sch2.datedata[i] = new EPthroughdate();
                sch2.datedata[i].day = sch1.datedata[i].day;
                sch2.datedata[i].month = sch1.datedata[i].month;
                sch2.datedata[i].ndays = sch1.datedata[i].ndays;
                // Each period's ndays is copied before this loop, so the inner bound matches the
                // source period.
                for (int j = 0; j < sch2.datedata[i].ndays; j++)
                {
                    sch2.datedata[i].dayinfo[j] = new EPscheduledays();
                    sch2.datedata[i].dayinfo[j].daytypes = sch1.datedata[i].dayinfo[j].daytypes;
                    sch2.datedata[i].dayinfo[j].interpolate = sch1.datedata[i].dayinfo[j].interpolate;
                    sch2.datedata[i].dayinfo[j].nlimits = sch1.datedata[i].dayinfo[j].nlimits;
                    // nlimits bounds the time entries. Each gets a new EPtimelimits holding hour,
                    // minute and value; a day with nlimits 0 copies none.
                    for (int k = 0; k < sch2.datedata[i].dayinfo[j].nlimits; k++)
                    {
                        sch2.datedata[i].dayinfo[j].times[k] = new EPtimelimits();
                        sch2.datedata[i].dayinfo[j].times[k].hour = sch1.datedata[i].dayinfo[j].times[k].hour;
                        sch2.datedata[i].dayinfo[j].times[k].minute = sch1.datedata[i].dayinfo[j].times[k].minute;
                        sch2.datedata[i].dayinfo[j].times[k].value = sch1.datedata[i].dayinfo[j].times[k].value;
                    }
                }
            }
            return sch2;
        }

        // Function to equate schedule limits
        public EPscheduletypelimits equatelimits(EPscheduletypelimits lim1)
        {
            // Name, range, numeric and unit types and both limits are copied, followed by two
            // entries each of the continuous and discrete limit arrays.
            EPscheduletypelimits lim2 = new EPscheduletypelimits();
            lim2.name = lim1.name;
            lim2.range = lim1.range;
            lim2.numerictype = lim1.numerictype;
            lim2.lowerlimit = lim1.lowerlimit;
            lim2.numtype = lim1.numtype;
            lim2.unittype = lim1.unittype;
            lim2.upperlimit = lim1.upperlimit;
            // Two slots are copied for each of contlimits and disclimits, so both arrays must have
            // at least two slots on both objects.
            for (int i = 0; i < 2; i++)
            {
                lim2.contlimits[i] = lim1.contlimits[i];
                lim2.disclimits[i] = lim1.disclimits[i];
            }
            return lim2;
        }

        // function to equate utility cost rate variable
        public EPUtilitycostvariable equateutilityvariable(EPUtilitycostvariable variable1)
        {
            // Builds the same result as equatevariable: name, tariff name and the twelve values.
            EPUtilitycostvariable variable2 = new EPUtilitycostvariable();
            variable2.name = variable1.name;
            variable2.tariffname = variable1.tariffname;
            for (int i = 0; i < 12; i++)
            {
                variable2.values[i] = variable1.values[i];
            }
            return variable2;
        }  

        // function to equate people
        public EPpeople equatepeople(EPpeople people1)
        {
            // Every people setting is assigned from the source, including the occupancy
            // calculation choice, the heat fractions, all schedule names, the five comfort model
            // types and the generation rate.
            EPpeople people2 = new EPpeople();
            people2.name = people1.name;
            people2.Zonename = people1.Zonename;
            people2.peopleschedulename = people1.peopleschedulename;
            people2.peoplecalc = people1.peoplecalc;
            people2.npeople = people1.npeople;
            people2.npeopleperarea = people1.npeopleperarea;
            people2.areaperperson = people1.areaperperson;
            people2.radiantfraction = people1.radiantfraction;
            people2.sensiblefraction = people1.sensiblefraction;
            people2.activityschedule = people1.activityschedule;
            people2.comfortwarning = people1.comfortwarning;
            people2.meanradianttempcalctype = people1.meanradianttempcalctype;
            people2.surfacename = people1.surfacename;
            people2.workeffschedulename = people1.workeffschedulename;
            people2.clothingschedulename = people1.clothingschedulename;
            people2.airvelocityschedulename = people1.airvelocityschedulename;
            people2.comfortmodel1type = people1.comfortmodel1type;
            people2.comfortmodel2type = people1.comfortmodel2type;
            people2.comfortmodel3type = people1.comfortmodel3type;
            people2.comfortmodel4type = people1.comfortmodel4type;
            people2.comfortmodel5type = people1.comfortmodel5type;
            people2.carbondioxicdegenerationrate = people1.carbondioxicdegenerationrate;
            return people2;
        }


        // function to equate building of fivezone
        public fivezonebuilding equatefivezonebuilding(fivezonebuilding fzb1)
        {
            // Story count and the plenum and basement flags are copied first; the loops below read
            // the copy's nstories.
            fivezonebuilding fzb2 = new fivezonebuilding();
            fzb2.nstories = fzb1.nstories;
            fzb2.returnplenum = fzb1.returnplenum;
            fzb2.basementtrue = fzb1.basementtrue;
            // Floors are capped at three: nstories 2 copies floors 0 and 1, nstories 5 copies only
            // 0 to 2, and nstories 0 or below copies none.
            if (fzb2.nstories <= 3) // limit of 3 story building to not going beyond array sizes
            {
                for (int i = 0; i < fzb2.nstories; i++)
                {
                    fzb2.floors[i] = equatefivezonefloor(fzb1.floors[i]);
                    fzb2.fp[i] = equatefloorparms(fzb1.fp[i]);
                }
            }
            else
            {
                // This branch always copies exactly three floors and their floor parameters,
                // whatever larger story count was set above.
                for (int i = 0; i < 3; i++)
                {
                    fzb2.floors[i] = equatefivezonefloor(fzb1.floors[i]);
                    fzb2.fp[i] = equatefloorparms(fzb1.fp[i]);
                }
            }
            return fzb2;
        }

        // function to equate floor parameters of l shape
        public lshapefloorparms equatelfloorparms(lshapefloorparms fp1)
        {
            // L-shaped floor parameters add end1 and end2 to the common sizes and heights, with
            // six window entries per array.
            lshapefloorparms fp2 = new lshapefloorparms();
            fp2.ext = fp1.ext;
            fp2.height = fp1.height;
            fp2.length = fp1.length;
            fp2.width = fp1.width;
            fp2.bheight = fp1.bheight;
            fp2.end1 = fp1.end1;
            fp2.end2 = fp1.end2;
            fp2.pheight = fp1.pheight;
            // Six slots are copied for each of windown, windowheight and windowwidth.
            for (int i = 0; i < 6; i++)
            {
                fp2.windown[i] = fp1.windown[i];
                fp2.windowheight[i] = fp1.windowheight[i];
                fp2.windowwidth[i] = fp1.windowwidth[i];
            }
            return fp2;
        }

        // function to equate T shaped floors
        public tshapefloorparms equatetfloorparms(tshapefloorparms fp1)
        {
            // T-shaped floors also carry offset and use eight window entries per array, 24 copies
            // in all.
            tshapefloorparms fp2 = new tshapefloorparms();
            fp2.ext = fp1.ext;
            fp2.height = fp1.height;
            fp2.length = fp1.length;
            fp2.width = fp1.width;
            fp2.bheight = fp1.bheight;
            fp2.end1 = fp1.end1;
            fp2.end2 = fp1.end2;
            fp2.pheight = fp1.pheight;
            fp2.offset = fp1.offset;
            // Eight slots are needed in each window array for both parameter sets.
            for (int i = 0; i < 8; i++)
            {
                fp2.windown[i] = fp1.windown[i];
                fp2.windowheight[i] = fp1.windowheight[i];
                fp2.windowwidth[i] = fp1.windowwidth[i];
            }
            return fp2;
        }

        // function to equate floor parameters of other shaped
        public floorparms equatefloorparms(floorparms fp1)
        {
            // The basic floor parameters have four window entries per array and no end or offset
            // members.
            floorparms fp2 = new floorparms();
            fp2.ext = fp1.ext;
            fp2.height = fp1.height;
            fp2.length = fp1.length;
            fp2.width = fp1.width;
            fp2.bheight = fp1.bheight;
            fp2.pheight = fp1.pheight;
            // Four entries each for windown, windowheight and windowwidth are copied.
            for (int i = 0; i < 4; i++)
            {
                fp2.windown[i] = fp1.windown[i];
                fp2.windowheight[i] = fp1.windowheight[i];
                fp2.windowwidth[i] = fp1.windowwidth[i];
            }
            return fp2;
        }

        // function to equate five zone
        public fivezonefloorwithplenum equatefivezonefloor(fivezonefloorwithplenum fzfp1)
        {
            // The three flags are copied first because they decide below which optional parts are
            // rebuilt; parts with a false flag keep constructor values.
            fivezonefloorwithplenum fzfp2 = new fivezonefloorwithplenum();
            fzfp2.basementflag = fzfp1.basementflag;
            fzfp2.plenum10flag = fzfp1.plenum10flag;
            fzfp2.plenumflag = fzfp1.plenumflag;
            // The basement is rebuilt only when basementflag is true, so a floor without one never
            // reads fzfp1.bsmt.
            if (fzfp2.basementflag)
            {
                fzfp2.bsmt = equatebasement(fzfp1.bsmt);
            }
            // plenumflag selects the 14-surface plenum and plenum10flag the 10-surface one; both
            // may be true, and then both are copied.
            if (fzfp2.plenumflag)
            {
                fzfp2.plenum = equateplenum14(fzfp1.plenum);
            }
            if (fzfp2.plenum10flag)
            {
                fzfp2.plenum10 = equateplenum10(fzfp1.plenum10);
            }
            // All five zones are copied regardless of flags, so each of zones 0 to 4 must exist in
            // the source.
            for (int i = 0; i < 5; i++)
            {
                fzfp2.zones[i] = equatezones(fzfp1.zones[i]);
            }
            fzfp2.extparm = fzfp1.extparm;
            fzfp2.height = fzfp1.height;
            fzfp2.length = fzfp1.length;
            fzfp2.width = fzfp1.width;
            fzfp2.basementheight=fzfp1.basementheight;
            fzfp2.plenumheight=fzfp1.plenumheight;
            // Four entries per window array are copied, one each for indices 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                fzfp2.windown[i] = fzfp1.windown[i];
                fzfp2.windowheight[i] = fzfp1.windowheight[i];
                fzfp2.windowwidth[i] = fzfp1.windowwidth[i];
            }
            return fzfp2;
        }

        // function to equate single zone envelopes
        public RectangleSingleZone equaterectanglesingglezone(RectangleSingleZone rsz1)
        {
            // The single zone is rebuilt through equatezones, so its surfaces and windows are
            // copied too; the remaining sizes and top-window counts are plain assignments.
            RectangleSingleZone rsz2 = new RectangleSingleZone();
            rsz2.zone = equatezones(rsz1.zone);
            rsz2.height = rsz1.height;
            rsz2.length = rsz1.length;
            rsz2.width = rsz1.width;
            rsz2.mtopwindows = rsz1.mtopwindows;
            rsz2.ntopwindows = rsz1.ntopwindows;
            rsz2.toplength = rsz1.toplength;
            rsz2.topwidth = rsz1.topwidth;
            // Six topwindowparms entries are copied, then four entries each of the per-side window
            // arrays.
            for (int i = 0; i < 6; i++)
            {
                rsz2.topwindowparms[i] = rsz1.topwindowparms[i];
            }
            for (int i = 0; i < 4; i++)
            {
                rsz2.windown[i] = rsz1.windown[i];
                rsz2.windowheight[i] = rsz1.windowheight[i];
                rsz2.windowwidth[i] = rsz1.windowwidth[i];
            }
            return rsz2;
        }

        // function to equate five zone bldgs for zones
        public EPZone equatezones(EPZone zone1)
        {
            // Zone-level settings, floorarea and nsurfaces are copied before the surfaces, because
            // nsurfaces is the loop bound.
            EPZone zone2 = new EPZone();
            zone2.zonename = zone1.zonename;
            zone2.relnorthdirection = zone1.relnorthdirection;
            zone2.xorigin = zone1.xorigin;
            zone2.yorigin = zone1.yorigin;
            zone2.zorigin = zone1.zorigin;
            zone2.type = zone1.type;
            zone2.multiplier = zone1.multiplier;
            zone2.ceilingheight = zone1.ceilingheight;
            zone2.volume = zone1.volume;
            zone2.insideconvectionalgorithm = zone1.insideconvectionalgorithm;
            zone2.outsideconvectionalgorithm = zone1.outsideconvectionalgorithm;
            zone2.partoftotalfloorarea = zone1.partoftotalfloorarea;
            zone2.floorarea = zone1.floorarea;
            zone2.nsurfaces = zone1.nsurfaces;
            // With nsurfaces 6, surfaces 0 to 5 are copied through equatesurfaces and any later
            // slots stay as the constructor left them.
            for (int i = 0; i < zone2.nsurfaces; i++)
            {
                // This placeholder is replaced on the next line by the object equatesurfaces
                // returns.
                zone2.surfaces[i] = new EPBuildingSurface_Detailed();
                zone2.surfaces[i] = equatesurfaces(zone1.surfaces[i]);
            }
            return zone2;
        }

        // function to equate plenum 10 surface
        public plenum10surface equateplenum10(plenum10surface plenum1)
        {
            // Unlike equatezonetop10, this takes a plenum10surface and also copies its surfaces.
            plenum10surface p2 = new plenum10surface();
            p2.zonename = plenum1.zonename;
            p2.relnorthdirection = plenum1.relnorthdirection;
            p2.xorigin = plenum1.xorigin;
            p2.yorigin = plenum1.yorigin;
            p2.zorigin = plenum1.zorigin;
            p2.type = plenum1.type;
            p2.multiplier = plenum1.multiplier;
            p2.ceilingheight = plenum1.ceilingheight;
            p2.volume = plenum1.volume;
            p2.insideconvectionalgorithm = plenum1.insideconvectionalgorithm;
            p2.outsideconvectionalgorithm = plenum1.outsideconvectionalgorithm;
            p2.partoftotalfloorarea = plenum1.partoftotalfloorarea;
            p2.floorarea = plenum1.floorarea;
            p2.nsurfaces = plenum1.nsurfaces;
            // All ten surface slots are copied whatever nsurfaces holds, so every one of them must
            // be non-null in the source; a null slot throws inside equatesurfaces.
            for (int i = 0; i < 10; i++)
            {
                p2.surfaces[i] = new EPBuildingSurface_Detailed();
                p2.surfaces[i] = equatesurfaces(plenum1.surfaces[i]);
            }
            return p2;
        }

        // function to equate plenum 14 surface
        public plenum14surface equateplenum14(plenum14surface plenum1)
        {
            // Same layout as equateplenum10, but for the 14-surface plenum.
            plenum14surface p2 = new plenum14surface();
            p2.zonename = plenum1.zonename;
            p2.relnorthdirection = plenum1.relnorthdirection;
            p2.xorigin = plenum1.xorigin;
            p2.yorigin = plenum1.yorigin;
            p2.zorigin = plenum1.zorigin;
            p2.type = plenum1.type;
            p2.multiplier = plenum1.multiplier;
            p2.ceilingheight = plenum1.ceilingheight;
            p2.volume = plenum1.volume;
            p2.insideconvectionalgorithm = plenum1.insideconvectionalgorithm;
            p2.outsideconvectionalgorithm = plenum1.outsideconvectionalgorithm;
            p2.partoftotalfloorarea = plenum1.partoftotalfloorarea;
            p2.floorarea = plenum1.floorarea;
            p2.nsurfaces = plenum1.nsurfaces;
            // All fourteen slots are copied regardless of nsurfaces, each through equatesurfaces,
            // so the source must have all fourteen surfaces set.
            for (int i = 0; i < 14; i++)
            {
                p2.surfaces[i] = new EPBuildingSurface_Detailed();
                p2.surfaces[i] = equatesurfaces(plenum1.surfaces[i]);
            }
            return p2;
        }

        // function to equate basement
        public basement equatebasement(basement b1)
        {
            // Copies a basement record, including floorarea and nsurfaces, before its fixed ten
            // surfaces.
            basement b2 = new basement();
            b2.zonename = b1.zonename;
            b2.relnorthdirection = b1.relnorthdirection;
            b2.xorigin = b1.xorigin;
            b2.yorigin = b1.yorigin;
            b2.zorigin = b1.zorigin;
            b2.type = b1.type;
            b2.multiplier = b1.multiplier;
            b2.ceilingheight = b1.ceilingheight;
            b2.volume = b1.volume;
            b2.insideconvectionalgorithm = b1.insideconvectionalgorithm;
            b2.outsideconvectionalgorithm = b1.outsideconvectionalgorithm;
            b2.partoftotalfloorarea = b1.partoftotalfloorarea;
            b2.floorarea = b1.floorarea;
            b2.nsurfaces = b1.nsurfaces;
            // Ten surfaces are copied even if nsurfaces is smaller, so all ten source slots must
            // hold surfaces.
            for (int i = 0; i < 10; i++) // do not alter 10 as it is an array size
            {
                b2.surfaces[i] = new EPBuildingSurface_Detailed();
                b2.surfaces[i] = equatesurfaces(b1.surfaces[i]);
            }
            return b2;
        }

        // function to equate building surfaces
        public EPBuildingSurface_Detailed equatesurfaces(EPBuildingSurface_Detailed surface1)
        {
            // Surface identity, boundary, exposure and view-factor settings are copied, then the
            // two counts that bound the vertex and window loops.
            EPBuildingSurface_Detailed s2 = new EPBuildingSurface_Detailed();
            s2.surfacename = surface1.surfacename;
            s2.surfacetype = surface1.surfacetype;
            s2.constructionname = surface1.constructionname;
            s2.zonename = surface1.zonename;
            s2.outsideboundarycondition = surface1.outsideboundarycondition;
            s2.outsideboundaryconditionobject = surface1.outsideboundaryconditionobject;
            s2.sunexposure = surface1.sunexposure;
            s2.windexposure = surface1.windexposure;
            s2.viewfactor = surface1.viewfactor;
            s2.viewfactorauto = surface1.viewfactorauto;
            s2.nvertices = surface1.nvertices;
            s2.nwindows = surface1.nwindows;
            // vertex is indexed by vertex and coordinate. A four-vertex surface copies 12 numbers:
            // x, y and z for each vertex.
            for (int i = 0; i < s2.nvertices; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    s2.vertex[i, j] = surface1.vertex[i, j];
                }
            }
            // Each of the nwindows windows is rebuilt through equatewindows, replacing the
            // placeholder made just before, so the copy gets new window objects.
            for (int i = 0; i < s2.nwindows; i++)
            {
                s2.windows[i] = new EPfenestrationsurface();
                s2.windows[i] = equatewindows(surface1.windows[i]);
            }
            return s2;
        }

        // function to equate windows
        public EPfenestrationsurface equatewindows(EPfenestrationsurface window1)
        {
            // Window identity, construction, host surface, boundary, view factor, shading control,
            // frame name and multiplier are copied, then the vertices.
            EPfenestrationsurface w2 = new EPfenestrationsurface();
            w2.name = window1.name;
            w2.surfacetype = window1.surfacetype;
            w2.constructionname = window1.constructionname;
            w2.buildingsurfacename = window1.buildingsurfacename;
            w2.boundaryconditionobject = window1.boundaryconditionobject;
            w2.viewfactor = window1.viewfactor;
            w2.viewfactorauto = window1.viewfactorauto;
            w2.shadingcontrol = window1.shadingcontrol;
            w2.framedividername = window1.framedividername;
            w2.multiplier = window1.multiplier;
            w2.nvertices = window1.nvertices;
            // Like equatesurfaces, nvertices by 3 coordinates are copied, 12 numbers for a
            // rectangular window.
            for (int i = 0; i < w2.nvertices; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    w2.vertex[i, j] = window1.vertex[i, j];
                }
            }
            return w2;
        }

        // function to equate infiltration
        public EPInfiltration equateinfiltration(EPInfiltration infiltration1)
        {
            // All four flow-rate forms are copied whichever calculation method is chosen, so the
            // copy keeps values the method may not use.
            EPInfiltration i2 = new EPInfiltration();
            i2.name = infiltration1.name;
            i2.zonename = infiltration1.zonename;
            i2.schedulename = infiltration1.schedulename;
            i2.flowcalcmethod = infiltration1.flowcalcmethod;
            i2.designflowrate = infiltration1.designflowrate;
            i2.flowperarea = infiltration1.flowperarea;
            i2.flowperexteriorsurface = infiltration1.flowperexteriorsurface;
            i2.airchangesperhour = infiltration1.airchangesperhour;
            // Four coefficient entries are copied, indices 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                i2.coeffs[i] = infiltration1.coeffs[i];
            }
            return i2;
        }

        // function to equate thermostat
        public EPzonecontrolthermostat equatethermostat(EPzonecontrolthermostat thermostat1)
        {
            // Name, zone and control-type schedule are copied first, then the object count.
            EPzonecontrolthermostat t2 = new EPzonecontrolthermostat();
            t2.name = thermostat1.name;
            t2.zonename = thermostat1.zonename;
            t2.controltypeschedname = thermostat1.controltypeschedname;
            t2.nobjects = thermostat1.nobjects;
            // Each pass sets the same two members from the source, so for nobjects of 1 or more
            // they end equal to the source's, and for 0 or less they keep their constructor
            // values.
            for (int i = 0; i < t2.nobjects; i++)
            {
                t2.controlobjecttype = thermostat1.controlobjecttype;
                t2.controlobjectname = thermostat1.controlobjectname;
            }
            // Each of the four thermostat parts is taken only when present in the source and is
            // assigned as it stands rather than through equatesinglecooling, equatesingleheating,
            // equatedualsetpoint or equateheatingcoolingsetpoint.
            if (thermostat1.heatingorcoolingthermostat != null)
            {
                t2.heatingorcoolingthermostat = thermostat1.heatingorcoolingthermostat;
            }
            if (thermostat1.coolingthermostat != null)
            {
                t2.coolingthermostat = thermostat1.coolingthermostat;
            }
            if (thermostat1.dualthermostat != null)
            {
                t2.dualthermostat = thermostat1.dualthermostat;
            }
            if (thermostat1.heatingthermostat != null)
            {
                t2.heatingthermostat = thermostat1.heatingthermostat;
            }

            return t2;
        }

        // function to equate single cooling thermostat
        public EPthermostatsetpointsinglecooling equatesinglecooling(EPthermostatsetpointsinglecooling setpoint1)
        {
            // A single cooling setpoint needs only its name and schedule name.
            EPthermostatsetpointsinglecooling s2 = new EPthermostatsetpointsinglecooling();
            s2.name = setpoint1.name;
            s2.setpointtempschedulename = setpoint1.setpointtempschedulename;
            return s2;
        }

        // function to equate single heating thermostat
        public EPthermostatsetpointsingleheating equatesingleheating(EPthermostatsetpointsingleheating setpoint1)
        {
            // Mirrors the cooling version with the heating type: name and schedule name.
            EPthermostatsetpointsingleheating s2 = new EPthermostatsetpointsingleheating();
            s2.name = setpoint1.name;
            s2.setpointtempschedulename = setpoint1.setpointtempschedulename;
            return s2;
        }

        // function to equate dual setpoint thermostat
        public EPdualthermostatsetpoint equatedualsetpoint(EPdualthermostatsetpoint setpoint1)
        {
            // Carries the name and both heating and cooling schedule names.
            EPdualthermostatsetpoint s2 = new EPdualthermostatsetpoint();
            s2.name = setpoint1.name;
            s2.Heatingsetpointtempschedule = setpoint1.Heatingsetpointtempschedule;
            s2.Coolingsetpointtempschedule = setpoint1.Coolingsetpointtempschedule;
            return s2;
        }

        // function to equate heating and cooling setpoint
        public epheatingorcoolingthermostatsetpoint equateheatingcoolingsetpoint(epheatingorcoolingthermostatsetpoint setpoint1)
        {
            // Carries the name and the one temperature schedule.
            epheatingorcoolingthermostatsetpoint s2 = new epheatingorcoolingthermostatsetpoint();
            s2.name = setpoint1.name;
            s2.tempschedule = setpoint1.tempschedule;
            return s2;
        }

        // function to equate two speed cooling coil direct exchange
        public EPcoolingcoilDXtwospeed equatedxtwospeed(EPcoolingcoilDXtwospeed coil1)
        {
            // High-speed and low-speed capacity, SHR, COP and airflow are kept as separate
            // members, together with their curves, nodes, condenser and tank settings.
            EPcoolingcoilDXtwospeed c2 = new EPcoolingcoilDXtwospeed();
            c2.name = coil1.name;
            c2.availabilityschedule = coil1.availabilityschedule;
            c2.highspeedtotalcapacity = coil1.highspeedtotalcapacity;
            c2.highspeedSHR = coil1.highspeedSHR;
            c2.highspeedCOP = coil1.highspeedCOP;
            c2.highspeedairflow = coil1.highspeedairflow;
            c2.inletnode = coil1.inletnode;
            c2.outletnode = coil1.outletnode;
            c2.coolcapFofT = coil1.coolcapFofT;
            c2.coolcapFofflow = coil1.coolcapFofflow;
            c2.EIRFofT = coil1.EIRFofT;
            c2.EIRFofflow = coil1.EIRFofflow;
            c2.PLFcorrcurve = coil1.PLFcorrcurve;
            c2.supplyairfanopmode = coil1.supplyairfanopmode;
            c2.lowspeedtotalcapacity = coil1.lowspeedtotalcapacity;
            c2.lowspeedSHR = coil1.lowspeedSHR;
            c2.lowspeedCOP = coil1.lowspeedCOP;
            c2.lowspeedairflow = coil1.lowspeedairflow;
            c2.lowspeedcoolcapFofT = coil1.lowspeedcoolcapFofT;
            c2.lowspeedEIRFofT = coil1.lowspeedEIRFofT;
            c2.condenserinletnode = coil1.condenserinletnode;
            c2.condensertype = coil1.condensertype;
            c2.evapcondensereffectiveness = coil1.evapcondensereffectiveness;
            c2.evapcondenserairflowrate = coil1.evapcondenserairflowrate;
            c2.evapcondenserpumppower = coil1.evapcondenserpumppower;
            c2.supplywaterstoragetankname = coil1.supplywaterstoragetankname;
            c2.condensatetankname = coil1.condensatetankname;
            return c2;
        }

        // function to equate one speed cooling coil direct exchange
        public EPcoolingcoildxsinglespeed equatedx1speed(EPcoolingcoildxsinglespeed coil1)
        {
            // The single-speed coil adds condensate-removal, moisture, cycling and latent capacity
            // values and the crankcase heater settings to the common coil fields.
            EPcoolingcoildxsinglespeed c2 = new EPcoolingcoildxsinglespeed();
            c2.name = coil1.name;
            c2.availabilityschedule = coil1.availabilityschedule;
            c2.totalcapacity = coil1.totalcapacity;
            c2.SHR = coil1.SHR;
            c2.COP = coil1.COP;
            c2.airflow = coil1.airflow;
            c2.inletnode = coil1.inletnode;
            c2.outletnode = coil1.outletnode;
            c2.coolcapFofT = coil1.coolcapFofT;
            c2.coolcapFofflow = coil1.coolcapFofflow;
            c2.EIRFofT = coil1.EIRFofT;
            c2.EIRFofflow = coil1.EIRFofflow;
            c2.PLFcorrcurve = coil1.PLFcorrcurve;
            c2.supplyairfanopmode = coil1.supplyairfanopmode;
            c2.nomtimecondensateremoval = coil1.nomtimecondensateremoval;
            c2.ratiomoisurerate = coil1.ratiomoisurerate;
            c2.mincyclingrate = coil1.mincyclingrate;
            c2.latentcap = coil1.latentcap;
            c2.condenserinletnode = coil1.condenserinletnode;
            c2.condensertype = coil1.condensertype;
            c2.evapcondensereffectiveness = coil1.evapcondensereffectiveness;
            c2.evapcondenserairflowrate = coil1.evapcondenserairflowrate;
            c2.evapcondenserpumppower = coil1.evapcondenserpumppower;
            c2.crankcaseheatercap = coil1.crankcaseheatercap;
            c2.maxdrybulbcrankcase = coil1.maxdrybulbcrankcase;
            c2.supplywaterstoragetankname = coil1.supplywaterstoragetankname;
            c2.condensatetankname = coil1.condensatetankname;
            return c2;
        }

        // function to equate heat wheels
        public EPheatexchangersensibleandlatent equateheatwheel(EPheatexchangersensibleandlatent heatwheel1)
        {
            // Effectiveness is copied at the 100 and 75 entries for sensible and latent heating
            // and cooling, eight values, plus nodes, power and frost control settings.
            EPheatexchangersensibleandlatent w2 = new EPheatexchangersensibleandlatent();
            w2.name = heatwheel1.name;
            w2.availabilityschedule = heatwheel1.availabilityschedule;
            w2.nominalsupplyairflowrate = heatwheel1.nominalsupplyairflowrate;
            w2.effsensibleheat100 = heatwheel1.effsensibleheat100;
            w2.efflatentheat100 = heatwheel1.efflatentheat100;
            w2.effsensibleheat75 = heatwheel1.effsensibleheat75;
            w2.efflatentheat75 = heatwheel1.efflatentheat75;
            w2.effsensiblecool100 = heatwheel1.effsensiblecool100;
            w2.efflatentcool100 = heatwheel1.efflatentcool100;
            w2.effsensiblecool75 = heatwheel1.effsensiblecool75;
            w2.efflatentcool75 = heatwheel1.efflatentcool75;
            w2.supplyairinletnode = heatwheel1.supplyairinletnode;
            w2.supplyairoutletnode = heatwheel1.supplyairoutletnode;
            w2.exhaustairinletnode = heatwheel1.exhaustairinletnode;
            w2.exhaustairoutletnode = heatwheel1.exhaustairoutletnode;
            w2.elecpower = heatwheel1.elecpower;
            w2.outlettempcontrol = heatwheel1.outlettempcontrol;
            w2.heatexchangertype = heatwheel1.heatexchangertype;
            w2.frostcontrol = heatwheel1.frostcontrol;
            w2.thresholdtemp = heatwheel1.thresholdtemp;
            w2.defrosttimefraction = heatwheel1.defrosttimefraction;
            w2.defrosttimerate = heatwheel1.defrosttimerate;
            w2.economizerlockout = heatwheel1.economizerlockout;
            return w2;
        }

        // function to equate lights
        public EPlights equatelights(EPlights l1)
        {
            // The lighting record is copied whole, including all three level forms (level, per
            // area, per person) whichever calculation is selected.
            EPlights l2 = new EPlights();
            l2.coeff1 = l1.coeff1;
            l2.coeff2 = l1.coeff2;
            l2.EndUsesubcategory = l1.EndUsesubcategory;
            l2.fractionradiant = l1.fractionradiant;
            l2.fractionreplaceable = l1.fractionreplaceable;
            l2.fractionvisible = l1.fractionvisible;
            l2.lightingcalc = l1.lightingcalc;
            l2.lightinglevel = l1.lightinglevel;
            l2.name = l1.name;
            l2.schedulename = l1.schedulename;
            l2.returnairfraction = l1.returnairfraction;
            l2.returnairfromplenumtemp = l1.returnairfromplenumtemp;
            l2.wattsperarea = l1.wattsperarea;
            l2.wattsperperson = l1.wattsperperson;
            l2.Zonename = l1.Zonename;
            l2.luminarytype = l1.luminarytype;
            return l2;
        }

        // function to equate baseboard systems
        public EPbaseboard equatebaseboard(EPbaseboard b1)
        {
            // Baseboard low and high temperatures are copied with their capacities as two pairs.
            EPbaseboard b2 = new EPbaseboard();
            b2.enduse = b1.enduse;
            b2.name = b1.name;
            b2.Zonename = b1.Zonename;
            b2.schedulename = b1.schedulename;
            b2.lowtemp = b1.lowtemp;
            b2.lowtempcap = b1.lowtempcap;
            b2.hightemp = b1.hightemp;
            b2.hightempcap = b1.hightempcap;
            return b2;
        }

        // function to equate general load such as electric
        public EPGeneralLoad equategeneral(EPGeneralLoad g1)
        {
            // As with lights, design level, per-area and per-person values are all copied, along
            // with the latent, radiant and lost fractions.
            EPGeneralLoad g2 = new EPGeneralLoad();
            g2.enduse = g1.enduse;
            g2.name = g1.name;
            g2.Zonename = g1.Zonename;
            g2.schedulename = g1.schedulename;
            g2.calcmethod = g1.calcmethod;
            g2.designlevel = g1.designlevel;
            g2.wattsperarea = g1.wattsperarea;
            g2.wattsperperson = g1.wattsperperson;
            g2.loadtype = g1.loadtype;
            g2.co2generationrate = g1.co2generationrate;
            g2.loadtypename = g1.loadtypename;
            g2.fractionlatent = g1.fractionlatent;
            g2.fractionradiant = g1.fractionradiant;
            g2.fractionlost = g1.fractionlost;
            return g2;
        }

        // daylighting controls for detailed daylighting
        public EPDaylightingcontrols equatelightingcontrols(EPDaylightingcontrols e1)
        {
            // The zone and the reference-point count are copied before the coordinates.
            EPDaylightingcontrols e2 = new EPDaylightingcontrols();
            e2.Zonename = e1.Zonename;
            e2.refpoints = e1.refpoints;
            // Three coordinates are copied for each of the two reference points, 6 values in all,
            // whatever refpoints holds.
            for (int i = 0; i < 3; i++) // do not alter 3 because it is an array size
            {
                e2.ref1coord[i] = e1.ref1coord[i];
                e2.ref2coord[i] = e1.ref2coord[i];
            }
            e2.zonefrac1 = e1.zonefrac1;
            e2.zonefrac2 = e1.zonefrac2;
            e2.lightsetpoint1 = e1.lightsetpoint1;
            e2.lightsetpoint2 = e1.lightsetpoint2;
            e2.lightingcontroltype = e1.lightingcontroltype;
            e2.occupantview = e1.occupantview;
            e2.discomfortglareindex = e1.discomfortglareindex;
            e2.minlightinput = e1.minlightinput;
            e2.minlightoutput = e1.minlightoutput;
            e2.ncontrolsteps = e1.ncontrolsteps;
            e2.probman = e1.probman;
            return e2;
        }

        // function to equate daylight dome parameters
        public EPdaylightdome equatedome(EPdaylightdome d1)
        {
            // Dome and diffuser names, dimensions and the four transition zone names and lengths
            // are copied as they stand.
            EPdaylightdome d2 = new EPdaylightdome();
            d2.name = d1.name;
            d2.domename = d1.domename;
            d2.diffusername = d1.diffusername;
            d2.constructionname = d1.constructionname;
            d2.diameter = d1.diameter;
            d2.totallength = d1.totallength;
            d2.effthermalresistance = d1.effthermalresistance;
            d2.transzonename1 = d1.transzonename1;
            d2.transzonename2 = d1.transzonename2;
            d2.transzonename3 = d1.transzonename3;
            d2.transzonename4 = d1.transzonename4;
            d2.length1 = d1.length1;
            d2.length2 = d1.length2;
            d2.length3 = d1.length3;
            d2.length4 = d1.length4;
            return d2;
        }

        // function to equate fans
        public EPFan equatefan(EPFan fan1)
        {
            // Fan type, efficiencies, pressure, flow limits, the five coefficients, nodes and
            // curve settings are all assigned whatever fantype selects.
            EPFan f2 = new EPFan();
            f2.fantype = fan1.fantype;
            f2.name = fan1.name;
            f2.availsched = fan1.availsched;
            f2.totalfaneff = fan1.totalfaneff;
            f2.fanpress = fan1.fanpress;
            f2.maxflow = fan1.maxflow;
            f2.minflow = fan1.minflow;
            f2.motoreff = fan1.motoreff;
            f2.motorinairstream = fan1.motorinairstream;
            f2.fancoeff1 = fan1.fancoeff1;
            f2.fancoeff2 = fan1.fancoeff2;
            f2.fancoeff3 = fan1.fancoeff3;
            f2.fancoeff4 = fan1.fancoeff4;
            f2.fancoeff5 = fan1.fancoeff5;
            f2.inletnode = fan1.inletnode;
            f2.outletnode = fan1.outletnode;
            f2.fprfs = fan1.fprfs;
            f2.ferfs = fan1.ferfs;
            f2.faneff = fan1.faneff;
            f2.belteff = fan1.belteff;
            f2.systemeff = fan1.systemeff;
            f2.enduse = fan1.enduse;
            f2.minstatic = fan1.minstatic;
            f2.unloadingcurve = fan1.unloadingcurve;
            return f2;
        }

        // function to equate single duct uncontrolled terminal
        public epairterminalsingleductuncontrolled equatesingleductuncontrolledterminal(epairterminalsingleductuncontrolled t1)
        {
            // An uncontrolled terminal needs only its flow rate, name, availability schedule and
            // supply node.
            epairterminalsingleductuncontrolled t2 = new epairterminalsingleductuncontrolled();
            t2.maxairflowrate = t1.maxairflowrate;
            t2.name = t1.name;
            t2.availschedname = t1.availschedname;
            t2.zonesupplyairnodename = t1.zonesupplyairnodename;
            return t2;
        }

        // Function to equate heaters
        public heaterselection equatehs(heaterselection h1)
        {
            // Only the heater selected by heatertype is rebuilt; the other heater member keeps the
            // constructor's value.
            heaterselection h2 = new heaterselection();
            h2.heatertype = h1.heatertype;
            // heatertype 0 copies the electric coil and 1 copies the gas coil; any other value,
            // such as 2, copies neither.
            if (h2.heatertype == 0) // electric coil
            {
                h2.elecheater = equateelec(h1.elecheater);
            }
            else if (h2.heatertype == 1) // gas cofil
            {
                h2.gasheater = equategas(h1.gasheater);
            }      
            // Nothing is checked for a missing heater: the selected one must exist in h1, or its
            // copier throws.
            return h2;
        }

        // Function to equate gas heating coil
        public EPcoilheatinggas equategas(EPcoilheatinggas gas1)
        {
            // The gas coil copy includes burner efficiency, capacity, nodes and both parasitic
            // loads, plus the part-load curve name.
            EPcoilheatinggas g2 = new EPcoilheatinggas();
            g2.name = gas1.name;
            g2.availschedulename = gas1.availschedulename;
            g2.gasburnerefficiency = gas1.gasburnerefficiency;
            g2.nomcap = gas1.nomcap;
            g2.airinletnode = gas1.airinletnode;
            g2.airoutletnode = gas1.airoutletnode;
            g2.tempsetpointnodename = gas1.tempsetpointnodename;
            g2.parasiticelecload = gas1.parasiticelecload;
            g2.partloadfraccorrelationcurve = gas1.partloadfraccorrelationcurve;
            g2.parasiticgasload = gas1.parasiticgasload;
            return g2;
        }

        // Function to equate electric heating coil
        public EPcoilheatingelec equateelec(EPcoilheatingelec elec1)
        {
            // The electric coil has fewer members than the gas coil: efficiency, capacity, nodes
            // and set-point node.
            EPcoilheatingelec eh2 = new EPcoilheatingelec();
            eh2.name = elec1.name;
            eh2.availschedulename = elec1.availschedulename;
            eh2.efficiency = elec1.efficiency;
            eh2.nomcap = elec1.nomcap;
            eh2.airinletnode = elec1.airinletnode;
            eh2.airoutletnode = elec1.airoutletnode;
            eh2.tempsetpointnodename = elec1.tempsetpointnodename;
            return eh2;
        }

        // function to equate mech venitaltion controller
        public EPMechanicalventilationcontroller equateventilationcontroller(EPMechanicalventilationcontroller vent1)
        {
            // Name, schedule and both outdoor-air methods are copied, then nzones, which does not
            // bound the loop below.
            EPMechanicalventilationcontroller v2 = new EPMechanicalventilationcontroller();
            v2.name = vent1.name;
            v2.availsched = vent1.availsched;
            v2.zoneoutdoorairmethod = vent1.zoneoutdoorairmethod;
            v2.systemoutdoorairmethod = vent1.systemoutdoorairmethod;
            v2.nzones = vent1.nzones;
            // All 50 slots of the six per-zone arrays are copied even when nzones is smaller; with
            // nzones 5, the other 45 slots are copied as well.
            for (int i = 0; i < 50; i++) // do not alter 50
            {
                v2.zonename[i] = vent1.zonename[i];
                v2.ventilationratearea[i] = vent1.ventilationratearea[i];
                v2.ventilationrateocc[i] = vent1.ventilationrateocc[i];
                v2.coolingeffectiveness[i] = vent1.coolingeffectiveness[i];
                v2.heatingeffectiveness[i] = vent1.heatingeffectiveness[i];
                v2.effectivenessschedule[i] = vent1.effectivenessschedule[i];
            }
            return v2;
        }

        // function to be equate outdoor air controller
        public EPOutdooraircontroller equateoacontroller(EPOutdooraircontroller c1)
        {
            // Node names, flow limits, economizer limits and types, schedules, the ventilation
            // controller and the humidity control settings are all assigned as they stand.
            EPOutdooraircontroller c2 = new EPOutdooraircontroller();
            c2.name = c1.name;
            c2.reliefairoutletnodename = c1.reliefairoutletnodename;
            c2.returnairnodename = c1.returnairnodename;
            c2.mixedairnodename = c1.mixedairnodename;
            c2.actuatornodename = c1.actuatornodename;
            c2.minoutdoorairflow = c1.minoutdoorairflow;
            c2.maxoutdoorairflow = c1.maxoutdoorairflow;
            c2.economizercontroltype = c1.economizercontroltype;
            c2.Economizercontrolaction = c1.Economizercontrolaction;
            c2.Econmaxlimitdrybulb = c1.Econmaxlimitdrybulb;
            c2.Econmaxlimitenthalpy = c1.Econmaxlimitenthalpy;
            c2.Econmaxdewpoint = c1.Econmaxdewpoint;
            c2.elecenthalpylimitcurve = c1.elecenthalpylimitcurve;
            c2.Econminlimitdrybulbtemp = c1.Econminlimitdrybulbtemp;
            c2.lockouttype = c1.lockouttype;
            c2.minlimittype = c1.minlimittype;
            c2.minoutdoorairschedulename = c1.minoutdoorairschedulename;
            c2.minfracoutdoorairschedule = c1.minfracoutdoorairschedule;
            c2.maxfracoutdoorairschedule = c1.maxfracoutdoorairschedule;
            c2.mechventcontroller = c1.mechventcontroller;
            c2.timeofdayeconcontrolschedname = c1.timeofdayeconcontrolschedname;
            c2.highhumidity = c1.highhumidity;
            c2.humidistatcontrolzonename = c1.humidistatcontrolzonename;
            c2.highhumidityoutdoorairflowratio = c1.highhumidityoutdoorairflowratio;
            c2.controlhiinhumidityonouthumidityratio = c1.controlhiinhumidityonouthumidityratio;
            return c2;
        }
    }
}
