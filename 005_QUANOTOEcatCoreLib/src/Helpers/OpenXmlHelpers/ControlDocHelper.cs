/*
 * Builds the custom sequence spec entries for one GEN of an order. The constructor runs three
 * steps in a fixed order. First it collects the units of the first job scenario whose ProductDesc
 * starts with the GEN and that are not recycled or deleted. Next it gathers their SBA values into
 * Spas. Last, when a matching unit exists, it fills SpecList from the GEN's sequence list,
 * filtered by the selected tag values and Spas. Errors in the last step are logged through Serilog
 * and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers
{
    public class ControlDocHelper
    {
        private readonly OrderHeader _selectedOrder;
        private readonly string _selectedGEN;
        private List<OrderDetail> _units;
        public List<string> Spas { get; set; }
        private readonly Dictionary<string, string> _selectedTagList;
        public bool ShowTags { get; private set; }
        public List<Spec> SpecList { get; set; }

        public ControlDocHelper(OrderHeader order, string selectedGEN,
            Dictionary<string, string> selectedTagList, bool showTags)
        {
            _selectedOrder = order;
            _selectedGEN = selectedGEN;
            _selectedTagList = selectedTagList;
            ShowTags = showTags;
            // Spas must exist before GetSpas appends to it and before SetSequenceText passes it to
            // UseSequence.
            Spas = new();

            GetUnits();
            GetSpas();
            SetSequenceSpec();
        }

        private void GetUnits()
        {
            // Only the first job scenario is read, and First throws if there is none.
            _units = _selectedOrder.JobScenarios.First()
                .OrderDetails.Where(u => u.ProductDesc.StartsWith(_selectedGEN)
                    && u.IsRecycled == 0 && u.IsDeleted == 0).ToList();
        }

        private void GetSpas()
        {
            foreach (var unit in _units)
            {
                var hold = unit.SpecialInfoRecs.ToList();
                // SBA values from every unit are appended without removing duplicates.
                Spas.AddRange(hold.Select(s => s.SBA).ToList());
            }
        }

        private void SetSequenceSpec()
        {
            try
            {
                // This check ignores the recycled and deleted flags, unlike GetUnits. If the check
                // fails or throws, SpecList stays null.
                if (_selectedOrder != null && _selectedOrder.JobScenarios.First().OrderDetails
                    .Any(unit => unit.ProductDesc.StartsWith(_selectedGEN)))
                {
                    SpecList = SetSequenceText(_selectedGEN, ShowTags);
                }
            }
            catch (Exception exception)
            {
                Serilog.Log.Error(exception, "[SpecDocViewModel.OpenSequenceSpec] - An error has occured while opening the custom specification.");
            }
        }

        private List<Spec> SetSequenceText(string gen, bool showTags)
        {
            var specs = new List<Spec>();
            try
            {
                var goodSpecs = new List<Spec>();

                var originalSpecList = Spec.GetSequenceListForGen(gen);

                var subSelctionList = _selectedTagList.Select(data => data.Value).ToList();

                Spec currentSpec = null;
                var tagString = string.Empty;
                var foundSpec = false;
                for (int i = 0; i < originalSpecList.Count(); i++)
                {
                    currentSpec = originalSpecList[i];
                    if (currentSpec.Format == 11)
                        continue;
                    // Format 8 entries are continuations and are handled only with the entry before them.
                    if (currentSpec.Format == 8)
                        continue;
                    if (currentSpec.UseSequence(subSelctionList, Spas))
                    {
                        foundSpec = true;
                        // A tag entry is not output itself: its text becomes a prefix on the next
                        // entry, which is taken without its own UseSequence check. Example: for [T
                        // (tag), B, C (Format 8)] with T passing, i moves to B. B's text becomes
                        // the tag text, a space and B's text when showTags is set, and then C is
                        // appended if it passes. If the tag is the last entry, the tag entry
                        // itself is kept.
                        if (currentSpec.IsTag)
                        {
                            tagString = currentSpec.ConvertTagToTextSequence(_selectedTagList, Spas);
                            i++;
                            if (i < originalSpecList.Count)
                            {
                                currentSpec = originalSpecList[i];
                                currentSpec.SpecText = (showTags ? tagString + " " : string.Empty) + currentSpec.SpecText;
                            }
                        }

                        // Continuations after the chosen entry are consumed here even when they
                        // fail UseSequence, so the outer loop never revisits them.
                        while (i + 1 < originalSpecList.Count && originalSpecList[i + 1].Format == 8)
                        {
                            i++;
                            if (originalSpecList[i].UseSequence(subSelctionList, Spas))
                            {
                                // Texts are joined with no separator, and the Spec objects from
                                // the sequence list are changed in place.
                                currentSpec.SpecText += originalSpecList[i].SpecText;
                            }
                        }
                        if (!string.IsNullOrEmpty(currentSpec.SpecText))
                        {
                            currentSpec.SpecText += "\n";

                            goodSpecs.Add(currentSpec);
                        }
                    }
                }
                // Any passing entry sets foundSpec, even one whose text ends up empty, so the
                // result can be an empty list rather than the placeholder.
                if (foundSpec)
                {
                    specs = goodSpecs.Distinct().ToList();
                }
                else
                {
                    // The last entry examined is reused to carry the placeholder message; with no
                    // entries at all a plain paragraph (Format 2) carries it.
                    currentSpec ??= new Spec(new DataTable { Columns = { "ID", "Format", "C1", "C2", "C3", "C4", "URFS_C1", "URFS_C2", "URFS_C3", "URFS_C4", "Text" } }.Rows.Add(0, 2), gen);
                    currentSpec.SpecText = "There are no Custom Sequence Specs available";
                    goodSpecs.Add(currentSpec);
                    specs = goodSpecs.Distinct().ToList();
                }
            }
            catch (Exception exception)
            {
                Serilog.Log.Error(exception, "[SpecDocViewModel.SetSequenceText] - An error has occured while setting the spec text.");
            }
            // After an exception the entries gathered so far are dropped and an empty list is
            // returned.
            return specs;
        }
    }
}
