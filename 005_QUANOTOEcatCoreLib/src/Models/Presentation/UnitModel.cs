/*
 * Holds one order line for display, deriving rep and customer prices from quantity, list price,
 * multiplier and a percentage markup fixed at construction. An instance is built empty, from an
 * OrderDetail record or as a copy of another instance, and every path first runs the default
 * constructor, which sets LeadTime to "-". Most setters go through the inherited Set, and the
 * three price inputs also raise change notices for the two derived prices.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using Serilog;
using System;

namespace QUANOTO.Ecat.CoreLib.Models.Presentation
{
	public class UnitModel : DomainObject
	{
		/// <summary>
		/// Set only by the OrderDetail and copy constructors, so default instances always use
		/// zero markup.
		/// </summary>
		private readonly decimal _markup;

		private int _rowNo;
		private int _ordQty;
		private string _productDesc;
		private string _tag;
		private decimal _listPrice;
		private decimal _listTotal;
		private long? _unitShipDate;
		private string _unitType;
		private string _errorText;
		private int _priorityIndex;
		private string _leadTime;

		public int RowNo
		{
			get => _rowNo;
			set => Set(ref _rowNo, value);
		}
		public int OrdQty
		{
			get => _ordQty;
			set
			{
				// Notices for CustPrice and RepPrice are raised only when Set returns true; this
				// is needed because both prices are computed on read and hold no field of their
				// own.
				if (Set(ref _ordQty, value))
				{
					OnPropertyChanged(nameof(CustPrice));
					OnPropertyChanged(nameof(RepPrice));
				}
			}
		}
		public string ProductDesc { get => _productDesc; set => Set(ref _productDesc, value); }
		public string Tag { get => _tag; set => Set(ref _tag, value); }
		public decimal ListPrice
		{
			get => _listPrice;
			set
			{
				if (Set(ref _listPrice, value))
				{
					OnPropertyChanged(nameof(CustPrice));
					OnPropertyChanged(nameof(RepPrice));
				}
			}
		}
		public decimal ListTotal
		{
			get => _listTotal;
			set => Set(ref _listTotal, value);
		}
		/// <summary>
		/// Example: ListPrice 100, Multiplier 0.5 and OrdQty 2 give 100 * 0.5 * 2 = 100.
		/// </summary>
		public decimal RepPrice => ListPrice * (decimal)Multiplier * OrdQty;
		/// <summary>
		/// _markup is a percentage: with RepPrice 100 and _markup 10 this gives 100 + (100 * 10) /
		/// 100 = 110.
		/// </summary>
		public decimal CustPrice => RepPrice + ((RepPrice * _markup) / 100);

		/// <summary>
		/// Starts at 1, so a default instance reports RepPrice as ListPrice * OrdQty.
		/// </summary>
		private double _multiplier = 1d;

		public double Multiplier
		{
			get => _multiplier;
			set
			{
				if (Set(ref _multiplier, value))
				{
					OnPropertyChanged(nameof(CustPrice));
					OnPropertyChanged(nameof(RepPrice));
				}
			}
		}

		public long? UnitShipDate
		{
			get => _unitShipDate;
			set => Set(ref _unitShipDate, value);
		}
		public string UnitType
		{
			get => _unitType;
			set => Set(ref _unitType, value);
		}
		public int IsForecastable { get; set; }
		public int ErrorCount { get; set; }
		public string ErrorText { get => _errorText; set => Set(ref _errorText, value); }
		public int IsDeleted { get; set; }
		public int IsRecylced { get; set; }
		public int PriorityIndex
		{
			get => _priorityIndex;
			set => Set(ref _priorityIndex, value);
		}
		public string OrderDetailGUID { get; set; }
		public string OrderGUID { get; set; }
		public string LeadTime { get => _leadTime; set => Set(ref _leadTime, value); }

		private string _unitInputSourceIcon = "AlphaABox";
		public string UnitInputSourceIcon => _unitInputSourceIcon;
		private long _unitInputSourceId = 1;

		public long UnitInputSourceId
		{
			get => _unitInputSourceId;
			set
			{
				// The icon is recomputed only when Set returns true; an id of 2 selects
				// "AlphaBBox", and 1 or any other id selects "AlphaABox".
				if (Set(ref _unitInputSourceId, value))
				{
					// Determine the icon based on the current UnitInputSourceId
					_unitInputSourceIcon = _unitInputSourceId switch
					{
						2 => "AlphaBBox",
						1 => "AlphaABox",
						_ => "AlphaABox" // Default icon for unexpected cases
					};
				}
			}
		}

		public OrderDetailErrorType ErrorStatus
		{
			get;
			set;
		}

		public UnitModel()
		{
			LeadTime = "-";
		}

		public UnitModel(OrderDetail dtl) : this()
		{
			if (dtl != null)
			{
				try
				{
					// _markup falls back to 0 when JobScenario, OrderHeader or MarkUp is null.
					_markup = dtl.JobScenario?.OrderHeader?.MarkUp ?? 0;
					Id = dtl.Id;
					OrdQty = dtl.OrdQty;
					ProductDesc = dtl.ProductDesc;
					Tag = dtl.Tag;
					Multiplier = dtl.Multiplier;
					ListPrice = dtl.ListPrice;
					ListTotal = dtl.ListTotal;
					UnitShipDate = dtl.Unit_ShipDate;
					UnitType = dtl.Unit_Type;
					ErrorCount = dtl.OrderDetailError?.Count ?? 0;
					IsDeleted = dtl.IsDeleted;
					IsRecylced = dtl.IsRecycled;
					// A null PriorityIndex becomes 999.
					PriorityIndex = dtl.PriorityIndex ?? 999;
					OrderDetailGUID = dtl.OrderDetailGUID;
					OrderGUID = dtl.OrderGUID;
					UnitInputSourceId = dtl.UnitInputSourceId;
				}
				catch (Exception ex)
				{
					// Any exception is logged and swallowed, so the instance keeps whatever fields
					// were assigned before the failure.
					Log.Error(ex, "[UnitModel]");
				}
			}
		}

		public UnitModel(UnitModel model) : this()
		{
			if (model != null)
			{
				// _markup is readonly, so it can only be copied here in a constructor and not set
				// later.
				_markup = model._markup;
				Id = model.Id;
				OrdQty = model.OrdQty;
				ProductDesc = model.ProductDesc;
				Tag = model.Tag;
				Multiplier = model.Multiplier;
				ListPrice = model.ListPrice;
				ListTotal = model.ListTotal;
				UnitShipDate = model.UnitShipDate;
				UnitType = model.UnitType;
				ErrorCount = model.ErrorCount;
				IsDeleted = model.IsDeleted;
				IsRecylced = model.IsRecylced;
				PriorityIndex = model.PriorityIndex;
				OrderDetailGUID = model.OrderDetailGUID;
				OrderGUID = model.OrderGUID;
				// LeadTime, ErrorText, ErrorStatus and IsForecastable are not copied, so the copy
				// keeps LeadTime "-" from the default constructor and defaults for the rest.
				UnitInputSourceId = model.UnitInputSourceId;
			}
		}
	}
}
