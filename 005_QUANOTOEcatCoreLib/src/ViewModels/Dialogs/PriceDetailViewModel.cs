/*
 * Builds a plain-text price breakdown for one order detail, saves it in the report folder from the
 * app settings and opens it with the shell's default program. The unit repository returns rows of
 * category, option and price. Marker rows switch the section header and the column layout used for
 * the rows that follow them. When done, an IsBusy change from true to false is sent through the
 * messenger.
 */
namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
  using QUANOTO.DataAccess.Models.Domain;
  using QUANOTO.Ecat.CoreLib.AppServices;
  using QUANOTO.Ecat.CoreLib.Messages;
  using QUANOTO.Unit.Services.Factories;
  using CommunityToolkit.Mvvm.Messaging;
  using Serilog;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Text;

  public class PriceDetailViewModel : DialogViewModelBase
  {
    public PriceDetailViewModel() : base()
    {
    }

    ~PriceDetailViewModel()
    {
      Log.Debug("[PriceDetailViewModel destructor]");
    }

    /// <summary>
    /// On explicit disposal, deactivates the view model, unregisters all its messenger handlers and
    /// drops the user reference.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        IsActive = false;
        Messenger.UnregisterAll(this);
        User = null;
      }
      base.Dispose(disposing);
    }

    public void GetUnitPriceDetails(OrderDetail ordDtl)
    {
      var unitPriceDetails = RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().GetServiceProvider(), DataService.EcatRepo).GetUnitPriceDetail(ordDtl, _nationalAcctId);

      // Create the file
      StringBuilder sb = new StringBuilder();

      int upType = 0;
      sb.AppendLine($"Job ID: {ordDtl.JobID}, Job Name: {ordDtl.JobScenario?.OrderHeader?.JobName}");
      sb.AppendLine($"Unit: {ordDtl.ProductDesc}");
      // A row with Category "-" is a section marker, and its Price, cast to int, selects the
      // section. The values are 0 options, 1 fans, 2 controls, 3 control parts, 4 SPA and 5
      // warranty. Any other value adds only a blank line.
      foreach (var (Category, Option, Price) in unitPriceDetails)
      {
        if (Category == "-")
        {
          upType = (int)Price;
          sb.AppendLine();
          switch (upType)
          {
            case 0:
              sb.AppendLine("---------------------------------------");
              sb.AppendLine("Option Pricing:");
              sb.AppendLine("Category\t\tOption\tPrice");
              break;
            case 1:
              sb.AppendLine("---------------------------------------");
              sb.AppendLine("Fan Pricing:");
              sb.AppendLine("Component\tOption\t\tPrice");
              break;
            case 2:
              sb.AppendLine("---------------------------------------");
              sb.AppendLine("Controls Pricing:");
              sb.AppendLine("Control\t\tOption\t\tPrice");
              break;
            case 3:
              sb.AppendLine("Controls Parts Pricing:");
              sb.Append("Part#".PadRight(30)).Append("Description".PadRight(80)).AppendLine("Price".PadLeft(10));
              break;
            case 4:
              sb.AppendLine("---------------------------------------");
              sb.AppendLine("SPA Pricing:");
              sb.AppendLine("SPA Nbr\t\tType\t\tPrice");
              break;
            case 5:
              sb.AppendLine("---------------------------------------");
              sb.AppendLine("Warranty Pricing:");
              sb.AppendLine("Price");
              break;
          }
          continue;
        }

        // Rows before the first marker use the section 0 layout, because upType starts at 0. This
        // default layout serves sections 1, 2 and 5 and any unlisted section number.
        string line = $"{Category}\t{Option}\t\t{Price}";
        if (upType == 0)
        {
          line = $"{Category}\t\t\t{Option}\t{Price}";

        }
        // Uses fixed widths of 30, 80 and 10 characters. A 95-character description keeps only its
        // first 80 characters, a shorter one is padded to 80, and the price is right-aligned.
        if (upType == 3)
        {
          line = Category.PadRight(30);
          if (Option.Length > 80)
          {
            line += Option.Substring(0, 80);
          }
          else
          {
            line += Option.PadRight(80);
          }

          line += Price.ToString().PadLeft(10);
        }
        if (upType == 4)
        {
          line = $"{Category}\t\t{Option}\t\t{Price}";

        }
        sb.AppendLine(line);
      }

      sb.AppendLine();
      sb.AppendLine($"Order Detail Total: {ordDtl.ListPrice}");

      // The file name uses the order's job number when the order is reachable. It switches to the
      // job name when ReportName is "Job Name" and a name exists. Characters not allowed in file
      // names are then removed.
      string jobID = ordDtl.JobID.ToString();
      if (ordDtl.JobScenario?.OrderHeader is not null)
      {
        jobID = ordDtl.JobScenario.OrderHeader.JobNumber;
      }

      // Using Job Name?
      if (AppSettings.ReportName == "Job Name")
      {
        jobID = ordDtl.JobScenario?.OrderHeader?.JobName ?? jobID;
      }

      // The product description keeps only letters and digits, so spaces and punctuation drop out
      // of the file name.
      string cleanedString = new string([.. ordDtl.ProductDesc.Where(c => char.IsLetterOrDigit(c))]);

      char[] invalidChars = Path.GetInvalidFileNameChars();
      jobID = new string([.. (jobID ?? string.Empty).Where(c => !invalidChars.Contains(c))]);
      string fileName = jobID + "-" + cleanedString;
      string filePath = AppSettings.ReportLocation + "\\" + fileName + ".txt";
      // Overwrites any earlier export for the same job and unit.
      File.WriteAllText(filePath, sb.ToString());

      // Open file in default app
      Process.Start(new ProcessStartInfo()
      {
        FileName = filePath,
        UseShellExecute = true,
        Verb = "open"
      });

      // IsBusy set to false
      this.Messenger.Send(new IsBusyPropertyChangedMessage(this, "IsBusy", true, false));
    }


    public static void GetSplitUnitPriceDetails(OrderDetail ordDtl1, OrderDetail ordDtl2)
    {
    }
  }
}
