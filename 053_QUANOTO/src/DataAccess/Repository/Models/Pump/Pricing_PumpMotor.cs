/*
 * Holds one pump motor price row: an id, then the fs type, gen, pump scope, condition, description
 * and price type strings that describe it, then one decimal price per size code. Every property is
 * a plain wrapper over a private backing field with no checks or side effects, so reading or
 * writing a property is the same as touching its field. The size columns run from 0, through 24
 * letters between A and Z, to the digits 1 to 9, for 34 prices in all. Code that picks a column
 * from a size code must match these names exactly.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Repository.Models.Pump {


    /// <summary>
    /// The [Key] on Id marks it as the entity key for data annotation based mapping; no other
    /// member carries an attribute.
    /// </summary>
    public class Pricing_PumpMotor {

        /// <summary>
        /// Leaves the id at zero, the strings null and every price at zero.
        /// </summary>
        public Pricing_PumpMotor() {
        }


        /// <summary>
        /// Sets only the id; all other fields keep their defaults until assigned.
        /// </summary>
        public Pricing_PumpMotor( long id) {
            _id = id;
        }

        /// <summary>
        /// The getter and setter go straight to _id, so the key and the constructor argument share
        /// one store.
        /// </summary>
        [Key]
        public long Id {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The descriptive strings from here to PriceType are independent of each other and may be
        /// null.
        /// </summary>
        public string FsType {
            get { return _fsType; }
            set { _fsType = value; }
        }


        /// <summary>
        /// Gen, like FsType, is plain text with no format rule here.
        /// </summary>
        public string Gen {
            get { return _gen; }
            set { _gen = value; }
        }


        public string PumpScope {
            get { return _pumpScope; }
            set { _pumpScope = value; }
        }


        /// <summary>
        /// Condition is stored as raw text; this class neither parses nor evaluates it.
        /// </summary>
        public string Condition {
            get { return _condition; }
            set { _condition = value; }
        }


        public string Description {
            get { return _description; }
            set { _description = value; }
        }


        /// <summary>
        /// PriceType is free text; nothing here limits which values are used.
        /// </summary>
        public string PriceType {
            get { return _priceType; }
            set { _priceType = value; }
        }


        /// <summary>
        /// Decimal price for size code 0. Like every size column it defaults to zero, so by value
        /// alone an unset size cannot be told apart from a zero price.
        /// </summary>
        public decimal PriceForSize_0 {
            get { return _priceForSize_0; }
            set { _priceForSize_0 = value; }
        }


        /// <summary>
        /// Letters A through H follow in order, each with its own field.
        /// </summary>
        public decimal PriceForSize_A {
            get { return _priceForSize_A; }
            set { _priceForSize_A = value; }
        }


        public decimal PriceForSize_B {
            get { return _priceForSize_B; }
            set { _priceForSize_B = value; }
        }


        public decimal PriceForSize_C {
            get { return _priceForSize_C; }
            set { _priceForSize_C = value; }
        }


        public decimal PriceForSize_D {
            get { return _priceForSize_D; }
            set { _priceForSize_D = value; }
        }


        public decimal PriceForSize_E {
            get { return _priceForSize_E; }
            set { _priceForSize_E = value; }
        }


        public decimal PriceForSize_F {
            get { return _priceForSize_F; }
            set { _priceForSize_F = value; }
        }


        public decimal PriceForSize_G {
            get { return _priceForSize_G; }
            set { _priceForSize_G = value; }
        }


        public decimal PriceForSize_H {
            get { return _priceForSize_H; }
            set { _priceForSize_H = value; }
        }


        /// <summary>
        /// After H comes J; there is no property for I.
        /// </summary>
        public decimal PriceForSize_J {
            get { return _priceForSize_J; }
            set { _priceForSize_J = value; }
        }


        public decimal PriceForSize_K {
            get { return _priceForSize_K; }
            set { _priceForSize_K = value; }
        }


        public decimal PriceForSize_L {
            get { return _priceForSize_L; }
            set { _priceForSize_L = value; }
        }


        public decimal PriceForSize_M {
            get { return _priceForSize_M; }
            set { _priceForSize_M = value; }
        }


        /// <summary>
        /// N is the last letter before the gap where O would be.
        /// </summary>
        public decimal PriceForSize_N {
            get { return _priceForSize_N; }
            set { _priceForSize_N = value; }
        }


        /// <summary>
        /// After N comes P; there is no property for O.
        /// </summary>
        public decimal PriceForSize_P {
            get { return _priceForSize_P; }
            set { _priceForSize_P = value; }
        }


        public decimal PriceForSize_Q {
            get { return _priceForSize_Q; }
            set { _priceForSize_Q = value; }
        }


        public decimal PriceForSize_R {
            get { return _priceForSize_R; }
            set { _priceForSize_R = value; }
        }


        public decimal PriceForSize_S {
            get { return _priceForSize_S; }
            set { _priceForSize_S = value; }
        }


        public decimal PriceForSize_T {
            get { return _priceForSize_T; }
            set { _priceForSize_T = value; }
        }


        public decimal PriceForSize_U {
            get { return _priceForSize_U; }
            set { _priceForSize_U = value; }
        }


        public decimal PriceForSize_V {
            get { return _priceForSize_V; }
            set { _priceForSize_V = value; }
        }


        public decimal PriceForSize_W {
            get { return _priceForSize_W; }
            set { _priceForSize_W = value; }
        }


        public decimal PriceForSize_X {
            get { return _priceForSize_X; }
            set { _priceForSize_X = value; }
        }


        public decimal PriceForSize_Y {
            get { return _priceForSize_Y; }
            set { _priceForSize_Y = value; }
        }


        /// <summary>
        /// Z ends the letter sizes before the digit sizes begin.
        /// </summary>
        public decimal PriceForSize_Z {
            get { return _priceForSize_Z; }
            set { _priceForSize_Z = value; }
        }


        /// <summary>
        /// Digit sizes 1 through 9 follow, kept separate from the 0 column at the top.
        /// </summary>
        public decimal PriceForSize_1 {
            get { return _priceForSize_1; }
            set { _priceForSize_1 = value; }
        }


        public decimal PriceForSize_2 {
            get { return _priceForSize_2; }
            set { _priceForSize_2 = value; }
        }


        public decimal PriceForSize_3 {
            get { return _priceForSize_3; }
            set { _priceForSize_3 = value; }
        }


        public decimal PriceForSize_4 {
            get { return _priceForSize_4; }
            set { _priceForSize_4 = value; }
        }


        public decimal PriceForSize_5 {
            get { return _priceForSize_5; }
            set { _priceForSize_5 = value; }
        }


        public decimal PriceForSize_6 {
            get { return _priceForSize_6; }
            set { _priceForSize_6 = value; }
        }


        public decimal PriceForSize_7 {
            get { return _priceForSize_7; }
            set { _priceForSize_7 = value; }
        }


        public decimal PriceForSize_8 {
            get { return _priceForSize_8; }
            set { _priceForSize_8 = value; }
        }


        /// <summary>
        /// Last of the 34 size columns.
        /// </summary>
        public decimal PriceForSize_9 {
            get { return _priceForSize_9; }
            set { _priceForSize_9 = value; }
        }


        #region Private members --------------------------------------------

        /// <summary>
        /// The backing fields mirror the properties one to one and in the same order; adding a size
        /// means adding both a field and its property.
        /// </summary>
        private long _id;
        private string _fsType;
        private string _gen;
        private string _pumpScope;
        private string _condition;
        private string _description;
        private string _priceType;
        /// <summary>
        /// There are 34 decimal fields, one per size code, from _priceForSize_0 down to
        /// _priceForSize_9.
        /// </summary>
        private decimal _priceForSize_0;
        private decimal _priceForSize_A;
        private decimal _priceForSize_B;
        private decimal _priceForSize_C;
        private decimal _priceForSize_D;
        private decimal _priceForSize_E;
        private decimal _priceForSize_F;
        private decimal _priceForSize_G;
        private decimal _priceForSize_H;
        private decimal _priceForSize_J;
        private decimal _priceForSize_K;
        private decimal _priceForSize_L;
        private decimal _priceForSize_M;
        private decimal _priceForSize_N;
        private decimal _priceForSize_P;
        private decimal _priceForSize_Q;
        private decimal _priceForSize_R;
        private decimal _priceForSize_S;
        private decimal _priceForSize_T;
        private decimal _priceForSize_U;
        private decimal _priceForSize_V;
        private decimal _priceForSize_W;
        private decimal _priceForSize_X;
        private decimal _priceForSize_Y;
        private decimal _priceForSize_Z;
        private decimal _priceForSize_1;
        private decimal _priceForSize_2;
        private decimal _priceForSize_3;
        private decimal _priceForSize_4;
        private decimal _priceForSize_5;
        private decimal _priceForSize_6;
        private decimal _priceForSize_7;
        private decimal _priceForSize_8;
        private decimal _priceForSize_9;
        #endregion
    }


}
