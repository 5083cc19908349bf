namespace WindowsFormsApplication1
{
    partial class AAEPForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
