namespace WindowsFormsApplication1
{
    partial class PELREVIKForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PELREVIKForm));
            this.btnEconomics = new System.Windows.Forms.Button();
            this.btnSiteSelection = new System.Windows.Forms.Button();
            this.btnBuilding = new System.Windows.Forms.Button();
            this.btnSystem = new System.Windows.Forms.Button();
            this.btnPlant = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteProjectFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.detailedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autosizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SItoolstripitem = new System.Windows.Forms.ToolStripMenuItem();
            this.Englishtoolstipitem = new System.Windows.Forms.ToolStripMenuItem();
            this.descriptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runEnergyPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hourlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.binMethodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chooseReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultsSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultsSummaryXLSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.percentUtilizationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.climateDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.loadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hourlyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.monthlyDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hourlySystemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.condensingUnitChillerAuxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalCoolingEnergyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.electricHeatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gasHeatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plant6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boilerElectricToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.totalElectricEnergyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalFuelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gasConsumptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alternativeFuelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.totalElectricCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalEnergyCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildingOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.energyPlusIManlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailedProgramAddendumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputTotxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputTodocWord03AndGreaterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputTodocWord2000ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.userInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importBuildingidfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAlternative1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEconomics
            // 
            this.btnEconomics.Location = new System.Drawing.Point(160, 4);
            this.btnEconomics.Name = "btnEconomics";
            this.btnEconomics.Size = new System.Drawing.Size(145, 26);
            this.btnEconomics.TabIndex = 41;
            this.btnEconomics.Text = "ECONOMICS";
            this.btnEconomics.UseVisualStyleBackColor = true;
            this.btnEconomics.Click += new System.EventHandler(this.btnEconomics_Click);
            // 
            // btnSiteSelection
            // 
            this.btnSiteSelection.Location = new System.Drawing.Point(179, 4);
            this.btnSiteSelection.Name = "btnSiteSelection";
            this.btnSiteSelection.Size = new System.Drawing.Size(115, 25);
            this.btnSiteSelection.TabIndex = 36;
            this.btnSiteSelection.Text = "BUILDING";
            this.btnSiteSelection.UseVisualStyleBackColor = true;
            this.btnSiteSelection.Click += new System.EventHandler(this.btnSiteSelection_Click);
            // 
            // btnBuilding
            // 
            this.btnBuilding.Location = new System.Drawing.Point(314, 4);
            this.btnBuilding.Name = "btnBuilding";
            this.btnBuilding.Size = new System.Drawing.Size(118, 25);
            this.btnBuilding.TabIndex = 37;
            this.btnBuilding.Text = "SYSTEM 1";
            this.btnBuilding.UseVisualStyleBackColor = true;
            this.btnBuilding.Click += new System.EventHandler(this.btnBuilding_Click);
            // 
            // btnSystem
            // 
            this.btnSystem.Location = new System.Drawing.Point(449, 4);
            this.btnSystem.Name = "btnSystem";
            this.btnSystem.Size = new System.Drawing.Size(117, 25);
            this.btnSystem.TabIndex = 38;
            this.btnSystem.Text = "SYSTEM 2";
            this.btnSystem.UseVisualStyleBackColor = true;
            this.btnSystem.Click += new System.EventHandler(this.btnSystem_Click);
            // 
            // btnPlant
            // 
            this.btnPlant.Location = new System.Drawing.Point(584, 4);
            this.btnPlant.Name = "btnPlant";
            this.btnPlant.Size = new System.Drawing.Size(116, 26);
            this.btnPlant.TabIndex = 39;
            this.btnPlant.Text = "PLANT 1";
            this.btnPlant.UseVisualStyleBackColor = true;
            this.btnPlant.Click += new System.EventHandler(this.btnPlant_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.RoyalBlue;
            this.menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.ForeColor = System.Drawing.Color.Black;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.descriptionToolStripMenuItem,
            this.calculationToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.usersManualToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.menuStrip1.Size = new System.Drawing.Size(976, 25);
            this.menuStrip1.TabIndex = 40;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.BackColor = System.Drawing.Color.RoyalBlue;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.deleteProjectFilesToolStripMenuItem,
            this.modeToolStripMenuItem,
            this.SItoolstripitem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(51, 23);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // deleteProjectFilesToolStripMenuItem
            // 
            this.deleteProjectFilesToolStripMenuItem.Name = "deleteProjectFilesToolStripMenuItem";
            this.deleteProjectFilesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.deleteProjectFilesToolStripMenuItem.Text = "Delete Project Files";
            this.deleteProjectFilesToolStripMenuItem.Click += new System.EventHandler(this.deleteProjectFilesToolStripMenuItem_Click);
            // 
            // modeToolStripMenuItem
            // 
            this.modeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modeToolStripMenuItem1});
            this.modeToolStripMenuItem.Name = "modeToolStripMenuItem";
            this.modeToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.modeToolStripMenuItem.Text = "Mode";
            // 
            // modeToolStripMenuItem1
            // 
            this.modeToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detailedToolStripMenuItem,
            this.simpleToolStripMenuItem,
            this.autosizeToolStripMenuItem});
            this.modeToolStripMenuItem1.Name = "modeToolStripMenuItem1";
            this.modeToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.modeToolStripMenuItem1.Text = "Mode";
            // 
            // detailedToolStripMenuItem
            // 
            this.detailedToolStripMenuItem.Name = "detailedToolStripMenuItem";
            this.detailedToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.detailedToolStripMenuItem.Text = "Detailed";
            this.detailedToolStripMenuItem.Click += new System.EventHandler(this.detailedToolStripMenuItem_Click);
            // 
            // simpleToolStripMenuItem
            // 
            this.simpleToolStripMenuItem.Name = "simpleToolStripMenuItem";
            this.simpleToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.simpleToolStripMenuItem.Text = "Simple";
            this.simpleToolStripMenuItem.Click += new System.EventHandler(this.simpleToolStripMenuItem_Click);
            // 
            // autosizeToolStripMenuItem
            // 
            this.autosizeToolStripMenuItem.Enabled = false;
            this.autosizeToolStripMenuItem.Name = "autosizeToolStripMenuItem";
            this.autosizeToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.autosizeToolStripMenuItem.Text = "AutoSize";
            this.autosizeToolStripMenuItem.Click += new System.EventHandler(this.autosizeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(214, 6);
            // 
            // SItoolstripitem
            // 
            this.SItoolstripitem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Englishtoolstipitem});
            this.SItoolstripitem.Name = "SItoolstripitem";
            this.SItoolstripitem.Size = new System.Drawing.Size(217, 22);
            this.SItoolstripitem.Text = "SI";
            this.SItoolstripitem.Click += new System.EventHandler(this.SItoolstripitem_Click);
            // 
            // Englishtoolstipitem
            // 
            this.Englishtoolstipitem.Name = "Englishtoolstipitem";
            this.Englishtoolstipitem.Size = new System.Drawing.Size(103, 22);
            this.Englishtoolstipitem.Text = "Inch-Pound";
            this.Englishtoolstipitem.Click += new System.EventHandler(this.Englishtoolstipitem_Click);
            // 
            // descriptionToolStripMenuItem
            // 
            this.descriptionToolStripMenuItem.BackColor = System.Drawing.Color.RoyalBlue;
            this.descriptionToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.descriptionToolStripMenuItem.Name = "descriptionToolStripMenuItem";
            this.descriptionToolStripMenuItem.Size = new System.Drawing.Size(154, 23);
            this.descriptionToolStripMenuItem.Text = "DESCRIPTION";
            this.descriptionToolStripMenuItem.Click += new System.EventHandler(this.DescriptionToolStripMenuItemClick);
            // 
            // calculationToolStripMenuItem
            // 
            this.calculationToolStripMenuItem.BackColor = System.Drawing.Color.RoyalBlue;
            this.calculationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runEnergyPCToolStripMenuItem,
            this.hourlyToolStripMenuItem,
            this.binMethodToolStripMenuItem});
            this.calculationToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.calculationToolStripMenuItem.Name = "calculationToolStripMenuItem";
            this.calculationToolStripMenuItem.Size = new System.Drawing.Size(133, 23);
            this.calculationToolStripMenuItem.Text = "CALCULATION";
            this.calculationToolStripMenuItem.Click += new System.EventHandler(this.CalculationToolStripMenuItemClick);
            // 
            // runEnergyPCToolStripMenuItem
            // 
            this.runEnergyPCToolStripMenuItem.Name = "runEnergyPCToolStripMenuItem";
            this.runEnergyPCToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.runEnergyPCToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.runEnergyPCToolStripMenuItem.Text = "Run PELREVIK";
            this.runEnergyPCToolStripMenuItem.Click += new System.EventHandler(this.runEnergyPCToolStripMenuItem_Click);
            // 
            // hourlyToolStripMenuItem
            // 
            this.hourlyToolStripMenuItem.CheckOnClick = true;
            this.hourlyToolStripMenuItem.Name = "hourlyToolStripMenuItem";
            this.hourlyToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.hourlyToolStripMenuItem.Text = "8760 Hour";
            // 
            // binMethodToolStripMenuItem
            // 
            this.binMethodToolStripMenuItem.CheckOnClick = true;
            this.binMethodToolStripMenuItem.Name = "binMethodToolStripMenuItem";
            this.binMethodToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.binMethodToolStripMenuItem.Text = "Bin Method";
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.BackColor = System.Drawing.Color.RoyalBlue;
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chooseReportsToolStripMenuItem,
            this.resultsSummaryToolStripMenuItem});
            this.reportsToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(93, 23);
            this.reportsToolStripMenuItem.Text = "REPORTS";
            this.reportsToolStripMenuItem.Visible = false;
            this.reportsToolStripMenuItem.Click += new System.EventHandler(this.ReportsToolStripMenuItemClick);
            // 
            // chooseReportsToolStripMenuItem
            // 
            this.chooseReportsToolStripMenuItem.Name = "chooseReportsToolStripMenuItem";
            this.chooseReportsToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.chooseReportsToolStripMenuItem.Text = "Change Output Table Report Selection";
            // 
            // resultsSummaryToolStripMenuItem
            // 
            this.resultsSummaryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resultsSummaryXLSToolStripMenuItem,
            this.percentUtilizationToolStripMenuItem,
            this.climateDataToolStripMenuItem,
            this.loadsToolStripMenuItem,
            this.hourlySystemsToolStripMenuItem,
            this.fanToolStripMenuItem,
            this.condensingUnitChillerAuxToolStripMenuItem,
            this.boilerElectricToolStripMenuItem,
            this.toolStripMenuItem1,
            this.totalCoolingEnergyToolStripMenuItem,
            this.electricHeatToolStripMenuItem,
            this.gasHeatToolStripMenuItem,
            this.boilerElectricToolStripMenuItem,
            this.totalElectricEnergyToolStripMenuItem,
            this.totalFuelToolStripMenuItem,
            this.gasConsumptionToolStripMenuItem,
            this.alternativeFuelToolStripMenuItem,
            this.toolStripSeparator4,
            this.totalElectricCostToolStripMenuItem,
            this.totalEnergyCostToolStripMenuItem,
            this.buildingOutputToolStripMenuItem,
            this.systemOutputToolStripMenuItem});
            this.resultsSummaryToolStripMenuItem.Name = "resultsSummaryToolStripMenuItem";
            this.resultsSummaryToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.resultsSummaryToolStripMenuItem.Text = "Output Detail Tables";
            // 
            // resultsSummaryXLSToolStripMenuItem
            // 
            this.resultsSummaryXLSToolStripMenuItem.CheckOnClick = true;
            this.resultsSummaryXLSToolStripMenuItem.Name = "resultsSummaryXLSToolStripMenuItem";
            this.resultsSummaryXLSToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.resultsSummaryXLSToolStripMenuItem.Text = "Spreadsheet Output Of Detailed Reports";
            // 
            // percentUtilizationToolStripMenuItem
            // 
            this.percentUtilizationToolStripMenuItem.CheckOnClick = true;
            this.percentUtilizationToolStripMenuItem.Name = "percentUtilizationToolStripMenuItem";
            this.percentUtilizationToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.percentUtilizationToolStripMenuItem.Text = "Percent Utilization";
            // 
            // climateDataToolStripMenuItem
            // 
            this.climateDataToolStripMenuItem.CheckOnClick = true;
            this.climateDataToolStripMenuItem.Name = "climateDataToolStripMenuItem";
            this.climateDataToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.climateDataToolStripMenuItem.Text = "Climate Data";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.CheckOnClick = true;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(290, 22);
            this.toolStripMenuItem3.Text = "Plant Summary";
            // 
            // loadsToolStripMenuItem
            // 
            this.loadsToolStripMenuItem.CheckOnClick = true;
            this.loadsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hourlyToolStripMenuItem1,
            this.monthlyDataToolStripMenuItem});
            this.loadsToolStripMenuItem.Name = "loadsToolStripMenuItem";
            this.loadsToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.loadsToolStripMenuItem.Text = "Loads";
            // 
            // hourlyToolStripMenuItem1
            // 
            this.hourlyToolStripMenuItem1.Name = "hourlyToolStripMenuItem1";
            this.hourlyToolStripMenuItem1.Size = new System.Drawing.Size(133, 22);
            this.hourlyToolStripMenuItem1.Text = "Hourly";
            // 
            // monthlyDataToolStripMenuItem
            // 
            this.monthlyDataToolStripMenuItem.Name = "monthlyDataToolStripMenuItem";
            this.monthlyDataToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.monthlyDataToolStripMenuItem.Text = "Monthly Data";
            // 
            // hourlySystemsToolStripMenuItem
            // 
            this.hourlySystemsToolStripMenuItem.CheckOnClick = true;
            this.hourlySystemsToolStripMenuItem.Name = "hourlySystemsToolStripMenuItem";
            this.hourlySystemsToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.hourlySystemsToolStripMenuItem.Text = "Hourly Systems";
            // 
            // plant1ToolStripMenuItem
            // 
            this.plant1ToolStripMenuItem.CheckOnClick = true;
            this.plant1ToolStripMenuItem.Name = "plant1ToolStripMenuItem";
            this.plant1ToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.plant1ToolStripMenuItem.Text = "Plant 1";
            // 
            // fanToolStripMenuItem
            // 
            this.fanToolStripMenuItem.Name = "fanToolStripMenuItem";
            this.fanToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.fanToolStripMenuItem.Text = "Fan";
            // 
            // plant2ToolStripMenuItem
            // 
            this.plant2ToolStripMenuItem.CheckOnClick = true;
            this.plant2ToolStripMenuItem.Name = "plant2ToolStripMenuItem";
            this.plant2ToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.plant2ToolStripMenuItem.Text = "Plant 2";
            // 
            // condensingUnitChillerAuxToolStripMenuItem
            // 
            this.condensingUnitChillerAuxToolStripMenuItem.Name = "condensingUnitChillerAuxToolStripMenuItem";
            this.condensingUnitChillerAuxToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.condensingUnitChillerAuxToolStripMenuItem.Text = "Chiller/CondensingUnit/Aux/Boiler/Pump";
            // 
            // plant3ToolStripMenuItem
            // 
            this.plant3ToolStripMenuItem.CheckOnClick = true;
            this.plant3ToolStripMenuItem.Name = "plant3ToolStripMenuItem";
            this.plant3ToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.plant3ToolStripMenuItem.Text = "Plant 3";
            // 
            // totalCoolingEnergyToolStripMenuItem
            // 
            this.totalCoolingEnergyToolStripMenuItem.Name = "totalCoolingEnergyToolStripMenuItem";
            this.totalCoolingEnergyToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.totalCoolingEnergyToolStripMenuItem.Text = "Total Cooling Energy";
            // 
            // plant4ToolStripMenuItem
            // 
            this.plant4ToolStripMenuItem.CheckOnClick = true;
            this.plant4ToolStripMenuItem.Name = "plant4ToolStripMenuItem";
            this.plant4ToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.plant4ToolStripMenuItem.Text = "Plant 4";
            // 
            // electricHeatToolStripMenuItem
            // 
            this.electricHeatToolStripMenuItem.Name = "electricHeatToolStripMenuItem";
            this.electricHeatToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.electricHeatToolStripMenuItem.Text = "Electric Heat";
            // 
            // plant5ToolStripMenuItem
            // 
            this.plant5ToolStripMenuItem.CheckOnClick = true;
            this.plant5ToolStripMenuItem.Name = "plant5ToolStripMenuItem";
            this.plant5ToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.plant5ToolStripMenuItem.Text = "Plant 5";
            // 
            // gasHeatToolStripMenuItem
            // 
            this.gasHeatToolStripMenuItem.Name = "gasHeatToolStripMenuItem";
            this.gasHeatToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.gasHeatToolStripMenuItem.Text = "Gas Heat";
            // 
            // plant6ToolStripMenuItem
            // 
            this.plant6ToolStripMenuItem.CheckOnClick = true;
            this.plant6ToolStripMenuItem.Name = "plant6ToolStripMenuItem";
            this.plant6ToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.plant6ToolStripMenuItem.Text = "Plant 6";
            // 
            // boilerElectricToolStripMenuItem
            // 
            this.boilerElectricToolStripMenuItem.Name = "boilerElectricToolStripMenuItem";
            this.boilerElectricToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.boilerElectricToolStripMenuItem.Text = "Boiler Electric";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.CheckOnClick = true;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(290, 22);
            this.toolStripMenuItem1.Text = "Plant 6";
            // 
            // totalElectricEnergyToolStripMenuItem
            // 
            this.totalElectricEnergyToolStripMenuItem.Name = "totalElectricEnergyToolStripMenuItem";
            this.totalElectricEnergyToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.totalElectricEnergyToolStripMenuItem.Text = "Total Electric Energy";
            // 
            // totalFuelToolStripMenuItem
            // 
            this.totalFuelToolStripMenuItem.Name = "totalFuelToolStripMenuItem";
            this.totalFuelToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.totalFuelToolStripMenuItem.Text = "Total Fuel";
            // 
            // gasConsumptionToolStripMenuItem
            // 
            this.gasConsumptionToolStripMenuItem.Name = "gasConsumptionToolStripMenuItem";
            this.gasConsumptionToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.gasConsumptionToolStripMenuItem.Text = "Natural Gas Consumption";
            // 
            // alternativeFuelToolStripMenuItem
            // 
            this.alternativeFuelToolStripMenuItem.Name = "alternativeFuelToolStripMenuItem";
            this.alternativeFuelToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.alternativeFuelToolStripMenuItem.Text = "Alternative Fuel";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(282, 6);
            // 
            // totalElectricCostToolStripMenuItem
            // 
            this.totalElectricCostToolStripMenuItem.Name = "totalElectricCostToolStripMenuItem";
            this.totalElectricCostToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.totalElectricCostToolStripMenuItem.Text = "Total Electric Costs";
            // 
            // totalEnergyCostToolStripMenuItem
            // 
            this.totalEnergyCostToolStripMenuItem.Name = "totalEnergyCostToolStripMenuItem";
            this.totalEnergyCostToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.totalEnergyCostToolStripMenuItem.Text = "Total Energy Costs";
            // 
            // buildingOutputToolStripMenuItem
            // 
            this.buildingOutputToolStripMenuItem.Name = "buildingOutputToolStripMenuItem";
            this.buildingOutputToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.buildingOutputToolStripMenuItem.Text = "E+ Building Reports (Advanced Users Only)";
            // 
            // systemOutputToolStripMenuItem
            // 
            this.systemOutputToolStripMenuItem.Name = "systemOutputToolStripMenuItem";
            this.systemOutputToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.systemOutputToolStripMenuItem.Text = "E+ Systems Reports (Advanced Users Only)";
            // 
            // usersManualToolStripMenuItem
            // 
            this.usersManualToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.usersManualToolStripMenuItem.BackColor = System.Drawing.Color.RoyalBlue;
            this.usersManualToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.energyPlusIManlToolStripMenuItem,
            this.detailedProgramAddendumToolStripMenuItem,
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem,
            this.outputTotxtToolStripMenuItem,
            this.outputTodocWord03AndGreaterToolStripMenuItem,
            this.outputTodocWord2000ToolStripMenuItem,
            this.toolStripMenuItem6,
            this.userInformationToolStripMenuItem});
            this.usersManualToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.usersManualToolStripMenuItem.Name = "usersManualToolStripMenuItem";
            this.usersManualToolStripMenuItem.Size = new System.Drawing.Size(186, 23);
            this.usersManualToolStripMenuItem.Text = "HELP";
            this.usersManualToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItemClick);
            // 
            // energyPlusIManlToolStripMenuItem
            // 
            this.energyPlusIManlToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.energyPlusIManlToolStripMenuItem.Name = "energyPlusIManlToolStripMenuItem";
            this.energyPlusIManlToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.energyPlusIManlToolStripMenuItem.Text = "EnergyPlus I/O manl.";
            this.energyPlusIManlToolStripMenuItem.Click += new System.EventHandler(this.energyPlusIManlToolStripMenuItem_Click);
            // 
            // detailedProgramAddendumToolStripMenuItem
            // 
            this.detailedProgramAddendumToolStripMenuItem.Name = "detailedProgramAddendumToolStripMenuItem";
            this.detailedProgramAddendumToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.detailedProgramAddendumToolStripMenuItem.Text = "Detailed Program Addendum";
            this.detailedProgramAddendumToolStripMenuItem.Click += new System.EventHandler(this.detailedProgramAddendumToolStripMenuItem_Click);
            // 
            // aEEAPManualSystemPlantEconomicsToolStripMenuItem
            // 
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem.Name = "aEEAPManualSystemPlantEconomicsToolStripMenuItem";
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.aEEAPManualSystemPlantEconomicsToolStripMenuItem.Text = "PELREVIK Manual, System, Plant, Economics";
            // 
            // outputTotxtToolStripMenuItem
            // 
            this.outputTotxtToolStripMenuItem.Name = "outputTotxtToolStripMenuItem";
            this.outputTotxtToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.outputTotxtToolStripMenuItem.Text = "Output to .txt";
            this.outputTotxtToolStripMenuItem.Click += new System.EventHandler(this.OutputToTxtToolStripMenuItemClick);
            // 
            // outputTodocWord03AndGreaterToolStripMenuItem
            // 
            this.outputTodocWord03AndGreaterToolStripMenuItem.Name = "outputTodocWord03AndGreaterToolStripMenuItem";
            this.outputTodocWord03AndGreaterToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.outputTodocWord03AndGreaterToolStripMenuItem.Text = "Output to .doc (Word 03 and greater)";
            // 
            // outputTodocWord2000ToolStripMenuItem
            // 
            this.outputTodocWord2000ToolStripMenuItem.Name = "outputTodocWord2000ToolStripMenuItem";
            this.outputTodocWord2000ToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.outputTodocWord2000ToolStripMenuItem.Text = "Output to .doc (Word 2000)";
            this.outputTodocWord2000ToolStripMenuItem.Click += new System.EventHandler(this.OutputTodocWord2000ToolStripMenuItemClick);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(273, 6);
            // 
            // userInformationToolStripMenuItem
            // 
            this.userInformationToolStripMenuItem.Name = "userInformationToolStripMenuItem";
            this.userInformationToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.userInformationToolStripMenuItem.Text = "User Information";
            this.userInformationToolStripMenuItem.Click += new System.EventHandler(this.userInformationToolStripMenuItem_Click);
            // 
            // importBuildingidfToolStripMenuItem
            // 
            this.importBuildingidfToolStripMenuItem.Enabled = false;
            this.importBuildingidfToolStripMenuItem.Name = "importBuildingidfToolStripMenuItem";
            this.importBuildingidfToolStripMenuItem.Size = new System.Drawing.Size(267, 24);
            this.importBuildingidfToolStripMenuItem.Text = "Import Building idf";
            this.importBuildingidfToolStripMenuItem.Click += new System.EventHandler(this.importBuildingidfToolStripMenuItem_Click);
            // 
            // copyAlternative1ToolStripMenuItem
            // 
            this.copyAlternative1ToolStripMenuItem.Name = "copyAlternative1ToolStripMenuItem";
            this.copyAlternative1ToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.copyAlternative1ToolStripMenuItem.Text = "Copy Alternative 1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Blue;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(694, 20);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(10, 10);
            this.tableLayoutPanel1.TabIndex = 35;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Blue;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnEconomics);
            this.panel1.Controls.Add(this.btnPlant);
            this.panel1.Controls.Add(this.btnSiteSelection);
            this.panel1.Controls.Add(this.btnSystem);
            this.panel1.Controls.Add(this.btnBuilding);
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(709, 52);
            this.panel1.TabIndex = 44;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Red;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(2, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(152, 46);
            this.button1.TabIndex = 40;
            this.button1.Text = "RUN";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.runEnergyPCToolStripMenuItem_Click);
            // 
            // PELREVIKForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Blue;
            this.ClientSize = new System.Drawing.Size(976, 725);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(7);
            this.Name = "PELREVIKForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PELREVIKForm_Close);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnEconomics;
        private System.Windows.Forms.Button btnSiteSelection;
        private System.Windows.Forms.Button btnBuilding;
        private System.Windows.Forms.Button btnSystem;
        private System.Windows.Forms.Button btnPlant;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem descriptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calculationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteProjectFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SItoolstripitem;
        private System.Windows.Forms.ToolStripMenuItem Englishtoolstipitem;
        private System.Windows.Forms.ToolStripMenuItem chooseReportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem runEnergyPCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resultsSummaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buildingOutputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem systemOutputToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem usersManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem modeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem simpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autosizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resultsSummaryXLSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plant1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plant2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plant3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plant4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plant5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plant6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plant1ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem plant2ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem plant3ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem plant4ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem plant5ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem plant6ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem plant1ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem plant2ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem plant3ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem plant4ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem plant5ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem plant6ToolStripMenuItem2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripMenuItem loadsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hourlyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem binMethodToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hourlySystemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem percentUtilizationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem climateDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monthlyDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem condensingUnitChillerAuxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem totalCoolingEnergyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem electricHeatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gasHeatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem boilerElectricToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem totalElectricEnergyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem totalFuelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gasConsumptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alternativeFuelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem totalElectricCostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem totalEnergyCostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem outputTotxtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outputTodocWord03AndGreaterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outputTodocWord2000ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem userInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAlternative1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailedProgramAddendumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aEEAPManualSystemPlantEconomicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem energyPlusIManlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importBuildingidfToolStripMenuItem;
    }
}
