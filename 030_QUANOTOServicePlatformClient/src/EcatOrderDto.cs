/*
 * Gathers one order: the header, credit info and status as single objects, plus lists of module
 * details, order lines, line tags and special infos. The three single objects start as null, while
 * every list starts empty so callers can add items without a null check.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Service.PlatformClient
{
    public class EcatOrderDto
    {
        #region WebApi Properties

        public Guid OrderGuid { get; set; }

        public Guid StatusModifiedBy { get; set; }

        #endregion WebApi Properties

        #region Public Properties

        public OrderHeaderDto OrderHeader { get; set; }
        public CreditInfoDto CreditInfo { get; set; }
        public OrderStatusDto OrderStatus { get; set; }

        /// <summary>
        /// Both module lists use the same element type, so the caller decides which list an entry
        /// goes into. Assigning null, including from a JSON null, replaces the empty default.
        /// </summary>
        public List<UnitModuleDetailDto> CelModuleDetails { get; set; } =
        new List<UnitModuleDetailDto>();

        public List<UnitModuleDetailDto> M3ModuleDetails { get; set; } =
        new List<UnitModuleDetailDto>();

        public List<OrderDetailDto> OrderDetails { get; set; } =
        new List<OrderDetailDto>();

        public List<OrderDetailTagDto> OrderDetailTags { get; set; } =
        new List<OrderDetailTagDto>();

        public List<SpecialInfoDto> SpecialInfos { get; set; } =
        new List<SpecialInfoDto>();

        #endregion Public Properties
    }
}
