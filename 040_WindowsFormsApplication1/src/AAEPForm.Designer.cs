namespace WindowsFormsApplication1
{
    partial class AAEPForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AAEPForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteProjectFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importBuildingidfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hourlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.binMethodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hourlySystemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.simpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SItoolstripitem = new System.Windows.Forms.ToolStripMenuItem();
            this.Englishtoolstipitem = new System.Windows.Forms.ToolStripMenuItem();
            this.descriptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chooseReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autosizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAlternative1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runEnergyPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.percentUtilizationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.climateDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monthlyDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.condensingUnitChillerAuxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalCoolingEnergyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.electricHeatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gasHeatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boilerElectricToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalElectricEnergyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalFuelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gasConsumptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alternativeFuelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalElectricCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalEnergyCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.outputTotxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputTodocWord03AndGreaterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputTodocWord2000ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.resultsSummaryXLSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultsSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildingOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant1ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant2ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant3ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant4ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant5ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant6ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.systemOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant1ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant2ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant3ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant4ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant5ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.plant6ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.usersManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailedProgramAddendumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.energyPlusIManlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSiteSelection = new System.Windows.Forms.Button();
            this.btnPlant = new System.Windows.Forms.Button();
            this.btnBuilding = new System.Windows.Forms.Button();
            this.btnSystem = new System.Windows.Forms.Button();
            this.btnEconomics = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.loadsToolStripMenuItem,
            this.modeToolStripMenuItem1,
            this.modeToolStripMenuItem,
            this.descriptionToolStripMenuItem,
            this.calculationToolStripMenuItem,
            this.toolStripMenuItem1,
            this.reportsToolStripMenuItem,
            this.usersManualToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(12, 4, 0, 4);
            this.menuStrip1.Size = new System.Drawing.Size(982, 27);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.deleteProjectFilesToolStripMenuItem,
            this.importBuildingidfToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 19);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // deleteProjectFilesToolStripMenuItem
            // 
            this.deleteProjectFilesToolStripMenuItem.Name = "deleteProjectFilesToolStripMenuItem";
            this.deleteProjectFilesToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.deleteProjectFilesToolStripMenuItem.Text = "Delete Project Files";
            this.deleteProjectFilesToolStripMenuItem.Click += new System.EventHandler(this.deleteProjectFilesToolStripMenuItem_Click);
            // 
            // importBuildingidfToolStripMenuItem
            // 
            this.importBuildingidfToolStripMenuItem.Name = "importBuildingidfToolStripMenuItem";
            this.importBuildingidfToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.importBuildingidfToolStripMenuItem.Text = "Import Building .idf";
            this.importBuildingidfToolStripMenuItem.Click += new System.EventHandler(this.importBuildingidfToolStripMenuItem_Click);
            // 
            // loadsToolStripMenuItem
            // 
            this.loadsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hourlyToolStripMenuItem,
            this.binMethodToolStripMenuItem,
            this.hourlySystemsToolStripMenuItem});
            this.loadsToolStripMenuItem.Name = "loadsToolStripMenuItem";
            this.loadsToolStripMenuItem.Size = new System.Drawing.Size(50, 19);
            this.loadsToolStripMenuItem.Text = "Loads";
            this.loadsToolStripMenuItem.Visible = false;
            // 
            // hourlyToolStripMenuItem
            // 
            this.hourlyToolStripMenuItem.Name = "hourlyToolStripMenuItem";
            this.hourlyToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.hourlyToolStripMenuItem.Text = "Hourly";
            this.hourlyToolStripMenuItem.Click += new System.EventHandler(this.hourlyToolStripMenuItem_Click);
            // 
            // binMethodToolStripMenuItem
            // 
            this.binMethodToolStripMenuItem.Name = "binMethodToolStripMenuItem";
            this.binMethodToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.binMethodToolStripMenuItem.Text = "Bin Method";
            this.binMethodToolStripMenuItem.Click += new System.EventHandler(this.binMethodToolStripMenuItem_Click);
            // 
            // hourlySystemsToolStripMenuItem
            // 
            this.hourlySystemsToolStripMenuItem.Name = "hourlySystemsToolStripMenuItem";
            this.hourlySystemsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.hourlySystemsToolStripMenuItem.Text = "Hourly Systems";
            this.hourlySystemsToolStripMenuItem.Click += new System.EventHandler(this.hourlySystemsToolStripMenuItem_Click);
            // 
            // modeToolStripMenuItem1
            // 
            this.modeToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.simpleToolStripMenuItem,
            this.detailedToolStripMenuItem});
            this.modeToolStripMenuItem1.Name = "modeToolStripMenuItem1";
            this.modeToolStripMenuItem1.Size = new System.Drawing.Size(50, 19);
            this.modeToolStripMenuItem1.Text = "Mode";
            this.modeToolStripMenuItem1.Click += new System.EventHandler(this.modeToolStripMenuItem1_Click);
            // 
            // simpleToolStripMenuItem
            // 
            this.simpleToolStripMenuItem.Name = "simpleToolStripMenuItem";
            this.simpleToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.simpleToolStripMenuItem.Text = "Simple";
            this.simpleToolStripMenuItem.Click += new System.EventHandler(this.simpleToolStripMenuItem_Click);
            // 
            // detailedToolStripMenuItem
            // 
            this.detailedToolStripMenuItem.Name = "detailedToolStripMenuItem";
            this.detailedToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.detailedToolStripMenuItem.Text = "Detailed";
            this.detailedToolStripMenuItem.Click += new System.EventHandler(this.detailedToolStripMenuItem_Click);
            // 
            // modeToolStripMenuItem
            // 
            this.modeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SItoolstripitem,
            this.Englishtoolstipitem});
            this.modeToolStripMenuItem.Name = "modeToolStripMenuItem";
            this.modeToolStripMenuItem.Size = new System.Drawing.Size(46, 19);
            this.modeToolStripMenuItem.Text = "Units";
            // 
            // SItoolstripitem
            // 
            this.SItoolstripitem.Name = "SItoolstripitem";
            this.SItoolstripitem.Size = new System.Drawing.Size(112, 22);
            this.SItoolstripitem.Text = "SI";
            this.SItoolstripitem.Click += new System.EventHandler(this.SItoolstripitem_Click);
            // 
            // Englishtoolstipitem
            // 
            this.Englishtoolstipitem.Name = "Englishtoolstipitem";
            this.Englishtoolstipitem.Size = new System.Drawing.Size(112, 22);
            this.Englishtoolstipitem.Text = "English";
            this.Englishtoolstipitem.Click += new System.EventHandler(this.Englishtoolstipitem_Click);
            // 
            // descriptionToolStripMenuItem
            // 
            this.descriptionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userInformationToolStripMenuItem,
            this.chooseReportsToolStripMenuItem,
            this.autosizeToolStripMenuItem,
            this.copyAlternative1ToolStripMenuItem});
            this.descriptionToolStripMenuItem.Name = "descriptionToolStripMenuItem";
            this.descriptionToolStripMenuItem.Size = new System.Drawing.Size(79, 19);
            this.descriptionToolStripMenuItem.Text = "Description";
            // 
            // userInformationToolStripMenuItem
            // 
            this.userInformationToolStripMenuItem.Name = "userInformationToolStripMenuItem";
            this.userInformationToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.userInformationToolStripMenuItem.Text = "User Information";
            this.userInformationToolStripMenuItem.Click += new System.EventHandler(this.userInformationToolStripMenuItem_Click_1);
            // 
            // chooseReportsToolStripMenuItem
            // 
            this.chooseReportsToolStripMenuItem.Name = "chooseReportsToolStripMenuItem";
            this.chooseReportsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.chooseReportsToolStripMenuItem.Text = "Choose Reports";
            this.chooseReportsToolStripMenuItem.Click += new System.EventHandler(this.chooseReportsToolStripMenuItem_Click);
            // 
            // autosizeToolStripMenuItem
            // 
            this.autosizeToolStripMenuItem.Name = "autosizeToolStripMenuItem";
            this.autosizeToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.autosizeToolStripMenuItem.Text = "Autosize";
            this.autosizeToolStripMenuItem.Visible = false;
            this.autosizeToolStripMenuItem.Click += new System.EventHandler(this.autosizeToolStripMenuItem_Click);
            // 
            // copyAlternative1ToolStripMenuItem
            // 
            this.copyAlternative1ToolStripMenuItem.Name = "copyAlternative1ToolStripMenuItem";
            this.copyAlternative1ToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.copyAlternative1ToolStripMenuItem.Text = "Copy Alternative 1 to Alternative 2";
            this.copyAlternative1ToolStripMenuItem.Click += new System.EventHandler(this.copyAlternative1ToolStripMenuItem_Click);
            // 
            // calculationToolStripMenuItem
            // 
            this.calculationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runEnergyPCToolStripMenuItem});
            this.calculationToolStripMenuItem.Name = "calculationToolStripMenuItem";
            this.calculationToolStripMenuItem.Size = new System.Drawing.Size(68, 19);
            this.calculationToolStripMenuItem.Text = "Calculate";
            this.calculationToolStripMenuItem.Click += new System.EventHandler(this.calculationToolStripMenuItem_Click);
            // 
            // runEnergyPCToolStripMenuItem
            // 
            this.runEnergyPCToolStripMenuItem.Name = "runEnergyPCToolStripMenuItem";
            this.runEnergyPCToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.runEnergyPCToolStripMenuItem.Text = "Run ";
            this.runEnergyPCToolStripMenuItem.Click += new System.EventHandler(this.runEnergyPCToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.percentUtilizationToolStripMenuItem,
            this.climateDataToolStripMenuItem,
            this.monthlyDataToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(48, 19);
            this.toolStripMenuItem1.Text = "Chart";
            // 
            // percentUtilizationToolStripMenuItem
            // 
            this.percentUtilizationToolStripMenuItem.Name = "percentUtilizationToolStripMenuItem";
            this.percentUtilizationToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.percentUtilizationToolStripMenuItem.Text = "Percent Utilization";
            this.percentUtilizationToolStripMenuItem.Click += new System.EventHandler(this.percentUtilizationToolStripMenuItem_Click);
            // 
            // climateDataToolStripMenuItem
            // 
            this.climateDataToolStripMenuItem.Name = "climateDataToolStripMenuItem";
            this.climateDataToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.climateDataToolStripMenuItem.Text = "Climate Data";
            this.climateDataToolStripMenuItem.Visible = false;
            // 
            // monthlyDataToolStripMenuItem
            // 
            this.monthlyDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fanToolStripMenuItem,
            this.condensingUnitChillerAuxToolStripMenuItem,
            this.totalCoolingEnergyToolStripMenuItem,
            this.electricHeatToolStripMenuItem,
            this.gasHeatToolStripMenuItem,
            this.boilerElectricToolStripMenuItem,
            this.totalElectricEnergyToolStripMenuItem,
            this.totalFuelToolStripMenuItem,
            this.gasConsumptionToolStripMenuItem,
            this.alternativeFuelToolStripMenuItem,
            this.totalElectricCostToolStripMenuItem,
            this.totalEnergyCostToolStripMenuItem});
            this.monthlyDataToolStripMenuItem.Name = "monthlyDataToolStripMenuItem";
            this.monthlyDataToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.monthlyDataToolStripMenuItem.Text = "Monthly Data";
            // 
            // fanToolStripMenuItem
            // 
            this.fanToolStripMenuItem.Name = "fanToolStripMenuItem";
            this.fanToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.fanToolStripMenuItem.Text = "Fan";
            this.fanToolStripMenuItem.Click += new System.EventHandler(this.fanToolStripMenuItem_Click);
            // 
            // condensingUnitChillerAuxToolStripMenuItem
            // 
            this.condensingUnitChillerAuxToolStripMenuItem.Name = "condensingUnitChillerAuxToolStripMenuItem";
            this.condensingUnitChillerAuxToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.condensingUnitChillerAuxToolStripMenuItem.Text = "Condensing Unit/Chiller + Aux";
            this.condensingUnitChillerAuxToolStripMenuItem.Click += new System.EventHandler(this.condensingUnitChillerAuxToolStripMenuItem_Click);
            // 
            // totalCoolingEnergyToolStripMenuItem
            // 
            this.totalCoolingEnergyToolStripMenuItem.Name = "totalCoolingEnergyToolStripMenuItem";
            this.totalCoolingEnergyToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.totalCoolingEnergyToolStripMenuItem.Text = "Total Cooling Energy";
            this.totalCoolingEnergyToolStripMenuItem.Click += new System.EventHandler(this.totalCoolingEnergyToolStripMenuItem_Click);
            // 
            // electricHeatToolStripMenuItem
            // 
            this.electricHeatToolStripMenuItem.Name = "electricHeatToolStripMenuItem";
            this.electricHeatToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.electricHeatToolStripMenuItem.Text = "Electric Heat";
            this.electricHeatToolStripMenuItem.Click += new System.EventHandler(this.electricHeatToolStripMenuItem_Click);
            // 
            // gasHeatToolStripMenuItem
            // 
            this.gasHeatToolStripMenuItem.Name = "gasHeatToolStripMenuItem";
            this.gasHeatToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.gasHeatToolStripMenuItem.Text = "Gas Heat";
            this.gasHeatToolStripMenuItem.Click += new System.EventHandler(this.gasHeatToolStripMenuItem_Click);
            // 
            // boilerElectricToolStripMenuItem
            // 
            this.boilerElectricToolStripMenuItem.Name = "boilerElectricToolStripMenuItem";
            this.boilerElectricToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.boilerElectricToolStripMenuItem.Text = "Boiler Electric";
            this.boilerElectricToolStripMenuItem.Click += new System.EventHandler(this.boilerElectricToolStripMenuItem_Click);
            // 
            // totalElectricEnergyToolStripMenuItem
            // 
            this.totalElectricEnergyToolStripMenuItem.Name = "totalElectricEnergyToolStripMenuItem";
            this.totalElectricEnergyToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.totalElectricEnergyToolStripMenuItem.Text = "Total Electric Energy";
            this.totalElectricEnergyToolStripMenuItem.Click += new System.EventHandler(this.totalElectricEnergyToolStripMenuItem_Click);
            // 
            // totalFuelToolStripMenuItem
            // 
            this.totalFuelToolStripMenuItem.Name = "totalFuelToolStripMenuItem";
            this.totalFuelToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.totalFuelToolStripMenuItem.Text = "Total Fuel";
            this.totalFuelToolStripMenuItem.Click += new System.EventHandler(this.totalFuelToolStripMenuItem_Click);
            // 
            // gasConsumptionToolStripMenuItem
            // 
            this.gasConsumptionToolStripMenuItem.Name = "gasConsumptionToolStripMenuItem";
            this.gasConsumptionToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.gasConsumptionToolStripMenuItem.Text = "Gas Consumption";
            this.gasConsumptionToolStripMenuItem.Click += new System.EventHandler(this.gasConsumptionToolStripMenuItem_Click);
            // 
            // alternativeFuelToolStripMenuItem
            // 
            this.alternativeFuelToolStripMenuItem.Name = "alternativeFuelToolStripMenuItem";
            this.alternativeFuelToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.alternativeFuelToolStripMenuItem.Text = "Alternative Fuel";
            this.alternativeFuelToolStripMenuItem.Click += new System.EventHandler(this.alternativeFuelToolStripMenuItem_Click);
            // 
            // totalElectricCostToolStripMenuItem
            // 
            this.totalElectricCostToolStripMenuItem.Name = "totalElectricCostToolStripMenuItem";
            this.totalElectricCostToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.totalElectricCostToolStripMenuItem.Text = "Total Electric Cost";
            this.totalElectricCostToolStripMenuItem.Click += new System.EventHandler(this.totalElectricCostToolStripMenuItem_Click);
            // 
            // totalEnergyCostToolStripMenuItem
            // 
            this.totalEnergyCostToolStripMenuItem.Name = "totalEnergyCostToolStripMenuItem";
            this.totalEnergyCostToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.totalEnergyCostToolStripMenuItem.Text = "Total Energy Cost";
            this.totalEnergyCostToolStripMenuItem.Click += new System.EventHandler(this.totalEnergyCostToolStripMenuItem_Click);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripSeparator4,
            this.toolStripMenuItem3,
            this.toolStripMenuItem6,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.resultsSummaryXLSToolStripMenuItem,
            this.resultsSummaryToolStripMenuItem,
            this.buildingOutputToolStripMenuItem,
            this.systemOutputToolStripMenuItem,
            this.toolStripSeparator3});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(59, 19);
            this.reportsToolStripMenuItem.Text = "Reports";
            this.reportsToolStripMenuItem.Click += new System.EventHandler(this.reportsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outputTotxtToolStripMenuItem,
            this.outputTodocWord03AndGreaterToolStripMenuItem,
            this.outputTodocWord2000ToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem2.Text = "Output type";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // outputTotxtToolStripMenuItem
            // 
            this.outputTotxtToolStripMenuItem.Name = "outputTotxtToolStripMenuItem";
            this.outputTotxtToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.outputTotxtToolStripMenuItem.Text = "Output to .txt";
            this.outputTotxtToolStripMenuItem.Click += new System.EventHandler(this.outputTotxtToolStripMenuItem_Click);
            // 
            // outputTodocWord03AndGreaterToolStripMenuItem
            // 
            this.outputTodocWord03AndGreaterToolStripMenuItem.Name = "outputTodocWord03AndGreaterToolStripMenuItem";
            this.outputTodocWord03AndGreaterToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.outputTodocWord03AndGreaterToolStripMenuItem.Text = "Output to .doc (Word 03 and greater)";
            this.outputTodocWord03AndGreaterToolStripMenuItem.Click += new System.EventHandler(this.outputTodocWord03AndGreaterToolStripMenuItem_Click);
            // 
            // outputTodocWord2000ToolStripMenuItem
            // 
            this.outputTodocWord2000ToolStripMenuItem.Name = "outputTodocWord2000ToolStripMenuItem";
            this.outputTodocWord2000ToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.outputTodocWord2000ToolStripMenuItem.Text = "Output to .doc (Word 2000)";
            this.outputTodocWord2000ToolStripMenuItem.Click += new System.EventHandler(this.outputTodocWord2000ToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem3.Text = "Results Summary";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem6.Text = "Building Output";
            this.toolStripMenuItem6.Visible = false;
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem4.Text = "System Output";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem5.Text = "Plant Output";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // resultsSummaryXLSToolStripMenuItem
            // 
            this.resultsSummaryXLSToolStripMenuItem.Name = "resultsSummaryXLSToolStripMenuItem";
            this.resultsSummaryXLSToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.resultsSummaryXLSToolStripMenuItem.Text = "Results Summary (XLS)";
            this.resultsSummaryXLSToolStripMenuItem.Visible = false;
            this.resultsSummaryXLSToolStripMenuItem.Click += new System.EventHandler(this.resultsSummaryXLSToolStripMenuItem_Click);
            // 
            // resultsSummaryToolStripMenuItem
            // 
            this.resultsSummaryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plant1ToolStripMenuItem,
            this.plant2ToolStripMenuItem,
            this.plant3ToolStripMenuItem,
            this.plant4ToolStripMenuItem,
            this.plant5ToolStripMenuItem,
            this.plant6ToolStripMenuItem});
            this.resultsSummaryToolStripMenuItem.Name = "resultsSummaryToolStripMenuItem";
            this.resultsSummaryToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.resultsSummaryToolStripMenuItem.Text = "Summary (HTML)";
            this.resultsSummaryToolStripMenuItem.Visible = false;
            this.resultsSummaryToolStripMenuItem.Click += new System.EventHandler(this.resultsSummaryToolStripMenuItem_Click);
            // 
            // plant1ToolStripMenuItem
            // 
            this.plant1ToolStripMenuItem.Name = "plant1ToolStripMenuItem";
            this.plant1ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.plant1ToolStripMenuItem.Text = "Plant 1";
            this.plant1ToolStripMenuItem.Click += new System.EventHandler(this.plant1ToolStripMenuItem_Click);
            // 
            // plant2ToolStripMenuItem
            // 
            this.plant2ToolStripMenuItem.Name = "plant2ToolStripMenuItem";
            this.plant2ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.plant2ToolStripMenuItem.Text = "Plant 2";
            this.plant2ToolStripMenuItem.Click += new System.EventHandler(this.plant2ToolStripMenuItem_Click);
            // 
            // plant3ToolStripMenuItem
            // 
            this.plant3ToolStripMenuItem.Name = "plant3ToolStripMenuItem";
            this.plant3ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.plant3ToolStripMenuItem.Text = "Plant 3";
            this.plant3ToolStripMenuItem.Click += new System.EventHandler(this.plant3ToolStripMenuItem_Click);
            // 
            // plant4ToolStripMenuItem
            // 
            this.plant4ToolStripMenuItem.Name = "plant4ToolStripMenuItem";
            this.plant4ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.plant4ToolStripMenuItem.Text = "Plant 4";
            this.plant4ToolStripMenuItem.Click += new System.EventHandler(this.plant4ToolStripMenuItem_Click);
            // 
            // plant5ToolStripMenuItem
            // 
            this.plant5ToolStripMenuItem.Name = "plant5ToolStripMenuItem";
            this.plant5ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.plant5ToolStripMenuItem.Text = "Plant 5";
            this.plant5ToolStripMenuItem.Click += new System.EventHandler(this.plant5ToolStripMenuItem_Click);
            // 
            // plant6ToolStripMenuItem
            // 
            this.plant6ToolStripMenuItem.Name = "plant6ToolStripMenuItem";
            this.plant6ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.plant6ToolStripMenuItem.Text = "Plant 6";
            this.plant6ToolStripMenuItem.Click += new System.EventHandler(this.plant6ToolStripMenuItem_Click);
            // 
            // buildingOutputToolStripMenuItem
            // 
            this.buildingOutputToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plant1ToolStripMenuItem1,
            this.plant2ToolStripMenuItem1,
            this.plant3ToolStripMenuItem1,
            this.plant4ToolStripMenuItem1,
            this.plant5ToolStripMenuItem1,
            this.plant6ToolStripMenuItem1});
            this.buildingOutputToolStripMenuItem.Name = "buildingOutputToolStripMenuItem";
            this.buildingOutputToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.buildingOutputToolStripMenuItem.Text = "SUMMARY(XLS)";
            this.buildingOutputToolStripMenuItem.Visible = false;
            this.buildingOutputToolStripMenuItem.Click += new System.EventHandler(this.buildingOutputToolStripMenuItem_Click);
            // 
            // plant1ToolStripMenuItem1
            // 
            this.plant1ToolStripMenuItem1.Name = "plant1ToolStripMenuItem1";
            this.plant1ToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.plant1ToolStripMenuItem1.Text = "Plant 1";
            this.plant1ToolStripMenuItem1.Click += new System.EventHandler(this.plant1ToolStripMenuItem1_Click);
            // 
            // plant2ToolStripMenuItem1
            // 
            this.plant2ToolStripMenuItem1.Name = "plant2ToolStripMenuItem1";
            this.plant2ToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.plant2ToolStripMenuItem1.Text = "Plant 2";
            this.plant2ToolStripMenuItem1.Click += new System.EventHandler(this.plant2ToolStripMenuItem1_Click);
            // 
            // plant3ToolStripMenuItem1
            // 
            this.plant3ToolStripMenuItem1.Name = "plant3ToolStripMenuItem1";
            this.plant3ToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.plant3ToolStripMenuItem1.Text = "Plant 3";
            this.plant3ToolStripMenuItem1.Click += new System.EventHandler(this.plant3ToolStripMenuItem1_Click);
            // 
            // plant4ToolStripMenuItem1
            // 
            this.plant4ToolStripMenuItem1.Name = "plant4ToolStripMenuItem1";
            this.plant4ToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.plant4ToolStripMenuItem1.Text = "Plant 4";
            this.plant4ToolStripMenuItem1.Click += new System.EventHandler(this.plant4ToolStripMenuItem1_Click);
            // 
            // plant5ToolStripMenuItem1
            // 
            this.plant5ToolStripMenuItem1.Name = "plant5ToolStripMenuItem1";
            this.plant5ToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.plant5ToolStripMenuItem1.Text = "Plant 5";
            this.plant5ToolStripMenuItem1.Click += new System.EventHandler(this.plant5ToolStripMenuItem1_Click);
            // 
            // plant6ToolStripMenuItem1
            // 
            this.plant6ToolStripMenuItem1.Name = "plant6ToolStripMenuItem1";
            this.plant6ToolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.plant6ToolStripMenuItem1.Text = "Plant 6";
            this.plant6ToolStripMenuItem1.Click += new System.EventHandler(this.plant6ToolStripMenuItem1_Click);
            // 
            // systemOutputToolStripMenuItem
            // 
            this.systemOutputToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plant1ToolStripMenuItem2,
            this.plant2ToolStripMenuItem2,
            this.plant3ToolStripMenuItem2,
            this.plant4ToolStripMenuItem2,
            this.plant5ToolStripMenuItem2,
            this.plant6ToolStripMenuItem2});
            this.systemOutputToolStripMenuItem.Name = "systemOutputToolStripMenuItem";
            this.systemOutputToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.systemOutputToolStripMenuItem.Text = "SUMMARY(TXT)";
            this.systemOutputToolStripMenuItem.Visible = false;
            this.systemOutputToolStripMenuItem.Click += new System.EventHandler(this.systemOutputToolStripMenuItem_Click);
            // 
            // plant1ToolStripMenuItem2
            // 
            this.plant1ToolStripMenuItem2.Name = "plant1ToolStripMenuItem2";
            this.plant1ToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.plant1ToolStripMenuItem2.Text = "Plant 1";
            this.plant1ToolStripMenuItem2.Click += new System.EventHandler(this.plant1ToolStripMenuItem2_Click);
            // 
            // plant2ToolStripMenuItem2
            // 
            this.plant2ToolStripMenuItem2.Name = "plant2ToolStripMenuItem2";
            this.plant2ToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.plant2ToolStripMenuItem2.Text = "Plant 2";
            this.plant2ToolStripMenuItem2.Click += new System.EventHandler(this.plant2ToolStripMenuItem2_Click);
            // 
            // plant3ToolStripMenuItem2
            // 
            this.plant3ToolStripMenuItem2.Name = "plant3ToolStripMenuItem2";
            this.plant3ToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.plant3ToolStripMenuItem2.Text = "Plant 3";
            this.plant3ToolStripMenuItem2.Click += new System.EventHandler(this.plant3ToolStripMenuItem2_Click);
            // 
            // plant4ToolStripMenuItem2
            // 
            this.plant4ToolStripMenuItem2.Name = "plant4ToolStripMenuItem2";
            this.plant4ToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.plant4ToolStripMenuItem2.Text = "Plant 4";
            this.plant4ToolStripMenuItem2.Click += new System.EventHandler(this.plant4ToolStripMenuItem2_Click);
            // 
            // plant5ToolStripMenuItem2
            // 
            this.plant5ToolStripMenuItem2.Name = "plant5ToolStripMenuItem2";
            this.plant5ToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.plant5ToolStripMenuItem2.Text = "Plant 5";
            this.plant5ToolStripMenuItem2.Click += new System.EventHandler(this.plant5ToolStripMenuItem2_Click);
            // 
            // plant6ToolStripMenuItem2
            // 
            this.plant6ToolStripMenuItem2.Name = "plant6ToolStripMenuItem2";
            this.plant6ToolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.plant6ToolStripMenuItem2.Text = "Plant 6";
            this.plant6ToolStripMenuItem2.Click += new System.EventHandler(this.plant6ToolStripMenuItem2_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(192, 6);
            // 
            // usersManualToolStripMenuItem
            // 
            this.usersManualToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detailedProgramAddendumToolStripMenuItem,
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem,
            this.energyPlusIManlToolStripMenuItem});
            this.usersManualToolStripMenuItem.Name = "usersManualToolStripMenuItem";
            this.usersManualToolStripMenuItem.Size = new System.Drawing.Size(93, 19);
            this.usersManualToolStripMenuItem.Text = "User\'s Manual";
            // 
            // detailedProgramAddendumToolStripMenuItem
            // 
            this.detailedProgramAddendumToolStripMenuItem.Name = "detailedProgramAddendumToolStripMenuItem";
            this.detailedProgramAddendumToolStripMenuItem.Size = new System.Drawing.Size(295, 22);
            this.detailedProgramAddendumToolStripMenuItem.Text = "Detailed Program Addendum";
            this.detailedProgramAddendumToolStripMenuItem.Click += new System.EventHandler(this.detailedProgramAddendumToolStripMenuItem_Click);
            // 
            // aEEAPManualSystemPlantEconomicsToolStripMenuItem
            // 
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem.Name = "aEEAPManualSystemPlantEconomicsToolStripMenuItem";
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem.Size = new System.Drawing.Size(295, 22);
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem.Text = "AEEAP Manual (System,Plant, Economics)";
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem.Click += new System.EventHandler(this.aEEAPManualSystemPlantEconomicsToolStripMenuItem_Click);
            // 
            // energyPlusIManlToolStripMenuItem
            // 
            this.energyPlusIManlToolStripMenuItem.Name = "energyPlusIManlToolStripMenuItem";
            this.energyPlusIManlToolStripMenuItem.Size = new System.Drawing.Size(295, 22);
            this.energyPlusIManlToolStripMenuItem.Text = "EnergyPlus InputOutput Reference";
            this.energyPlusIManlToolStripMenuItem.Click += new System.EventHandler(this.energyPlusIManlToolStripMenuItem_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.btnSiteSelection, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPlant, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnBuilding, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSystem, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnEconomics, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(52, 90);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(875, 535);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // btnSiteSelection
            // 
            this.btnSiteSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSiteSelection.BackColor = System.Drawing.Color.White;
            this.btnSiteSelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSiteSelection.BackgroundImage")));
            this.btnSiteSelection.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSiteSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSiteSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSiteSelection.Location = new System.Drawing.Point(6, 6);
            this.btnSiteSelection.Margin = new System.Windows.Forms.Padding(6);
            this.btnSiteSelection.Name = "btnSiteSelection";
            this.btnSiteSelection.Size = new System.Drawing.Size(279, 255);
            this.btnSiteSelection.TabIndex = 1;
            this.btnSiteSelection.Text = "Site Selection";
            this.btnSiteSelection.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSiteSelection.UseVisualStyleBackColor = false;
            this.btnSiteSelection.Click += new System.EventHandler(this.btnSiteSelection_Click);
            // 
            // btnPlant
            // 
            this.btnPlant.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPlant.BackColor = System.Drawing.Color.White;
            this.btnPlant.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlant.BackgroundImage")));
            this.btnPlant.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPlant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPlant.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlant.Location = new System.Drawing.Point(588, 273);
            this.btnPlant.Margin = new System.Windows.Forms.Padding(6);
            this.btnPlant.Name = "btnPlant";
            this.btnPlant.Size = new System.Drawing.Size(281, 256);
            this.btnPlant.TabIndex = 4;
            this.btnPlant.Text = "Plant";
            this.btnPlant.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPlant.UseVisualStyleBackColor = false;
            this.btnPlant.Click += new System.EventHandler(this.btnPlant_Click);
            // 
            // btnBuilding
            // 
            this.btnBuilding.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnBuilding.BackColor = System.Drawing.Color.White;
            this.btnBuilding.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBuilding.BackgroundImage")));
            this.btnBuilding.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBuilding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBuilding.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuilding.Location = new System.Drawing.Point(6, 273);
            this.btnBuilding.Margin = new System.Windows.Forms.Padding(6);
            this.btnBuilding.Name = "btnBuilding";
            this.btnBuilding.Size = new System.Drawing.Size(279, 256);
            this.btnBuilding.TabIndex = 2;
            this.btnBuilding.Text = "Building";
            this.btnBuilding.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBuilding.UseVisualStyleBackColor = false;
            this.btnBuilding.Click += new System.EventHandler(this.btnBuilding_Click);
            // 
            // btnSystem
            // 
            this.btnSystem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSystem.BackColor = System.Drawing.Color.White;
            this.btnSystem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSystem.BackgroundImage")));
            this.btnSystem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSystem.Location = new System.Drawing.Point(297, 273);
            this.btnSystem.Margin = new System.Windows.Forms.Padding(6);
            this.btnSystem.Name = "btnSystem";
            this.btnSystem.Size = new System.Drawing.Size(279, 256);
            this.btnSystem.TabIndex = 3;
            this.btnSystem.Text = "System";
            this.btnSystem.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSystem.UseVisualStyleBackColor = false;
            this.btnSystem.Click += new System.EventHandler(this.btnSystem_Click);
            // 
            // btnEconomics
            // 
            this.btnEconomics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEconomics.BackColor = System.Drawing.Color.White;
            this.btnEconomics.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEconomics.BackgroundImage")));
            this.btnEconomics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnEconomics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEconomics.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEconomics.Location = new System.Drawing.Point(588, 6);
            this.btnEconomics.Margin = new System.Windows.Forms.Padding(6);
            this.btnEconomics.Name = "btnEconomics";
            this.btnEconomics.Size = new System.Drawing.Size(281, 255);
            this.btnEconomics.TabIndex = 0;
            this.btnEconomics.Text = "Economics";
            this.btnEconomics.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEconomics.UseVisualStyleBackColor = false;
            this.btnEconomics.Click += new System.EventHandler(this.btnEconomics_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(294, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(285, 261);
            this.panel1.TabIndex = 5;
            // 
            // button1
            // 
            this.button1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(285, 261);
            this.button1.TabIndex = 1;
            this.button1.Text = "Detailed Energy and Economics Analysis Program";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // AAEPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 685);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "AAEPForm";
            this.Text = "QUANOTO Detailed Energy and Economics Analysis Program Version 1.0.1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
