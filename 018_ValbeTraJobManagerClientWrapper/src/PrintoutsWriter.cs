/*
 * Encodes printout requests as a serialized Performancedata.RequiredPrintouts message. The bytes
 * come back as an IList<byte> backed by the array that ToByteArray produces. The first overload
 * packs every requested printout into a single RequiredPrintout entry. The second writes one entry
 * per IRequiredPrintouts, carrying its id, folder, open flag and WintadsData.
 */
using ValbeTra.Interface;
using Google.Protobuf;

namespace ValbeTra.JobManagerClientWrapper;

using Performancedata;

internal class PrintoutsWriter
{
    internal static IList<byte> WriteRequiredPrintouts(
        IList<IAvailablePrintout> requiredPrintouts, 
        bool openDocumentsAfterGenerating
    )
    {
        var printouts = new Performancedata.RequiredPrintouts();
        // Only this one entry is built, so every printout lands in it, and its Id, FolderPath and
        // WintadsData stay at their protobuf defaults.
        var printout = new RequiredPrintout();
        
        foreach (var currPrintout in requiredPrintouts)
        {
            var currPrintoutProto = new Performancedata.AvailablePrintout
            {
                Printout = currPrintout.Printout
            };

            // Options are added one by one because a generated repeated field has no setter; it
            // can only be added to.
            foreach (var opt in currPrintout.Options)
            {
                currPrintoutProto.Options.Add(opt);
            }
            
            printout.RequiredPrintouts.Add(currPrintoutProto);
        }

        printout.OpenDocumentsAfterGenerating = openDocumentsAfterGenerating;
        printouts.RequiredPrintouts_.Add(printout);
        
        return printouts.ToByteArray();
    }
    
    internal static IList<byte> WriteRequiredPrintouts(
        IList<IRequiredPrintouts> requiredPrintouts
    )
    {
        var printouts = new Performancedata.RequiredPrintouts();

        foreach (var currPrintouts in requiredPrintouts)
        {
            var printout = new RequiredPrintout();
            
            foreach (var currPrintout in currPrintouts.Printouts)
            {
                var currPrintoutProto = new Performancedata.AvailablePrintout
                {
                    Printout = currPrintout.Printout
                };

                foreach (var opt in currPrintout.Options)
                {
                    currPrintoutProto.Options.Add(opt);
                }

                printout.RequiredPrintouts.Add(currPrintoutProto);
            }

            printout.Id = currPrintouts.Id;
            printout.FolderPath = currPrintouts.FolderPath;
            printout.OpenDocumentsAfterGenerating = currPrintouts.OpenDocumentsAfterGenerating;
            // WintadsData is an IList<byte>, so ToArray turns it into an array before
            // ByteString.CopyFrom copies those bytes into the message.
            printout.WintadsData = Google.Protobuf.ByteString.CopyFrom(currPrintouts.WintadsData.ToArray());
            
            printouts.RequiredPrintouts_.Add(printout);
        }
        return printouts.ToByteArray();
    }
}
