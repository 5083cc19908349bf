/*
 * Tag text for one order line, linked to that line by OrderDetailGUID and ItemNo and to the order
 * by OrderGUID. Like the header, it carries CrudType and DownloadQueueID.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class OrderDetailTagDto
    {
        public int OrderDetailTagID { get; set; }

        public Guid OrderDetailTagGUID { get; set; }

        public Guid OrderDetailGUID { get; set; }

        public int ItemNo { get; set; }

        public string Tag { get; set; }

        public Guid OrderGUID { get; set; }

        public bool IsDeleted { get; set; }
        public string CrudType { get; set; }
        public int DownloadQueueID { get; set; }
    }
}
