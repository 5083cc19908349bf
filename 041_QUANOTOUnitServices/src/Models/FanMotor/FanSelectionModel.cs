/*
 * Holds one fan choice as observable properties for a bound view: performance figures, model and
 * quantity, identifiers, feature values and price. Every setter goes through
 * ObservableObject.SetProperty. It stores the value and raises PropertyChanging and
 * PropertyChanged only when the new value differs from the old under the type's default equality.
 * The class does no calculation and links no property to another, so every value comes from
 * callers.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace QUANOTO.Unit.Services.Models.FanMotor
{
    public class FanSelectionModel : ObservableObject
    {
        /// <summary>
        /// Each backing field starts at its type default (false, 0, null, Guid.Empty or 0m) until a
        /// caller assigns it.
        /// </summary>
        private bool _isFullWidth;

        private double _bhp;
        private double _effPct;
        private string _model;
        private int _qty;
        private int _rpm;
        private double _width;
        private double _wpct;

        private Guid _fanAssemblyId;

        /// <summary>
        /// FanFeatureValue and the integers FIS1 to FIS8 and FISA are stored independently. Nothing
        /// in this class keeps them consistent with each other.
        /// </summary>
        private string _fanFeatureValue;
        private int _fis1;
        private int _fis2;
        private int _fis3;
        private int _fis4;
        private int _fis5;
        private int _fis6;
        private int _fis7;
        private int _fis8;
        private int _fisA;
        /// <summary>
        /// FanId and FanAssemblyID are separate Guids, and no relation between them is enforced
        /// here.
        /// </summary>
        private Guid _fanId;
        private decimal _pricing;

        public bool IsFullWidth
        {
            get => _isFullWidth;
            // Assigning the value already held raises no notification, so bound views refresh only
            // on real changes. Every property below follows the same pattern.
            set => SetProperty(ref _isFullWidth, value);
        }
        public double BHP
        {
            get => _bhp;
            set => SetProperty(ref _bhp, value);
        }
        public double EffPct
        {
            get => _effPct;
            set => SetProperty(ref _effPct, value);
        }
        public string Model
        {
            get => _model;
            set => SetProperty(ref _model, value);
        }
        public int Qty
        {
            get => _qty;
            set => SetProperty(ref _qty, value);
        }
        public int RPM
        {
            get => _rpm;
            set => SetProperty(ref _rpm, value);
        }
        public double Width
        {
            get => _width;
            set => SetProperty(ref _width, value);
        }
        public double WPct
        {
            get => _wpct;
            set => SetProperty(ref _wpct, value);
        }
        public Guid FanAssemblyID
        {
            get => _fanAssemblyId;
            set => SetProperty(ref _fanAssemblyId, value);
        }
        public string FanFeatureValue
        {
            get => _fanFeatureValue;
            set => SetProperty(ref _fanFeatureValue, value);
        }

        public int FIS1
        {
            get => _fis1;
            set => SetProperty(ref _fis1, value);
        }
        public int FIS2
        {
            get => _fis2;
            set => SetProperty(ref _fis2, value);
        }
        public int FIS3
        {
            get => _fis3;
            set => SetProperty(ref _fis3, value);
        }
        public int FIS4
        {
            get => _fis4;
            set => SetProperty(ref _fis4, value);
        }
        public int FIS5
        {
            get => _fis5;
            set => SetProperty(ref _fis5, value);
        }
        public int FIS6
        {
            get => _fis6;
            set => SetProperty(ref _fis6, value);
        }
        public int FIS7
        {
            get => _fis7;
            set => SetProperty(ref _fis7, value);
        }
        public int FIS8
        {
            get => _fis8;
            set => SetProperty(ref _fis8, value);
        }
        public int FISA
        {
            get => _fisA;
            set => SetProperty(ref _fisA, value);
        }

        public Guid FanId
        {
            get => _fanId;
            set => SetProperty(ref _fanId, value);
        }
        public decimal Pricing
        {
            get => _pricing;
            set => SetProperty(ref _pricing, value);
        }
    }
}
