/*
 * Holds one selectable heating choice for a list: an id, a label, an enabled flag and its staging
 * options.
 */
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using System.Collections.Generic;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    public class MainHeatListItem : ObservableObject
    {
        private bool _isEnabled;
        public string Id { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Only IsEnabled raises a change notice; Id, Label and the options list are plain
        /// properties.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value); }
        }
        public MainHeatListItem()
        {
        }

        public MainHeatListItem(string id, string label)
        {
            Id = id;
            Label = label;
        }
        public List<HeatingStagingOption> HeatingStagingOptions { get; set; } = new();
    }
}
