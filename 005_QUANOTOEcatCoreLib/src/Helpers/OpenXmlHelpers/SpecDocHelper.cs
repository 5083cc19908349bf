/*
 * Collects the spec entries that apply to the units chosen from one job, for one product prefix,
 * ready for document output. The constructor first builds FeatureStringList from the job's first
 * scenario, mapping each unit's tag (suffixed when repeated) to its product description. Only then
 * does it run LoadJob, which fills SpecList from the master spec list for that prefix when at
 * least one unit was picked up. SetSpecText filters that master list by the values of the
 * selected-tag dictionary, prefixes tag text, and folds continuation entries into the entry before
 * them. Errors in each step are logged and leave the previous list in place.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using CommunityToolkit.Mvvm.Messaging;
using DocsHelpers = QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;
using ECat = QUANOTO.Ecat.CoreLib.Models;
using JSM = ValbeTra.Interface;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers
{
    public class SpecDocHelper
    {
        private readonly OrderHeader _selectedOrder;
        private readonly string _selectedGEN;
        private Dictionary<string, string> _featureStringList;
        private readonly Dictionary<string, string> _selectedTagList;
        private List<Spec> _specList;

        /// <summary>
        /// Gets and Sets the list of feature strings.
        /// </summary>
        public Dictionary<string, string> FeatureStringList
        {
            get
            {
                return _featureStringList;
            }
            set
            {
                _featureStringList = value;
            }
        }
        /// <summary>
        /// Holds WeakReferenceMessenger.Default, so user messages go to whichever recipients are
        /// registered on the shared default messenger.
        /// </summary>
        protected IMessenger Messenger { get; }
        public bool ShowTags { get; private set; }
        public List<Spec> SpecList
        {
            get { return _specList; }
            set { _specList = value; }
        }


        /// <summary>
        /// The Job Model being loaded
        /// </summary>
        /// <param name="order"></param>
        /// <param name="selectedGEN"></param>
        /// <param name="selectedTagList"></param>
        /// <param name="showTags"></param>
        public SpecDocHelper(OrderHeader order, string selectedGEN, Dictionary<string, string> selectedTagList, bool showTags)
        {
            _selectedOrder = order;
            _selectedGEN = selectedGEN;
            _selectedTagList = selectedTagList;
            ShowTags = showTags;
            Messenger = WeakReferenceMessenger.Default;
            FeatureStringList = [];
            // The feature list must be built before LoadJob, which checks its count to decide
            // whether to read specs at all.
            CreateFeatureStringListFromJob();
            LoadJob();
        }

        /// <summary>
        /// Loads all the details for the Job Model
        /// </summary>
        public void LoadJob()
        {
            try
            {
                // With no matching units, SpecList becomes an empty list, not null.
                if (_featureStringList.Count > 0)
                {
                    SpecList = SetSpecText();
                }
                else
                {
                    SpecList = [];
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "[SpecDocViewModel.LoadJob] - An error has occured while loading the order.");
            }
        }

        /// <summary>
        /// Creates the unit feature string list from the currently selected job.
        /// </summary>
        private void CreateFeatureStringListFromJob()
        {
            try
            {
                // Only the first job scenario is read; an order with no scenarios throws from
                // First, and the error is logged below, leaving the feature list empty.
                List<OrderDetail> orderDetails = _selectedOrder.JobScenarios.First().OrderDetails.Where(u => u.ProductDesc.StartsWith(_selectedGEN) && u.IsRecycled == 0).ToList();
                Dictionary<string, string> featureStringList = [];
                HashSet<string> usedTags = [];
                string unitTag = string.Empty;

                foreach (OrderDetail dtl in orderDetails)
                {
                    // Details without a tag are skipped and take no suffix number.
                    if (!string.IsNullOrEmpty(dtl.Tag))
                    {
                        int count = 0;
                        unitTag = dtl.Tag ?? string.Empty;
                        // Repeated tags get numbered suffixes: three units tagged AHU give AHU,
                        // AHU (1) and AHU (2). The suffix always builds on dtl.Tag, not on the
                        // previous attempt.
                        do
                        {
                            unitTag = count == 0 ? unitTag : string.Format("{0} ({1})", dtl.Tag, count);
                            count++;
                        } while (usedTags.Contains(unitTag));
                        usedTags.Add(unitTag);

                        // Units whose suffixed tag is not selected are skipped, though their tag
                        // still counts toward suffix numbering.
                        if (_selectedTagList.Keys.Contains(unitTag))
                        {
                            // Keys are unique because each unitTag was checked against usedTags,
                            // so Add cannot fail on a duplicate.
                            featureStringList.Add(unitTag, dtl.ProductDesc);
                        }
                    }
                }

                // The old dictionary is emptied before being replaced, so any reference to it
                // taken earlier sees no entries.
                _featureStringList.Clear();
                _featureStringList = featureStringList;
                FeatureStringList = featureStringList;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "[SpecDocViewModel.CreateFeatureStringListFromJob] - An error has occured while creating the feature string list.");
            }
        }

        /// <summary>
        /// Shows the user message
        /// </summary>
        /// <param name="result"></param>
        public void ShowUserMessage(Result result)
        {
            // A null result sends nothing.
            if (result != null)
            {
                // Messenger is assigned in the constructor.
                Messenger.Send(new ShowUserMessage(result, true));
            }
        }

        /// <summary>
        /// Sets the Spec text for each item in the spec list and returns the specs that apply to the selected Units on the job.
        /// </summary>
        private List<Spec> SetSpecText()
        {
            // This local shadows the _specList field; the method returns the list, and LoadJob
            // stores it through SpecList. On an exception it stays empty.
            List<Spec> _specList = [];
            try
            {
                List<Spec> formattedSpecList = [];
                List<Spec> masterSpecList = Spec.GetSpecListForGen(_selectedGEN);
                // UseSpec receives the dictionary's values, not its keys.
                List<string> selectedTags = _selectedTagList.Select(data => { return data.Value; }).ToList();
                Spec spec = null;
                string tagText = string.Empty;
                for (int count = 0; count < masterSpecList.Count; count++)
                {
                    spec = masterSpecList[count];
                    // Format 11 entries are left out here, so OpenXmlFormatHelper never receives
                    // them from this path. Format 8 entries are continuations, handled only with
                    // the entry before them.
                    if (spec.Format != (int)ECat.SpecsFormatConstants.FORMAT_11 && spec.Format != (int)ECat.SpecsFormatConstants.FORMAT_8) //skip spec format 11.
                    {
                        if (spec.UseSpec(selectedTags))
                        {
                            // A tag entry supplies text rather than output. When ShowTags is on,
                            // its text is prefixed to the next entry, which is taken without its
                            // own UseSpec check; with tag text t and next text Fan the result is t
                            // Fan. A tag entry that is last in the list is emitted unchanged if it
                            // passes the checks below.
                            if (spec.IsTag)
                            {
                                tagText = spec.ConvertTagToText(_selectedTagList);
                                count++;
                                if (count < masterSpecList.Count)
                                {
                                    spec = masterSpecList[count];
                                    spec.SpecText = (ShowTags ? tagText + " " : string.Empty) + spec.SpecText;
                                }
                            }

                            if (!string.IsNullOrEmpty(spec.SpecText) && ShowTags)
                            {
                                formattedSpecList.Add(spec);
                            }

                            // Following format 8 entries are appended directly, with no separator,
                            // when each passes UseSpec; unused ones are still stepped over. Main
                            // text A with continuations B (used) and C (not used) becomes AB.
                            while (count + 1 < masterSpecList.Count && masterSpecList[count + 1].Format == (int)ECat.SpecsFormatConstants.FORMAT_8)
                            {
                                count++;
                                if (masterSpecList[count].UseSpec(selectedTags))
                                {
                                    spec.SpecText = string.Format("{0}{1}", spec.SpecText, masterSpecList[count].SpecText);
                                }
                            }

                            if (!string.IsNullOrEmpty(spec.SpecText))
                            {
                                if (!ShowTags)
                                {
                                    // Without tags, each entry ends in a newline.
                                    spec.SpecText += "\n";
                                }
                                formattedSpecList.Add(spec);
                            }
                        }
                    }
                }
                // Distinct drops repeats under Spec's equality; with ShowTags, an entry may have
                // been added at both points above.
                _specList = [.. formattedSpecList.Distinct()];
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "[SpecDocViewModel.SetSpecText] - An error has occured while setting the spec text.");
            }
            return _specList;
        }
    }
}
