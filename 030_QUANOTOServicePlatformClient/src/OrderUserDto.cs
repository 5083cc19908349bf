/*
 * Describes one user's access to an order. AccessLevel starts as "ReadOnly" and keeps that value
 * unless something assigns another.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class OrderUserDto
    {
        public Guid UserId { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        public string RepNo { get; set; }
        public string RepName { get; set; }
        public bool IsCurrentOwner { get; set; }
        public string AccessLevel { get; set; } = "ReadOnly";
        public Guid OrderGuid { get; set; }
    }
}
