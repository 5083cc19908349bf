/*
 * Bindable description of a heat wheel selection. It holds the numbers Alt and Qty, the strings
 * Name, Vendor, Wheel, Size and Type, an ExhaustFilter flag, and a PerformanceData sequence. The
 * number, string and flag fields raise change notifications. PerformanceData is a plain auto
 * property that raises none and has no null guard.
 */
using QUANOTO.Ecat.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// HeatWheelTypeModel
	/// </summary>
	public partial class HeatWheelTypeModel : ObservableObject
	{ 
		/// <summary>Alt</summary>
		[ObservableProperty]
		private int _alt;
		/// <summary>Name</summary>
		[ObservableProperty]
		private string _name;
		/// <summary>Qty</summary>
		[ObservableProperty]
		private int _qty;
		/// <summary>Vendor</summary>
		[ObservableProperty]
		private string _vendor;
		/// <summary>Wheel</summary>
		[ObservableProperty]
		private string _wheel;
		/// <summary>Size</summary>
		[ObservableProperty]
		private string _size;
		/// <summary>Type</summary>
		[ObservableProperty]
		private string _type;
		/// <summary>ExhaustFilter</summary>
		[ObservableProperty]
		private bool _exhaustFilter;
		/// <summary>PerformanceData</summary>
		public IEnumerable<PerformanceData> PerformanceData { get; set; }
		/// <summary>
		/// With this constructor, every string field and PerformanceData stays null.
		/// </summary>
		public HeatWheelTypeModel()
		{

		}
		/// <summary>
		/// HeatWheelTypeModel
		/// </summary>
		/// <param name="alt"></param>
		/// <param name="name"></param>
		/// <param name="qty"></param>
		/// <param name="vendor"></param>
		/// <param name="wheel"></param>
		/// <param name="size"></param>
		/// <param name="type"></param>
		/// <param name="exhaust"></param>
		public HeatWheelTypeModel(int alt = 0, string name = "", int qty = 0, string vendor = "", string wheel = "", string size = "", string type = "", bool exhaust = false)
		{
			// Here the strings default to empty rather than null. PerformanceData is set by
			// neither constructor, so it is null until assigned.
			Alt = alt;
			Name = name;
			Qty = qty;
			Vendor = vendor;
			Wheel = wheel;
			Size = size;
			Type = type;
			ExhaustFilter = exhaust;
		}
	}
}
