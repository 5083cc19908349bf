/*
 * Request that shares a set of orders with a set of users, plus its result type, which adds
 * nothing to BasedResult.
 */
using System;

namespace QUANOTO.Service.PlatformClient {
    public class ShareOrderRequest : BasedRequest {
        public Guid[] OrderGuids { get; set; }
        public OrderUserDto[] Users { get; set; }
    }

    public class ShareOrderResult: BasedResult { }
}
