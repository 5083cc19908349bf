/*
 * Upload request carrying one EcatOrderDto, and its result, which adds a list of DuplicatedError
 * entries to BasedResult.
 */
using System.Collections.Generic;
using System.Collections.Generic;

namespace QUANOTO.Service.PlatformClient {
    public class UploadOrderResult : BasedResult {
        public List<DuplicatedError> DuplicatedEntities { get; set; }
    }

    public class UploadOrderRequest : BasedRequest {
        public EcatOrderDto OrderTransfer { get; set; }
    }

}
