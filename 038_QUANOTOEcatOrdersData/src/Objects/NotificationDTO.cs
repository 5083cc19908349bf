/*
 * Carries one notification's ids, its user and order guids, its message, its revisions and its
 * creation details. The public constructor does nothing, so every property starts at its type
 * default.
 */
using System;
using System.Collections.Generic;
using QUANOTO.Ecat.Orders.Data.OrderService;

namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class NotificationDTO
    {
        // notification id
        public int NotificationId { get; set; }

        public int CommentId { get; set; }

        public int StatusId { get; set; } 

        public Guid UserGuid { get; set; }
        public Guid OrderGuid { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Stays null until assigned, unlike NotificationGroup.Notifications.
        /// </summary>
        public List<RevisionInfoDto> RevisionInfos { get; set; } 


        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }

        public NotificationDTO()
        {
        }
    }
}
